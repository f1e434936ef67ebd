using System;

public static class SystemQueryHelper
{
    public static bool QueryPresence()
    {
        NativeMethods.NativeResultCode privilege = default(NativeMethods.NativeResultCode);
        global::System.IntPtr value = global::System.IntPtr.Zero;
        // The returned handle must be released whether or not the call succeeded.
        int num = NativeMethods.pw(null, out value, out privilege);
        if (value != IntPtr.Zero)
        {
            NativeMethods.pw(value);
        }
        // Zero means success; any other result throws with the last Win32 error attached.
        if (num == 0)
        {
            return privilege == NativeMethods.NativeResultCode.Admin;
        }
        throw new Exception(StringTable.baa(1344283572), new global::System.ComponentModel.Win32Exception());
    }

    /// <summary>
    /// Returns an empty string when no handle comes back; the status code is not checked here.
    /// </summary>
    public static string QueryDescription()
    {
        NativeMethods.NativeResultCode privilege = default(NativeMethods.NativeResultCode);
        global::System.IntPtr memoryInformation = global::System.IntPtr.Zero;
        NativeMethods.pw(null, out memoryInformation, out privilege);
        if (memoryInformation != global::System.IntPtr.Zero)
        {
            // The text is copied out before the handle is released, because it is no longer valid
            // afterwards.
            string result = System.Runtime.InteropServices.Marshal.PtrToStringAuto(memoryInformation);
            NativeMethods.pw(memoryInformation);
            return result;
        }
        return string.Empty;
    }
}
