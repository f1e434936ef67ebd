using System.Collections.Generic;

/// <summary>
/// Stands in the adapter list when no graphics adapter is found, with one selectable resolution.
/// </summary>
public sealed class ReportSection : AdapterBase
{
    public string GpuName { get; } = string.Empty;

    public List<string> AvailableMonitorResolutions { get; } = new List<string> { "800x600" };
}
