/// <summary>
/// Graphics card name and live gauges.
/// </summary>
public interface GpuInfo
{
    string Name { get; }

    GaugeValue LoadGauge { get; }

    GaugeValue SecondaryLoadGauge { get; }

    GaugeValue PowerGauge { get; }

    GaugeValue MemoryUsageGauge { get; }

    GaugeValue TemperatureGauge { get; }
}
