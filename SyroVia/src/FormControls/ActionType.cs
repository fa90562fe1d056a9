namespace SyroVia.FormControls
{
    /// <summary>
    /// Enumerate the various action types assignable to FormControls.
    /// </summary>
    enum ActionType
    {
        /// <summary>
        /// Values are explicit, so each action keeps its number if members are added or reordered.
        /// </summary>
        None = 0,
        Navigate = 1,
        View = 2,
        RecordList = 3,
        SwitchRecord = 4,
        Logout = 5,
        ShowMenu = 6,
        UserRecord = 7,
        NewRecord = 8,
        SendPushNotification = 9,
        ShowCaptureDeviceSettings = 10,
        ShowMmdcDeviceSettings = 11,

        /// <summary>
        /// Unsupported sits at 255, apart from the sequential actions, so actions numbered 12
        /// upward can be added without a clash.
        /// </summary>
        Unsupported = 255
    }
}
