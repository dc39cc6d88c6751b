using System;
using System.Threading;
using System.Windows;

namespace WMIHookMenu
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// True when this copy started while another bar already runs; this copy then ends
        /// </summary>
        public static Boolean isMultiStartup = false;

        /// <summary>
        /// Held for as long as the bar runs, so that a second start finds it
        /// </summary>
        private static Mutex barMutex;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Boolean bCreatedNew;
            barMutex = new Mutex(true, "WMIHookMenu.QuickSettingBar", out bCreatedNew);

            if (bCreatedNew == false)
            {
                isMultiStartup = true;
                this.Shutdown();
            }
        }
    }
}
