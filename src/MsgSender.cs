using System;
using System.Runtime.InteropServices;
using System.Threading;
using WMIHookEnum;

namespace WMIHookMenu
{
    /// <summary>
    /// Posts the bar's messages to the WMIHookController's window
    /// </summary>
    public static class MsgSender
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The title of the WMIHookController's window
        /// </summary>
        private const String CtlMgrTitle = "WMIHookController";

        /// <summary>
        /// 等待 WMIHookController 視窗, 最多 5 秒
        /// </summary>
        /// <returns>True 找到, False 沒有</returns>
        public static Boolean CheckCtlMgr()
        {
            for (int i = 0; i < 50; i++)
            {
                if (FindWindow(null, CtlMgrTitle) != IntPtr.Zero)
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// 向 WMIHookController 要目前的值
        /// </summary>
        public static void SendInitialMessage()
        {
            Post(WMIHookWParam.WPF_INITIAL_MESSAGE, 0, 0);
        }

        /// <summary>
        /// 通知 WMIHookController QSB 已顯示
        /// </summary>
        public static void SendReadyMessage()
        {
            Post(WMIHookWParam.WPF_READY_MESSAGE, 0, 0);
        }

        /// <summary>
        /// 通知 WMIHookController QSB 已關閉
        /// </summary>
        public static void SendExitMessage()
        {
            Post(WMIHookWParam.WPF_EXIT_MESSAGE, 0, 0);
        }

        /// <summary>
        /// 請 WMIHookController 設定 Function
        /// </summary>
        /// <param name="fnType">Function 編號</param>
        /// <param name="fnValue">設定值</param>
        public static void SetFnValue(WMIHookFnType fnType, int fnValue)
        {
            Post(WMIHookWParam.WPF_SETFNVALUE_MESSAGE, (int)fnType, fnValue);
        }

        /// <summary>
        /// Posts msg to the controller's window; without that window nothing is sent
        /// </summary>
        private static void Post(WMIHookWParam msg, int wParam, int lParam)
        {
            IntPtr hWnd = FindWindow(null, CtlMgrTitle);
            if (hWnd != IntPtr.Zero)
            {
                PostMessage(hWnd, (int)msg, new IntPtr(wParam), new IntPtr(lParam));
            }
        }
    }
}
