/*
 * Signatures for the three tray-icon notification events, each receiving the event info text.
 */
namespace ISBNetworkHealthUtility
{
    public delegate void USBNotificationDelegate(string strEventInfo);

    public delegate void AutoUpdateNotificationDelegate(string strEventInfo);

    public delegate void SecurityAppNotificationDelegate(string strEventInfo);
}
