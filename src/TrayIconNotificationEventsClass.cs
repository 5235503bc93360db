/*
 * Holds one event per notification kind and raises it on request, passing the info text to
 * subscribers unchanged.
 */
namespace ISBNetworkHealthUtility
{
    public class TrayIconNotificationEventsClass
    {
        public event USBNotificationDelegate USBNotificationEvent;
        public event AutoUpdateNotificationDelegate AutoUpdateNotificationEvent;
        public event SecurityAppNotificationDelegate SecurityAppNotificationEvent;

        public void FireUSBNotificationEvent(string strEventInfo)
        {
            // The null-conditional invoke makes firing with no subscribers a no-op rather than a
            // NullReferenceException.
            USBNotificationEvent?.Invoke(strEventInfo);
        }

        public void FireAutoUpdateNotificationEvent(string strEventInfo)
        {
            AutoUpdateNotificationEvent?.Invoke(strEventInfo);
        }

        public void FireSecurityAppNotificationEvent(string strEventInfo)
        {
            SecurityAppNotificationEvent?.Invoke(strEventInfo);
        }
    }
}
