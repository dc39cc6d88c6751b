using System;
using System.Windows;
using System.Windows.Controls;
using WMIHookEnum;

namespace WMIHookMenu
{
    /// <summary>
    /// 按鈕型 Function 的 UI, 側鍵的設定在 SideBtnPopup
    /// </summary>
    public partial class FnButton : UserControl
    {
        /// <summary>
        /// 使用者按下按鈕
        /// </summary>
        public event EventHandler FnSwitchStatus;

        /// <summary>
        /// Function 編號
        /// </summary>
        public WMIHookFnType FnType { get; private set; }

        /// <param name="fnType">Function 編號</param>
        /// <param name="status">True 為開</param>
        public FnButton(WMIHookFnType fnType, Boolean status)
        {
            InitializeComponent();
            this.FnType = fnType;
            this.txtName.Text = fnType.ToString();
            ChangeUIStatus(status);
        }

        /// <summary>
        /// 顯示開或關
        /// </summary>
        /// <param name="status">True 為開</param>
        public void ChangeUIStatus(Boolean status)
        {
            this.txtStatus.Text = (status ? "On" : "Off");
        }

        private void BtnFn_Click(object sender, RoutedEventArgs e)
        {
            this.FnSwitchStatus?.Invoke(this, EventArgs.Empty);
        }

        private void SideBtnPopup_Closed(object sender, EventArgs e)
        {
            // 側鍵沒有狀態只有動作, Popup 關閉後恢復為關
            ChangeUIStatus(false);
        }
    }
}
