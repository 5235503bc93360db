/*
 * Relays a show-main-UI request to any subscribed handlers, and with none subscribed the call does
 * nothing.
 */
namespace ISBNetworkHealthUtility
{
    public delegate void ShowMainUIDelegate();
    public class RPCSinkerHandler
    {
        public static event ShowMainUIDelegate ShowMainUIDelegateEvent;

        public static void ShowMainUI()
        {
            ShowMainUIDelegateEvent?.Invoke();
        }
    }
}
