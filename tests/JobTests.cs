/*
 * Tests that ShowNotification routes each type name to its own event, that the RPC server delivers
 * call lines written to its pipe path, and that Help.IsOpen follows the stored window handle.
 * Subscribe collects every raised event in one queue as a labelled string. Serve starts a server
 * on a new temporary path, writes the calls there, waits for the expected count and then stops the
 * server.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using Xunit;

namespace ISBNetworkHealthUtility.Tests
{
    /// <summary>
    /// One class, because the tested classes keep static state that parallel classes would share.
    /// </summary>
    public class JobTests
    {
        private static BlockingCollection<string> Subscribe()
        {
            BlockingCollection<string> received = new BlockingCollection<string>();
            ShowNotificationBalloonHandler.Init();
            TrayIconNotificationEventsClass events = ShowNotificationBalloonHandler.TrayIconNotificationEvents;
            events.USBNotificationEvent += strInfo => received.Add("USB " + strInfo);
            events.AutoUpdateNotificationEvent += strInfo => received.Add("AutoUpdate " + strInfo);
            events.SecurityAppNotificationEvent += strInfo => received.Add("Security " + strInfo);
            return received;
        }

        private static string StartServer()
        {
            // The GUID gives each start its own temp path, and the variable is set before
            // StartRPCServer because the tests expect the pipe file at that path.
            string strPipe = Path.Combine(Path.GetTempPath(), "ISBNHU_RPC_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ISBNHU_RPC_PIPE", strPipe);
            Assert.True(RPCServerMgr.StartRPCServer());
            return strPipe;
        }

        /// <summary>
        /// Sends the calls to a new server and waits for nCount to arrive.
        /// </summary>
        private static string[] Serve(string strCalls, BlockingCollection<string> received, int nCount)
        {
            string[] strArrived = new string[nCount];
            File.WriteAllText(StartServer(), strCalls);
            for (int i = 0; i < nCount; i++)
            {
                // Each wait is capped at 5000 ms; on timeout the slot stays null, so a lost
                // message fails the comparison instead of hanging the test.
                received.TryTake(out strArrived[i], 5000);
            }
            RPCServerMgr.StopRPCServer();
            return strArrived;
        }

        [Fact]
        public void ShowNotificationReachesOnlyTheEventNamedByItsType()
        {
            BlockingCollection<string> received = Subscribe();
            ShowNotificationBalloonHandler.ShowNotification("ISBNHU_USB_EVENT", "a");
            ShowNotificationBalloonHandler.ShowNotification("ISBNHU_AUTOUPDATE_EVENT", "b");
            ShowNotificationBalloonHandler.ShowNotification("ISBNHU_SECURITY_EVENT", "c");
            // The lowercase name, the unknown name and null must all raise nothing, and null must
            // not throw, so matching is expected to be exact and case-sensitive.
            ShowNotificationBalloonHandler.ShowNotification("isbnhu_usb_event", "d");
            ShowNotificationBalloonHandler.ShowNotification("ISBNHU_OTHER_EVENT", "e");
            ShowNotificationBalloonHandler.ShowNotification(null, "f");
            Assert.Equal(new[] { "USB a", "AutoUpdate b", "Security c" }, received.ToArray());
        }

        [Fact]
        public void NotificationsSentToTheServerReachTheirOwnEvents()
        {
            // Each line holds a call name, type and text separated by tabs; the unknown type is
            // dropped, so only 2 of 3 lines arrive, and the empty text gives "Security " with a
            // trailing space.
            string strCalls = "FireEventNotification\tISBNHU_OTHER_EVENT\tx\n" +
                "FireEventNotification\tISBNHU_USB_EVENT\tStick é\nFireEventNotification\tISBNHU_SECURITY_EVENT\t\n";
            Assert.Equal(new[] { "USB Stick é", "Security " }, Serve(strCalls, Subscribe(), 2));
        }

        [Fact]
        public void ShowMainUISentToTheServerReachesRPCSinkerHandler()
        {
            BlockingCollection<string> received = new BlockingCollection<string>();
            RPCSinkerHandler.ShowMainUIDelegateEvent += () => received.Add("ShowMainUI");
            Assert.Equal(new[] { "ShowMainUI" }, Serve("ShowMainUI\n", received, 1));
        }

        [Fact]
        public void SecondStartFailsAndStopRemovesThePipe()
        {
            string strPipe = StartServer();
            // A second start while one runs must return false and leave the file in place.
            Assert.False(RPCServerMgr.StartRPCServer());
            Assert.True(File.Exists(strPipe));
            RPCServerMgr.StopRPCServer();
            Assert.False(File.Exists(strPipe));
        }

        [Fact]
        public unsafe void IsOpenTellsWhetherTheHelpWindowIsThere()
        {
            // Clearing the handle makes the false case independent of earlier tests; the form's
            // handle stays valid until the using block disposes the form.
            Help.s_hHelpWnd = null;
            Assert.False(Help.IsOpen());
            using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
            {
                Help.s_hHelpWnd = (HWND__*)form.Handle;
                Assert.True(Help.IsOpen());
            }
        }
    }
}
