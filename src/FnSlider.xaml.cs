using System;
using System.Windows;
using System.Windows.Input;
using WMIHookEnum;

namespace WMIHookMenu
{
    /// <summary>
    /// 調整 Backlight、Volume、Microphone 的滑桿, 使用者放開滑桿或切換開關時觸發 FnChangeValue
    /// </summary>
    public partial class FnSlider : Window
    {
        /// <summary>
        /// 使用者選好了值
        /// </summary>
        public event EventHandler FnChangeValue;

        /// <summary>
        /// Function 編號
        /// </summary>
        public WMIHookFnType FnType { get; private set; }

        /// <summary>
        /// Backlight: 0, 51, 102, 153, 204, 255; Volume 與 Microphone: 0 ~ 100, -1 代表關閉
        /// </summary>
        public int FnValue
        {
            get
            {
                if (this.FnType == WMIHookFnType.Backlight)
                {
                    return MainWindow.backlight_value[(int)this.sldValue.Value];
                }
                return ((this.chkOn.IsChecked == true) ? (int)this.sldValue.Value : -1);
            }
        }

        /// <param name="fnType">Function 編號</param>
        /// <param name="value">目前的值, Volume 與 Microphone 的 -1 代表關閉</param>
        public FnSlider(WMIHookFnType fnType, int value)
        {
            InitializeComponent();
            this.FnType = fnType;
            this.Title = fnType.ToString();

            if (fnType == WMIHookFnType.Backlight)
            {
                // Backlight has no switch; the slider steps through the six levels.
                this.chkOn.Visibility = Visibility.Collapsed;
                this.sldValue.Maximum = MainWindow.backlight_value.Length - 1;
                this.sldValue.Value = Array.IndexOf(MainWindow.backlight_value, value);
            }
            else
            {
                this.chkOn.IsChecked = (value >= 0);
                this.sldValue.Value = value;
            }

            // Opens centred just above the bar.
            Window bar = Application.Current.MainWindow;
            this.Left = bar.Left + (bar.Width - this.Width) / 2;
            this.Top = bar.Top - this.Height;
        }

        private void ChkOn_Click(object sender, RoutedEventArgs e)
        {
            this.FnChangeValue?.Invoke(this, EventArgs.Empty);
        }

        private void SldValue_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Picking a level switches the function on.
            this.chkOn.IsChecked = true;
            this.FnChangeValue?.Invoke(this, EventArgs.Empty);
        }
    }
}
