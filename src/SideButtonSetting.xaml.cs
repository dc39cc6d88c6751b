/*
 * Shows a menu of radio buttons for the side button's function, where a function's number is its
 * position in panelFunctions. SetSideButtonFunction checks the button at a given number, and a
 * click sends the clicked button's number to OnPopupSetting handlers and then closes the Popup
 * that holds this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace WMIHookMenu
{
    /// <summary>
    /// 側鍵功能的選單, 功能由 0 開始編號
    /// </summary>
    public partial class SideButtonSetting : UserControl
    {
        /// <summary>
        /// 使用者選了功能, sender 為功能編號 (int)
        /// </summary>
        public event EventHandler OnPopupSetting;

        public SideButtonSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 標示目前的側鍵功能
        /// </summary>
        /// <param name="value">功能編號</param>
        public void SetSideButtonFunction(int value)
        {
            // Every child is cast to RadioButton, and a value outside 0 to Count - 1 leaves all of
            // them unchecked.
            for (int i = 0; i < this.panelFunctions.Children.Count; i++)
            {
                ((RadioButton)this.panelFunctions.Children[i]).IsChecked = (i == value);
            }
        }

        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            // The position is the function number, so the third button gives 2.
            int value = this.panelFunctions.Children.IndexOf((UIElement)sender);
            // The number is passed as sender, not in the EventArgs, and the parent must be a Popup
            // for the cast on the next line.
            this.OnPopupSetting?.Invoke(value, EventArgs.Empty);
            ((Popup)this.Parent).IsOpen = false;
        }
    }
}
