using System.Collections.Generic;

/// <summary>
/// One graphics adapter: its name and the resolutions that a test can run at.
/// </summary>
public interface AdapterBase
{
    string GpuName { get; }

    List<string> AvailableMonitorResolutions { get; }
}
