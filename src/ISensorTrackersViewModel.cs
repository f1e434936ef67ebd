/*
 * Gathers the single sensor chart trackers for CPU, GPU and memory, grouped tracker collections
 * per sensor kind, value-to-text formatters and temperature alert settings, with change
 * notification.
 */
using System.ComponentModel;

public interface ISensorTrackersViewModel : INotifyPropertyChanged
{
    SensorChartViewModel CpuUsageTracker { get; }

    SensorChartViewModel CpuTemperatureTracker { get; }

    SensorChartViewModel CpuVoltageTracker { get; }

    SensorChartViewModel CpuPowerTracker { get; }

    SensorChartViewModel CpuFrequencyTracker { get; }

    SensorChartViewModel GpuUsageTracker { get; }

    SensorChartViewModel GpuTemperatureTracker { get; }

    SensorChartViewModel GpuVoltageTracker { get; }

    SensorChartViewModel GpuPowerTracker { get; }

    SensorChartViewModel GpuFrequencyTracker { get; }

    SensorChartViewModel MemoryUsedTracker { get; }

    /// <summary>
    /// The grouped collections here, and FrequencySensorTrackerCollection further down, are
    /// TrackerChartViewModel, while the single trackers above are SensorChartViewModel.
    /// </summary>
    TrackerChartViewModel TemperatureSensorTrackerCollection { get; }

    TrackerChartViewModel VoltageSensorTrackerCollection { get; }

    TrackerChartViewModel FanSensorTrackerCollection { get; }

    TrackerChartViewModel PowerSensorTrackerCollection { get; }

    /// <summary>
    /// Each formatter maps a double value to a display string; seven are exposed, one per quantity:
    /// temperature, voltage, power, fan, usage, memory usage and frequency.
    /// </summary>
    System.Func<double, string> TemperatureFormatter { get; }

    System.Func<double, string> VoltageFormatter { get; }

    System.Func<double, string> PowerFormatter { get; }

    System.Func<double, string> FanFormatter { get; }

    System.Func<double, string> UsageFormatter { get; }

    System.Func<double, string> MemoryUsageFormatter { get; }

    System.Func<double, string> FrequencyFormatter { get; }

    TrackerChartViewModel FrequencySensorTrackerCollection { get; }

    /// <summary>
    /// A double here but an int in ISettingsViewModel, so moving a value between the two needs a
    /// conversion, for example 85.6 must become either 85 or 86.
    /// </summary>
    double TemperatureAlertValue { get; set; }

    bool IsTemperatureAlertValueEnabled { get; set; }

    /// <summary>
    /// ApplyAlertSettings is the only method; the alert value and its enabled flag are plain
    /// settable properties beside it.
    /// </summary>
    void ApplyAlertSettings();
}
