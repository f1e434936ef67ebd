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
    bool IsFlag20Set { get; }

    /// <summary>
    /// AVX2 support.
    /// </summary>
    bool IsFlag21Set { get; }

    /// <summary>
    /// AVX-512 support.
    /// </summary>
    bool IsFlag26Set { get; }

    GaugeValue LoadGauge { get; }

    GaugeValue CounterAGauge { get; }

    GaugeValue CounterBGauge { get; }

    GaugeValue CounterCGauge { get; }

    GaugeValue FrequencyGauge { get; }
}
