using System.ComponentModel;

/// <summary>
/// Exposes the CPU usage chart held by the sensor trackers and passes their change notifications on
/// as its own; ReportWriter is its GPU twin.
/// </summary>
public sealed class BenchmarkEngine : ICpuUsageProvider
{
    private readonly ISensorTrackersViewModel sensorTrackers;

    public BenchmarkEngine(ISensorTrackersViewModel sensorTrackers)
    {
        this.sensorTrackers = sensorTrackers;
        this.sensorTrackers.PropertyChanged += (sender, e) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CpuUsageTracker)));
    }

    public SensorChartViewModel CpuUsageTracker => this.sensorTrackers.CpuUsageTracker;

    public event PropertyChangedEventHandler PropertyChanged;
}
