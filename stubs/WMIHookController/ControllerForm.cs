// Stand-in for the WMIHookController, the laptop's controller program that drives the hardware.
// It drives nothing: it hands the bar the sample value list beside it and lists the bar's messages.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WMIHookEnum;

namespace WMIHookController
{
    public class ControllerForm : Form
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        private ListBox lstMessages = new ListBox();

        [STAThread]
        public static void Main()
        {
            Application.Run(new ControllerForm());
        }

        public ControllerForm()
        {
            // The bar's MsgSender finds this window by its title.
            this.Text = "WMIHookController";
            this.lstMessages.Dock = DockStyle.Fill;
            this.Controls.Add(this.lstMessages);
        }

        protected override void WndProc(ref Message m)
        {
            switch ((WMIHookWParam)m.Msg)
            {
                case WMIHookWParam.WPF_INITIAL_MESSAGE:
                    this.lstMessages.Items.Add("initial");
                    String folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "PELRAVEL");
                    Directory.CreateDirectory(folder);
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QSFnValueList.txt"),
                              Path.Combine(folder, "QSFnValueList.txt"), true);
                    PostMessage(FindWindow(null, "QuickSettingBar"), (int)WMIHookWParam.WPF_CONTROLMGR_MESSAGE,
                                new IntPtr((int)WMIHookFnType.WPFSendRetryMsgToLoadSetting), IntPtr.Zero);
                    break;
                case WMIHookWParam.WPF_READY_MESSAGE:
                    this.lstMessages.Items.Add("ready");
                    break;
                case WMIHookWParam.WPF_SETFNVALUE_MESSAGE:
                    this.lstMessages.Items.Add("SetFnValue " + (WMIHookFnType)m.WParam.ToInt32() + " = " + m.LParam.ToInt32());
                    break;
                case WMIHookWParam.WPF_EXIT_MESSAGE:
                    this.lstMessages.Items.Add("exit");
                    this.Close();
                    break;
            }
            base.WndProc(ref m);
        }
    }
}
