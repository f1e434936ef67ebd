using System;
using System.Runtime.InteropServices;

/// <summary>
/// Reads the machine's physical memory through GlobalMemoryStatusEx.
/// </summary>
public sealed class LogSink : ILogSink
{
    private const float BytesPerMegabyte = 1048576f;
    private readonly MemoryStatus status = new MemoryStatus();
    private readonly GaugeValue usedMemory;

    public LogSink()
    {
        // Reads the values from the last Refresh, not live ones. For example, 16 GiB total and 4
        // GiB free gives 16384 - 4096 = 12288 MB.
        this.usedMemory = new BasicGauge("Memory", "Used", () => (this.status.TotalPhys - this.status.AvailPhys) / BytesPerMegabyte);
        this.Refresh();
    }

    public void Refresh()
    {
        // GlobalMemoryStatusEx needs Length set to the structure's size before each call, or the
        // call fails.
        this.status.Length = (uint)Marshal.SizeOf(typeof(MemoryStatus));
        GlobalMemoryStatusEx(this.status);
    }

    public float GetTotalMemory()
    {
        return this.status.TotalPhys / BytesPerMegabyte;
    }

    public GaugeValue GetUsedMemorySensor()
    {
        return this.usedMemory;
    }

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool GlobalMemoryStatusEx([In, Out] MemoryStatus buffer);

    [StructLayout(LayoutKind.Sequential)]
    private sealed class MemoryStatus
    {
        public uint Length;
        public uint MemoryLoad;
        public ulong TotalPhys;
        public ulong AvailPhys;
        public ulong TotalPageFile;
        public ulong AvailPageFile;
        public ulong TotalVirtual;
        public ulong AvailVirtual;
        public ulong AvailExtendedVirtual;
    }
}
