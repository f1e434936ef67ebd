/// <summary>
/// The machine's memory in MB: qe reads it again, qa gives the total, and the gauge the part in use.
/// </summary>
public interface ILogSink
{
    void qe();

    float qa();

    GaugeValue GetUsedMemorySensor();
}
