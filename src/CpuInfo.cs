/// <summary>
/// Processor details and live gauges.
/// </summary>
public interface CpuInfo
{
    string ProcessorName { get; }

    int CoreCount { get; }

    int ThreadCount { get; }

    /// <summary>
    /// AVX support.
    /// </summary>
    bool HasAvx { get; }

    /// <summary>
    /// AVX2 support.
    /// </summary>
    bool HasAvx2 { get; }

    /// <summary>
    /// AVX-512 support.
    /// </summary>
    bool HasAvx512 { get; }

    GaugeValue LoadGauge { get; }

    GaugeValue TemperatureGauge { get; }

    GaugeValue VoltageGauge { get; }

    GaugeValue PowerGauge { get; }

    GaugeValue FrequencyGauge { get; }
}
