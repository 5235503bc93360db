using System.Collections.Generic;
using Xunit;

namespace ISBNetworkHealthUtility.Tests
{
    /// <summary>
    /// One class, because the tested classes keep static state that parallel classes would share.
    /// </summary>
    public class JobTests
    {
        private static List<string> Subscribe()
        {
            List<string> received = new List<string>();
            ShowNotificationBalloonHandler.Init();
            TrayIconNotificationEventsClass events = ShowNotificationBalloonHandler.TrayIconNotificationEvents;
            events.USBNotificationEvent += strInfo => received.Add("USB " + strInfo);
            events.AutoUpdateNotificationEvent += strInfo => received.Add("AutoUpdate " + strInfo);
            events.SecurityAppNotificationEvent += strInfo => received.Add("Security " + strInfo);
            return received;
        }

        [Fact]
        public void ShowNotificationReachesOnlyTheEventNamedByItsType()
        {
            List<string> received = Subscribe();
            ShowNotificationBalloonHandler.ShowNotification("ISBNHU_USB_EVENT", "a");
            ShowNotificationBalloonHandler.ShowNotification("ISBNHU_AUTOUPDATE_EVENT", "b");
            ShowNotificationBalloonHandler.ShowNotification("ISBNHU_SECURITY_EVENT", "c");
            ShowNotificationBalloonHandler.ShowNotification("isbnhu_usb_event", "d");
            ShowNotificationBalloonHandler.ShowNotification("ISBNHU_OTHER_EVENT", "e");
            ShowNotificationBalloonHandler.ShowNotification(null, "f");
            Assert.Equal(new[] { "USB a", "AutoUpdate b", "Security c" }, received);
        }
    }
}
