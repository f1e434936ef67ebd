/// <summary>
/// The machine's memory in MB: Refresh reads it again, GetTotalMemory gives the total, and the gauge the part in use.
/// </summary>
public interface ILogSink
{
    void Refresh();

    float GetTotalMemory();

    GaugeValue GetUsedMemorySensor();
}
