using System.Collections.Generic;

/// <summary>
/// The graphics adapters, never empty.
/// </summary>
public interface DxAdapterInfo
{
    List<AdapterBase> GetDevices();
}
