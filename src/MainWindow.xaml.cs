/*
 * Runs a small function bar that stays transparent and out of the taskbar until a value list has
 * been loaded. After loading it sends an initial message through MsgSender, and the hooked WndProc
 * takes WPF_CONTROLMGR_MESSAGE messages whose wParam is a function type and whose lParam is its
 * value. On the retry-to-load type it reads QSFnValueList.txt, adds one fixed-width grid column
 * per visible function, widens and places the window, shows it and sends the ready message.
 * Checkbox clicks go back through MsgSender.SetFnValue. Backlight, volume and microphone buttons
 * open a single shared FnSlider; volume and microphone changes go straight to the local Volume and
 * Microphone objects. A display change clears the grid, fnCnt and the widths, then sends the
 * initial message again.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using WMIHookEnum;
using WMIHookMenu.Properties;

namespace WMIHookMenu
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Fills the caller's StringBuilder with the shell folder path for the CSIDL id;
        /// create=false means the folder is not created when it is missing.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(
           IntPtr hWndOwner,
           [Out] StringBuilder path,
           int nFolder,
           bool create);

        /// <summary>
        /// CSIDL id of the all-users (public) Documents folder, which is where the value list file
        /// is looked for.
        /// </summary>
        private const int CSIDL_COMMON_DOCUMENTS = 0x002e;

        /// <summary>
        /// Backlight 記憶值, -1 代表目前沒有找到 Backlight 裝置
        /// </summary>
        private int curBacklight = -1;
        
        /// <summary>
        /// Volume 記憶值, -1 代表目前沒有找到 Volume 裝置
        /// </summary>
        private int curVolume = -1;
        
        /// <summary>
        /// Microphone 記憶值, -1 代表目前沒有找到 Microphone 裝置
        /// </summary>
        private int curMicrophone = -1;

        /// <summary>
        /// 每一個 Function 的 UI 寬度
        /// </summary>
        public static Double FnUIWidth = 74;

        /// <summary>
        /// 亮度值
        /// </summary>
        public static int[] backlight_value = new int[] { 0, 51, 102, 153, 204, 255 };
        
        /// <summary>
        /// Volume 按鈕 UI
        /// </summary>
        private FnButton fnVolume = null;
        
        /// <summary>
        /// Microphone 按鈕 UI
        /// </summary>
        private FnButton fnMicrophone = null;

        /// <summary>
        /// 側鍵按鈕
        /// </summary>
        private FnButton fnSideButton = null;

        /// <summary>
        /// FnSlider UI
        /// </summary>
        private FnSlider fnSlider = null;
        
        /// <summary>
        /// 側鍵設定
        /// </summary>
        private SideButtonSetting sidebtnfunction = null;
        
        /// <summary>
        /// 目前已加入幾個 Function, 為了要調整 QSB 背後的 Layout Width
        /// </summary>
        private int fnCnt = 0;

        /// <summary>
        /// Main Window WndProc 用來 Listen 來自 WMIHookController 傳遞的訊息
        /// </summary>
        private HwndSource hwndSrc;

        /// <summary>
        /// 音量 Function
        /// </summary>
        private Volume mVol;

        /// <summary>
        /// 麥克風 Function
        /// </summary>
        private Microphone mMic;

        /// <summary>
        /// Probes for audio devices before building the UI; mVol and mMic stay null when no device
        /// is found, and every volume or microphone path checks for that null.
        /// </summary>
        public MainWindow()
        {
            // Each probe builds and throws away a test instance, so a second instance is built
            // here only when that probe succeeded.
            if (MicDevReady() == true)
            {
                this.mMic = new Microphone();
            }

            if (VolDevReady() == true)
            {
                this.mVol = new Volume();
            }

            // 預設為透明, 初始化讀取完後再開啟透明與顯示
            Opacity = 0;
            ShowInTaskbar = false;

            // 監聽螢幕解析度改變
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            // The window is set transparent and hidden from the taskbar before
            // InitializeComponent, so no empty frame shows while the controller is still being
            // contacted.
            InitializeComponent();
        }

        /// <summary>
        /// The native window handle exists only from SourceInitialized on, so the message hook
        /// cannot be added in the constructor.
        /// </summary>
        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            this.hwndSrc = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            this.hwndSrc.AddHook(WndProc);
        }

        /// <summary>
        /// 初始化 Device UI
        /// </summary>
        private void InitializeDeviceStatusUI()
        {
            StringBuilder sb = new StringBuilder(260);
            // 260 characters is the classic MAX_PATH buffer that this API expects; the returned
            // flag is not checked, so a failed call leaves the buffer empty.
            Boolean bRet = SHGetSpecialFolderPath(
                IntPtr.Zero,
                sb,
                CSIDL_COMMON_DOCUMENTS,
                false);

            // A relative-looking path results if the folder lookup filled nothing, because the
            // subpath is appended to whatever text the buffer holds.
            String QSFnValueListFile = sb.ToString() + "\\PELRAVEL\\QSFnValueList.txt";

            // With no file the method returns without showing the window, so it stays transparent
            // until a later retry message finds the file.
            if (System.IO.File.Exists(QSFnValueListFile))
            {
                // A non-numeric line, or more lines than the fourteen types in the list, throws
                // into the catch below; columns added before the throw remain, but the resize,
                // placement, show and ready steps are skipped.
                try
                {
                    // 要有對應的清單以及順序
                    WMIHookEnum.WMIHookFnType[] arrFuncList =
                            new WMIHookFnType[] 
                            {
                                WMIHookFnType.SceneMAXStudioButton,
                                WMIHookFnType.SingleLeftKeyButton,
                                WMIHookFnType.SingleRightKeyButton,
                                WMIHookFnType.SceneMAXProButton,
                                WMIHookFnType.RecordKeyButton,
                                WMIHookFnType.GameFaceKeyButton,
                                WMIHookFnType.Backlight,
                                WMIHookFnType.Volume,
                                WMIHookFnType.Microphone,
                                WMIHookFnType.ScenaMaxButton,
                                WMIHookFnType.BurnRecoveryButton,
                                WMIHookFnType.SideButton,
                                WMIHookFnType.DoubleKeyButton,
                                WMIHookFnType.Speed
                            };

                    // Line order matters: the n-th non-empty line is the value for the n-th entry
                    // of arrFuncList.
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(QSFnValueListFile))
                    {
                        int curnum = 0;
                        while (!reader.EndOfStream)
                        {
                            string value = reader.ReadLine(); // Reads the new line
                            // The first empty line ends the list, so lines after it are never read
                            // even if they hold values.
                            if (value == "")
                            {
                                break;
                            }
                            else
                            {
                                // For example, lines "1", "-1" and "0" give SceneMAXStudioButton
                                // checked in column 0, SingleLeftKeyButton hidden with no column,
                                // and SingleRightKeyButton unchecked in column 1, leaving fnCnt at
                                // 2.
                                AddControlToGrid(arrFuncList[curnum], int.Parse(value));
                                curnum++;
                            }
                        }
                    }
                    
                    // colUI and the window grow by the same amount, fnCnt times 74, so two
                    // functions add 148; the display-change handler later subtracts colUI's width
                    // to undo this.
                    colUI.Width = new GridLength(fnCnt * FnUIWidth);
                    this.Width += fnCnt * FnUIWidth;
                    // Puts the window at 90% of the free vertical space and centres it
                    // horizontally; on a 1080-pixel-high screen with a 100-pixel window, Top is
                    // 882.
                    Top = (SystemParameters.PrimaryScreenHeight - this.Height) * 0.9;
                    Left = (SystemParameters.PrimaryScreenWidth - this.Width) / 2.0f;
                    Opacity = 1;
                    ShowInTaskbar = true;
                    // The window is only made visible and reported ready after the whole file was
                    // read without an exception.
                    MsgSender.SendReadyMessage();
                }
                catch (Exception e)
                {
                    e.ToString();
                }
            }
        }

        /// <summary>
        /// 加入 UI
        /// </summary>
        /// <param name="fnType">Function 編號</param>
        /// <param name="fnValue">目前的值</param>
        private void AddControlToGrid(WMIHookEnum.WMIHookFnType fnType, int fnValue)
        {
            // Works out three things per function: a checkbox or a button (bCreateCtrl), whether
            // it gets a column (bIsShowUI), and its initial on/off state (bStatus).
            Boolean bCreateCtrl = true;
            Boolean bIsShowUI = false;
            Boolean bStatus = false;

            if (fnType == WMIHookFnType.Backlight)
            {
                bCreateCtrl = false;
                // A negative value means no backlight device, so nothing is shown; 0 shows an off
                // button and any positive level shows it on, and that level is kept for the
                // slider.
                bIsShowUI = ((fnValue < 0) ? false : true);
                bStatus = ((fnValue > 0) ? true : false);
                curBacklight = fnValue;
            }
            else if (fnType == WMIHookFnType.Volume) 
            {
                bCreateCtrl = false;
                if (this.mVol != null)
                {
                    bIsShowUI = true;

                    // The file value is ignored for volume and the live device level is read
                    // instead; a muted device is stored as -1, the same convention the slider uses
                    // for mute.
                    curVolume = this.mVol.GetVolumeValue();
                    if (this.mVol.GetMuteState() == true)
                    {
                        curVolume = -1;
                    }
                    bStatus = ((curVolume < 0) ? false : true);
                }
            }
            else if (fnType == WMIHookFnType.Microphone)
            {
                bCreateCtrl = false;
                if (this.mMic != null)
                {
                    bIsShowUI = true;

                    curMicrophone = this.mMic.GetVolumeValue();
                    if (this.mMic.GetMuteState() == true)
                    {
                        curMicrophone = -1;
                    }
                    bStatus = ((curMicrophone < 0) ? false : true);
                }
            }
            else if (fnType == WMIHookFnType.ScenaMaxButton)
            {
                bCreateCtrl = false;
                // Launcher buttons are on whenever they are shown, because any value of zero or
                // more counts as present.
                bIsShowUI = ((fnValue < 0) ? false : true);
                bStatus = ((fnValue < 0) ? false : true);
            }
            else if (fnType == WMIHookFnType.BurnRecoveryButton)
            {
                bCreateCtrl = false;
                bIsShowUI = ((fnValue < 0) ? false : true);
                bStatus = ((fnValue < 0) ? false : true);
            }
            else if (fnType == WMIHookFnType.SideButton)
            {
                bCreateCtrl = false;
                bIsShowUI = ((fnValue < 0) ? false : true);
                // 側鍵沒有狀態只有動作所以每次初始化讀到都不設定先
                bStatus = false;
            }
            else
            {
                // Any type not handled above becomes a toggle checkbox: negative hides it, 0 is
                // unchecked, positive is checked.
                bCreateCtrl = true;
                bIsShowUI = ((fnValue < 0) ? false : true);
                bStatus = ((fnValue > 0) ? true : false);
            }

            if (bIsShowUI == true)
            {
                if (bCreateCtrl == true)
                {
                    FnCheckBox cb = new FnCheckBox(fnType, bStatus);
                    cb.FnSwitchStatus += FnCheckBox_FnSwitchStatus;
                    ColumnDefinition column = new ColumnDefinition();
                    column.Width = new GridLength(FnUIWidth);
                    gridMain.ColumnDefinitions.Add(column);
                    // fnCnt is read before it is incremented, so visible functions fill columns 0,
                    // 1, 2… in file order with no gaps for hidden ones.
                    Grid.SetColumn(cb, fnCnt);
                    gridMain.Children.Add(cb);
                }
                else
                {
                    FnButton fb = new FnButton(fnType, bStatus);
                    fb.FnSwitchStatus += FnButton_FnSwitchStatus;
                    ColumnDefinition column = new ColumnDefinition();
                    column.Width = new GridLength(FnUIWidth);
                    gridMain.ColumnDefinitions.Add(column);
                    Grid.SetColumn(fb, fnCnt);
                    gridMain.Children.Add(fb);

                    if (fnType == WMIHookFnType.Volume)
                    {
                        // Volume, microphone and side-button buttons are kept in fields so later
                        // messages and slider changes can update their state without searching the
                        // grid.
                        fnVolume = fb;
                    }
                    else if (fnType == WMIHookFnType.Microphone)
                    {
                        fnMicrophone = fb;
                    }
                    else if (fnType == WMIHookFnType.SideButton)
                    {
                        fnSideButton = fb;
                        // The side-button popup's child is expected to be a SideButtonSetting; its
                        // setting event is wired before the stored value is applied as the default
                        // choice.
                        sidebtnfunction = fb.SideBtnPopup.Child as SideButtonSetting;
                        sidebtnfunction.OnPopupSetting += sidebtnfunction_Setting;
                        //側鍵功能Default值
                        sidebtnfunction.SetSideButtonFunction(fnValue);

                    }

                }

                // Only shown functions are counted, which keeps column indexes and the width sums
                // in step.
                fnCnt += 1;
            }
        }

        /// <summary>
        /// WndProc 用來 Listen 來自 WMIHookController 傳遞的訊息
        /// </summary>
        /// <param name="hWnd">手把</param>
        /// <param name="msg">Window Message</param>
        /// <param name="wParam">WParam</param>
        /// <param name="lParam">LParam</param>
        /// <param name="handled">IsHandled</param>
        /// <returns>訊息傳遞後的回應</returns>
        private IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            try
            {
                // Only this one message id is handled; all other messages leave handled false and
                // pass on to WPF's normal processing.
                if (msg == (int)WMIHookWParam.WPF_CONTROLMGR_MESSAGE)
                {
                    // wParam carries the function type and lParam its value, both narrowed to int.
                    WMIHookFnType fnType = (WMIHookFnType)(int)wParam;
                    int fnValue = (int)lParam;

                    // 因為視窗關掉 ES (React) 會被 Kill 掉,這時就會變 ZOMBIE 當我下次要啟動時會看到 Pipe 已存在就不會等設定檔,就會送個空訊息要我們重新抓值
                    if (fnType == WMIHookFnType.WPFSendRetryMsgToLoadSetting)
                    {
                        // Rebuilds the bar from the value list file.
                        InitializeDeviceStatusUI();
                    }
                    // 亮度
                    else if (fnType == WMIHookFnType.Backlight)
                    {
                        // 只是一個記憶值,fnValue: 0, 51, 102, 153, 204, 255
                        curBacklight = fnValue;
                    }
                    // Volume 按鈕
                    else if (fnType == WMIHookFnType.Volume)
                    {
                        // 只是一個記憶值, 0 為關閉，大於 0 為 Open
                        curVolume = fnValue;

                        // 更新按鈕狀態
                        fnVolume.ChangeUIStatus((fnValue > 0));
                    }
                    // Microphone 按鈕
                    else if (fnType == WMIHookFnType.Microphone)
                    {
                        // 只是一個記憶值, 0 為關閉，大於 0 為 Open
                        curMicrophone = fnValue;

                        // 更新按鈕狀態
                        fnMicrophone.ChangeUIStatus((fnValue > 0));
                    }
                    else
                    {
                        // Only the first checkbox whose type matches is switched; a value of 0
                        // turns it off and anything positive turns it on, and a type with no
                        // checkbox changes nothing.
                        foreach (UserControl control in gridMain.Children)
                        {
                            if (control is FnCheckBox)
                            {
                                FnCheckBox fc = control as FnCheckBox;
                                if (fc.FnType == fnType)
                                {
                                    fc.SwitchedByCtlMgr((fnValue > 0));
                                    break;
                                }
                            }
                        }
                    }
                    // An exception thrown before this point leaves handled false, so the message
                    // still reaches WPF's default handling.
                    handled = true;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            // The return value is always zero, whatever the message.
            return IntPtr.Zero;
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // The exit message goes out only when this instance is not flagged as a repeated
            // startup.
            if (App.isMultiStartup == false)
            {
                MsgSender.SendExitMessage();
            }

            // The static event would otherwise keep the closed window alive and rebuild it.
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;

            // hwndSrc is null when the window closed before SourceInitialized, so there is no hook
            // to remove.
            if(this.hwndSrc != null)
            {
                this.hwndSrc.RemoveHook(WndProc);
            }
        }

        /// <summary>
        /// 關閉程式 btnClose_Click
        /// </summary>
        /// <param name="sender">btnClose</param>
        /// <param name="e">RoutedEventArgs</param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// CheckBox 按鈕按下, 交由 WMIHookController 判定, 頂多也只是先呈現, 不過這作法應該有競爭問題, 這邊就先出 UI 狀態
        /// </summary>
        /// <param name="sender">FnCheckBox</param>
        /// <param name="e">EventArgs</param>
        private void FnCheckBox_FnSwitchStatus(object sender, EventArgs e)
        {
            // The four types below send the inverse of the checkbox's FnValue, where 0 becomes 1
            // and any other value becomes 0; all other types send FnValue unchanged.
            FnCheckBox fc = sender as FnCheckBox;

            if (fc.FnType == WMIHookFnType.SceneMAXProButton)
            {
                int fnValue = (fc.FnValue == 0 ? 1 : 0);
                MsgSender.SetFnValue(fc.FnType, fnValue);
            }
            else if (fc.FnType == WMIHookFnType.RecordKeyButton)
            {
                int fnValue = (fc.FnValue == 0 ? 1 : 0);
                MsgSender.SetFnValue(fc.FnType, fnValue);
            }
            else if (fc.FnType == WMIHookFnType.GameFaceKeyButton)
            {
                int fnValue = (fc.FnValue == 0 ? 1 : 0);
                MsgSender.SetFnValue(fc.FnType, fnValue);
            }
            else if (fc.FnType == WMIHookFnType.SceneMAXStudioButton)
            {
                int fnValue = (fc.FnValue == 0 ? 1 : 0);
                MsgSender.SetFnValue(fc.FnType, fnValue);
            }
            else
            {
                // The UI state is shown first and this only asks the controller; a later message
                // from it can switch the checkbox again through SwitchedByCtlMgr.
                MsgSender.SetFnValue(fc.FnType, fc.FnValue);
            }
        }

        /// <summary>
        /// Button 按鈕按下, 頂多也只是先呈現, 不過這作法應該有競爭問題, 這邊就先出 UI 狀態
        /// </summary>
        /// <param name="sender">FnButton</param>
        /// <param name="e">EventArgs</param>
        private void FnButton_FnSwitchStatus(object sender, EventArgs e)
        {
            FnButton fb = sender as FnButton;

            // Only one slider exists at a time, so any open one is closed before a new one is made
            // or before a launcher runs.
            if (fnSlider != null)
            {
                fnSlider.Close();
            }

            if (fb.FnType == WMIHookFnType.Backlight)
            {
                // The backlight slider starts from the remembered level, which comes from the file
                // or from the last controller message.
                fnSlider = new FnSlider(WMIHookFnType.Backlight, curBacklight);
            }
            else if (fb.FnType == WMIHookFnType.Volume)
            {
                if (this.mVol != null)
                {
                    // The live device value is read again each time, so changes made outside this
                    // window are picked up; mute overrides the level to -1 and turns the button
                    // off.
                    curVolume = this.mVol.GetVolumeValue();
                    if (curVolume > 0)
                    {
                        fnVolume.ChangeUIStatus(true);
                    }
                    
                    if (this.mVol.GetMuteState() == true)
                    {
                        curVolume = -1;
                        fnVolume.ChangeUIStatus(false);
                    }
                    
                    //真實要控制
                    fnSlider = new FnSlider(WMIHookFnType.Volume, curVolume);
                }
            }
            else if (fb.FnType == WMIHookFnType.Microphone)
            {
                if (this.mMic != null)
                {
                    curMicrophone = this.mMic.GetVolumeValue();
                    if (curMicrophone > 0)
                    {
                        fnMicrophone.ChangeUIStatus(true);
                    }
                    
                    if (this.mMic.GetMuteState() == true)
                    {
                        curMicrophone = -1;
                        fnMicrophone.ChangeUIStatus(false);
                    }
                    fnSlider = new FnSlider(WMIHookFnType.Microphone, curMicrophone);
                }
            }
            else if (fb.FnType == WMIHookFnType.ScenaMaxButton)
            {
                LaunchScenaMax();
            }
            else if (fb.FnType == WMIHookFnType.BurnRecoveryButton)
            {
                LaunchBurnRecovery();
            }
            else if (fb.FnType == WMIHookFnType.SideButton)
            {
                fb.ChangeUIStatus(true);
                fb.SideBtnPopup.IsOpen = true;
            }

            // Only the backlight, volume and microphone branches create a slider, so only they get
            // the change handler and are made visible.
            if (fb.FnType != WMIHookFnType.ScenaMaxButton && fb.FnType != WMIHookFnType.SideButton && fb.FnType != WMIHookFnType.BurnRecoveryButton)
            {
                fnSlider.FnChangeValue += new EventHandler(FnSlider_FnChangeValue);
                fnSlider.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 側鍵按鈕Popup視窗的設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sidebtnfunction_Setting(object sender, EventArgs e)
        {
            // The side-button setting event passes the chosen value as the sender, and this cast
            // unboxes it to the int that is sent on.
            int curvalue = (int)sender;
            MsgSender.SetFnValue(WMIHookFnType.SideButton, curvalue);
        }

        /// <summary>
        /// FnSlider 拉動改變值,其中 Backlight 只需要有變動就可以,其他幾個類比的需要改變 UI 狀態與 mVol、mMic 設定值
        /// </summary>
        /// <param name="sender">FnSlider</param>
        /// <param name="e">EventArgs</param>
        private void FnSlider_FnChangeValue(object sender, EventArgs e)
        {
            // Each change applies one value and then closes the slider, so the user reopens it
            // through the button to change it again.
            if (fnSlider != null)
            {
                if (fnSlider.FnType == WMIHookFnType.Backlight)
                {
                    curBacklight = fnSlider.FnValue;
                    // Backlight is only remembered here and forwarded to the controller; it is not
                    // applied locally.
                    MsgSender.SetFnValue(fnSlider.FnType, fnSlider.FnValue);
                }
                else if (fnSlider.FnType == WMIHookFnType.Volume)
                {
                    if (this.mVol != null)
                    {
                        curVolume = fnSlider.FnValue;
                        // A negative slider value means mute: the device is muted and the stored
                        // level stays -1. For example, 40 unmutes the device and sets its level to
                        // 40.
                        if (curVolume < 0)
                        {
                            fnVolume.ChangeUIStatus(false);
                            this.mVol.SetMuteState(true);
                        }
                        else
                        {
                            fnVolume.ChangeUIStatus(true);
                            this.mVol.SetMuteState(false);
                            this.mVol.SetVolumeValue(curVolume);
                        }
                    }
                }
                else if (fnSlider.FnType == WMIHookFnType.Microphone)
                {
                    if (this.mMic != null)
                    {
                        curMicrophone = fnSlider.FnValue;
                        if (curMicrophone < 0)
                        {
                            fnMicrophone.ChangeUIStatus(false);
                            this.mMic.SetMuteState(true);
                        }
                        else
                        {
                            fnMicrophone.ChangeUIStatus(true);
                            this.mMic.SetMuteState(false);
                            this.mMic.SetVolumeValue(curMicrophone);
                        }
                    }
                }

                fnSlider.Close();
            }
        }

        /// <summary>
        /// 螢幕解析度改變時通知
        /// </summary>
        /// <param name="sender">物件</param>
        /// <param name="e">EventArgs</param>
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            // Invoke runs the reset on the window's dispatcher thread, which owns the grid and the
            // window properties changed here.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // 清除 Focus,避免裡面仍有功能一直佔住視窗導致 MainWindow 沒辦法消失
                gridRight.Width = 32;

                // This must run before colUI is reset, because it subtracts the width the
                // functions added, which a failed read never added. With three functions, 254
                // falls back to 32.
                this.Width -= colUI.Width.Value;

                // 恢復寬度
                colUI.Width = new GridLength(0);
                // fnCnt must go back to zero together with the cleared columns, because
                // AddControlToGrid uses it as the next column index.
                fnCnt = 0;

                // 為了防止視窗閃爍一次,先 Opacity = 0
                Opacity = 0;

                // 預設為透明
                ShowInTaskbar = false;

                // 清除所有 Button 與 Column
                gridMain.Children.Clear();
                // Both children and column definitions are cleared so the rebuild starts again
                // from column 0.
                gridMain.ColumnDefinitions.Clear();

                // 重新開始初始化動作
                MsgSender.SendInitialMessage();
            }));
        }

        private async void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Waits on a worker thread for the controller check so the UI thread is not blocked;
            // the returned bool is not used and the initial message is sent either way.
            await Task<bool>.Factory.StartNew(() =>
            {
                return MsgSender.CheckCtlMgr();
            });

            MsgSender.SendInitialMessage();
        }
        /// <summary>
        /// 判斷有無 Mic 設備
        /// </summary>
        /// <returns>True 有,False 沒有</returns>
        public Boolean MicDevReady()
        {
            // Any exception while building a Microphone counts as no device, and the test instance
            // is discarded.
            Boolean bFound = false;
            try
            {
                Microphone test = new Microphone();
                bFound = true;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return bFound;
        }

        /// <summary>
        /// 判斷有無 Volume 設備
        /// </summary>
        /// <returns>True 有,False 沒有</returns>
        public Boolean VolDevReady()
        {
            // Same probe as MicDevReady, for the output Volume device.
            Boolean bFound = false;
            try
            {
                Volume test = new Volume();
                bFound = true;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return bFound;
        }

        /// <summary>
        /// 執行 ScenaMax
        /// </summary>
        private void LaunchScenaMax()
        {
            // The executable is expected next to this application's base directory.
            String AppFullPath = AppDomain.CurrentDomain.BaseDirectory + @"ScenaMax.exe";

            // Shell execute starts the program as a separate process; disposing the Process object
            // afterwards releases only the handle and leaves the started program running.
            using (Process p = new Process())
            {
                p.StartInfo.FileName = AppFullPath;
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.RedirectStandardOutput = false;
                p.StartInfo.RedirectStandardInput = false;
                p.Start();
            }
        }

        /// <summary>
        /// 執行 BurnRecovery
        /// </summary>
        private void LaunchBurnRecovery()
        {
            // Unlike ScenaMax, this executable is taken from a fixed absolute path.
            String AppFullPath = @"C:\Windows\RE_DRIVE\BurnRecovery\BurnRecovery.exe";

            using (Process p = new Process())
            {
                p.StartInfo.FileName = AppFullPath;
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.RedirectStandardOutput = false;
                p.StartInfo.RedirectStandardInput = false;
                p.Start();
            }
        }

        private void BtnMinimize_Click(object sender, RoutedEventArgs e)
        {
            // Minimizing only changes the window state; the message hook and all remembered values
            // stay in place.
            this.WindowState = WindowState.Minimized;
        }
    }
}
