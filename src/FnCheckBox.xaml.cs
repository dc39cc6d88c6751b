using System;
using System.Windows;
using System.Windows.Controls;
using WMIHookEnum;

namespace WMIHookMenu
{
    /// <summary>
    /// 開關型 Function 的 UI
    /// </summary>
    public partial class FnCheckBox : UserControl
    {
        /// <summary>
        /// 使用者切換開關
        /// </summary>
        public event EventHandler FnSwitchStatus;

        /// <summary>
        /// Function 編號
        /// </summary>
        public WMIHookFnType FnType { get; private set; }

        /// <summary>
        /// 目前狀態, 1 為開, 0 為關
        /// </summary>
        public int FnValue
        {
            get
            {
                return ((this.chkFn.IsChecked == true) ? 1 : 0);
            }
        }

        /// <param name="fnType">Function 編號</param>
        /// <param name="status">True 為開</param>
        public FnCheckBox(WMIHookFnType fnType, Boolean status)
        {
            InitializeComponent();
            this.FnType = fnType;
            this.txtName.Text = fnType.ToString();
            this.chkFn.IsChecked = status;
        }

        /// <summary>
        /// WMIHookController 回報的狀態, 不觸發 FnSwitchStatus
        /// </summary>
        /// <param name="status">True 為開</param>
        public void SwitchedByCtlMgr(Boolean status)
        {
            this.chkFn.IsChecked = status;
        }

        private void ChkFn_Click(object sender, RoutedEventArgs e)
        {
            this.FnSwitchStatus?.Invoke(this, EventArgs.Empty);
        }
    }
}
