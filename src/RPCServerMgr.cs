/*
 * Public wrapper over the native RPC server start and stop calls, and start passes back the native
 * success flag.
 */
using System.Runtime.InteropServices;

namespace ISBNetworkHealthUtility
{
    public class RPCServerMgr
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool StartRPCServer()
        {
            return NativeMethods.StartRPCServer();
        }

        public static void StopRPCServer()
        {
            NativeMethods.StopRPCServer();
        }
    }
}
