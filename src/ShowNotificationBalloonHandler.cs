/*
 * Routes an incoming event, given as a type name and info text, to the matching event on one
 * shared tray-icon event object. Init must run before any notification arrives, because the Show
 * helpers dereference that object without a check.
 */
using ISBNetworkHealthUtility.Provider;

namespace ISBNetworkHealthUtility
{
    public class ShowNotificationBalloonHandler
    {
        public static TrayIconNotificationEventsClass TrayIconNotificationEvents;

        public static void Init()
        {
            TrayIconNotificationEvents = new TrayIconNotificationEventsClass();
        }
        public static void ShowNotification(string strEventType, string strEventInfo)
        {
            // The comparison is culture-sensitive and case-sensitive against the enum member
            // names, so "ISBNHU_USB_EVENT" matches but a lowercase spelling does not. An
            // unrecognised or null type falls through every branch and is dropped.
            if( 0 == string.Compare(strEventType, Event.ISBNHUEventType.ISBNHU_USB_EVENT.ToString())) {
                ShowUSBNotification(strEventInfo);
            }
            else if (0 == string.Compare(strEventType, Event.ISBNHUEventType.ISBNHU_AUTOUPDATE_EVENT.ToString()))
            {
                ShowAutoUpdateNotification(strEventInfo);
            }
            else if (0 == string.Compare(strEventType, Event.ISBNHUEventType.ISBNHU_SECURITY_EVENT.ToString()))
            {
                ShowSecurityAppNotification(strEventInfo);
            }            
        }

        private static void ShowUSBNotification(string strEventInfo)
        {
            TrayIconNotificationEvents.FireUSBNotificationEvent(strEventInfo);
        }
        private static void ShowAutoUpdateNotification(string strEventInfo)
        {
            TrayIconNotificationEvents.FireAutoUpdateNotificationEvent(strEventInfo);
        }
        private static void ShowSecurityAppNotification(string strEventInfo)
        {
            TrayIconNotificationEvents.FireSecurityAppNotificationEvent(strEventInfo);
        }     
    }
}
