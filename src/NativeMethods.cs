using System;
using System.Runtime.InteropServices;

/// <summary>
/// Win32 query of the machine's domain join and the release of its buffer.
/// </summary>
internal static class NativeMethods
{
    /// <summary>
    /// Join status of the machine; Admin is a machine joined to a domain.
    /// </summary>
    public enum NativeResultCode
    {
        Unknown,
        Unjoined,
        Workgroup,
        Admin
    }

    [DllImport("netapi32.dll", EntryPoint = "NetGetJoinInformation", CharSet = CharSet.Unicode)]
    public static extern int NetGetJoinInformation(string server, out IntPtr name, out NativeResultCode status);

    [DllImport("netapi32.dll", EntryPoint = "NetApiBufferFree")]
    public static extern int NetApiBufferFree(IntPtr buffer);
}
