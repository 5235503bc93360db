/*
 * Declares the native imports: RPC server start and stop in a native library, a window check, a
 * module path lookup and the HTML Help entry point. Two internal callbacks pass work into managed
 * handlers. Event text goes to the balloon notification dispatcher, and a show request raises the
 * main-UI event.
 */
using System.Runtime.InteropServices;

namespace ISBNetworkHealthUtility
{
    /// <summary>
    /// Opaque handle types: only pointers to them cross the boundary, and the field is never read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct HWND__
    {
        public int unused;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct HINSTANCE__
    {
        public int unused;
    }

    internal static class NativeMethods
    {
        [DllImport("RPCServerInterface.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool StartRPCServer();

        [DllImport("RPCServerInterface.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern void StopRPCServer();

        [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern unsafe int IsWindow(HWND__* hWnd);

        [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern unsafe uint GetModuleFileNameW(HINSTANCE__* hModule, char* lpFilename, uint nSize);

        [DllImport("hhctrl.ocx", CallingConvention = CallingConvention.StdCall)]
        public static extern unsafe HWND__* HtmlHelpW(HWND__* hwndCaller, char* pszFile, uint uCommand, uint dwData);

        /// <summary>
        /// Both null-terminated native strings are copied into managed strings before dispatch, and
        /// a null pointer yields an empty string.
        /// </summary>
        internal static unsafe void FireEventNotification(char* szEventType, char* szEventInfo)
        {
            ShowNotificationBalloonHandler.ShowNotification(new string(szEventType), new string(szEventInfo));
        }

        internal static void ShowMainUI()
        {
            RPCSinkerHandler.ShowMainUI();
        }
    }
}
