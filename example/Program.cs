using System;

namespace ISBNetworkHealthUtility.Example
{
    /// <summary>
    /// Does the tray program's part: subscribes, starts the RPC server, stops it on a line of input.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            ShowNotificationBalloonHandler.Init();
            TrayIconNotificationEventsClass events = ShowNotificationBalloonHandler.TrayIconNotificationEvents;
            events.USBNotificationEvent += strInfo => Console.WriteLine("USB: " + strInfo);
            events.AutoUpdateNotificationEvent += strInfo => Console.WriteLine("AutoUpdate: " + strInfo);
            events.SecurityAppNotificationEvent += strInfo => Console.WriteLine("SecurityApp: " + strInfo);
            RPCSinkerHandler.ShowMainUIDelegateEvent += () => Console.WriteLine("ShowMainUI");
            Console.WriteLine("StartRPCServer: " + RPCServerMgr.StartRPCServer());
            Console.ReadLine();
            RPCServerMgr.StopRPCServer();
        }
    }
}
