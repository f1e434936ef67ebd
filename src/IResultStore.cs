using System.ComponentModel;

/// <summary>
/// The memory usage card: its chart, the chart's maximum and its label.
/// </summary>
public interface IResultStore : INotifyPropertyChanged
{
    SensorChartViewModel MemoryUsageTracker { get; }

    float MaxY { get; }

    string MemoryLabel { get; }
}
