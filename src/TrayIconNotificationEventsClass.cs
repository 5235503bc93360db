namespace ISBNetworkHealthUtility
{
    /// <summary>
    /// Holds one event per notification kind. Each event is null until something subscribes.
    /// </summary>
    public class TrayIconNotificationEventsClass
    {
        public event USBNotificationDelegate USBNotificationEvent;
        public event AutoUpdateNotificationDelegate AutoUpdateNotificationEvent;
        public event SecurityAppNotificationDelegate SecurityAppNotificationEvent;
    }
}
