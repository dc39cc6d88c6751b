namespace WMIHookEnum
{
    /// <summary>
    /// The hardware functions of the bar, and the controller's request to load the value list
    /// </summary>
    public enum WMIHookFnType
    {
        SceneMAXStudioButton,
        SingleLeftKeyButton,
        SingleRightKeyButton,
        SceneMAXProButton,
        RecordKeyButton,
        GameFaceKeyButton,
        Backlight,
        Volume,
        Microphone,
        ScenaMaxButton,
        BurnRecoveryButton,
        SideButton,
        DoubleKeyButton,
        Speed,
        WPFSendRetryMsgToLoadSetting
    }

    /// <summary>
    /// Window messages between the bar and the WMIHookController, in the WM_APP range (0x8000)
    /// </summary>
    public enum WMIHookWParam
    {
        /// <summary>
        /// Controller to bar: wParam is a WMIHookFnType, lParam its value
        /// </summary>
        WPF_CONTROLMGR_MESSAGE = 0x8001,

        /// <summary>
        /// Bar to controller: asks for the current values
        /// </summary>
        WPF_INITIAL_MESSAGE,

        /// <summary>
        /// Bar to controller: the bar is shown
        /// </summary>
        WPF_READY_MESSAGE,

        /// <summary>
        /// Bar to controller: the bar closed
        /// </summary>
        WPF_EXIT_MESSAGE,

        /// <summary>
        /// Bar to controller: set a function, wParam is a WMIHookFnType, lParam its value
        /// </summary>
        WPF_SETFNVALUE_MESSAGE
    }
}
