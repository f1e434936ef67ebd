/*
 * Builds the list of graphics adapters reported by a DXGI factory, each wrapped in a
 * GpuAdapterInfo. GetDevices returns that same list instance, which holds at least one entry once
 * construction ends.
 */
using System.Collections.Generic;
using SharpDX.DXGI;

public sealed class GpuDeviceEnumerator : DxAdapterInfo
{
    private List<AdapterBase> _devices;

    [MethodTrace]
    public GpuDeviceEnumerator()
    {
        try
        {
            _devices = new List<AdapterBase>();
            using var factory = new Factory1();
            for (var i = 0; i < factory.Adapters.Length; i++)
            {
                var adapter = factory.Adapters[i];
                var adapterRevision = new GpuAdapterInfo(adapter);
                // Adapters whose name starts with "Microsoft" are left out of the list.
                if (!adapterRevision.GpuName.StartsWith("Microsoft"))
                    GetDevices().Add(adapterRevision);
            }

            if (GetDevices().Count == 0)
                GetDevices().Add(new ReportSection());
        }
        catch
        {
            // Any failure, even midway through enumeration, discards what was collected and leaves
            // only the ReportSection placeholder, the same shape as when no adapter qualified.
            GetDevices().Clear();
            GetDevices().Add(new ReportSection());
        }
    }
    
    public List<AdapterBase> GetDevices()
    {
        return _devices;
    }
}
