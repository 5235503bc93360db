namespace ISBNetworkHealthUtility.Provider
{
    /// <summary>
    /// The notification kinds. ShowNotification compares the incoming type with these names.
    /// </summary>
    public class Event
    {
        public enum ISBNHUEventType
        {
            ISBNHU_USB_EVENT,
            ISBNHU_AUTOUPDATE_EVENT,
            ISBNHU_SECURITY_EVENT
        }
    }
}
