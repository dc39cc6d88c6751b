// Stand-in for the two programs the bar launches, ScenaMax.exe and BurnRecovery.exe: it only
// shows the path it was started from.
using System;
using System.Windows.Forms;

namespace LaunchedApp
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            MessageBox.Show(Application.ExecutablePath);
        }
    }
}
