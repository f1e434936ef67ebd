/*
 * Wraps the Win32 NetGetJoinInformation call to report the local machine's join status and joined
 * name; both methods free the returned buffer.
 */
using System;

public static class SystemQueryHelper
{
    public static bool QueryPresence()
    {
        NativeMethods.NativeResultCode joinStatus = default(NativeMethods.NativeResultCode);
        IntPtr nameBuffer = IntPtr.Zero;
        // A null server name queries the local computer.
        int result = NativeMethods.NetGetJoinInformation(null, out nameBuffer, out joinStatus);
        if (nameBuffer != IntPtr.Zero)
        {
            // Freed before the result is checked, so the buffer is released even when the call
            // fails.
            NativeMethods.NetApiBufferFree(nameBuffer);
        }
        if (result == 0)
        {
            // True only when the reported status equals NativeResultCode.Admin; any other
            // successful status returns false.
            return joinStatus == NativeMethods.NativeResultCode.Admin;
        }
        // A non-zero result raises an Exception wrapping a Win32Exception built from the last
        // Win32 error.
        throw new Exception(StringTable.baa(1344283572), new System.ComponentModel.Win32Exception());
    }

    public static string QueryDescription()
    {
        NativeMethods.NativeResultCode joinStatus = default(NativeMethods.NativeResultCode);
        IntPtr nameBuffer = IntPtr.Zero;
        // The result code is ignored here; when no buffer comes back, the method returns an empty
        // string.
        NativeMethods.NetGetJoinInformation(null, out nameBuffer, out joinStatus);
        if (nameBuffer != IntPtr.Zero)
        {
            string result = System.Runtime.InteropServices.Marshal.PtrToStringAuto(nameBuffer);
            NativeMethods.NetApiBufferFree(nameBuffer);
            return result;
        }
        return string.Empty;
    }
}
