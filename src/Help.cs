/*
 * Keeps the help window handle and reports whether it still names a live window.
 */
using System.Runtime.InteropServices;

namespace ISBNetworkHealthUtility
{
    public class Help
    {
        public unsafe static HWND__* s_hHelpWnd;
        public static int IMSS_HELP_TOC = 1;
        public static int IMSS_HELP_INDEX = 2;
        public static int IMSS_HELP_SEARCH = 3;
        public static int IMSS_HELP_CONTEXT = 15;


        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool IsOpen()
        {
            // A null or destroyed handle makes IsWindow return zero, so IsOpen is false.
            return 0 != NativeMethods.IsWindow(s_hHelpWnd);
        }
    }
}
