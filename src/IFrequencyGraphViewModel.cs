/*
 * Pairs CPU and GPU frequency chart trackers with a clock label and a settable chart updater
 * state.
 */
using System.ComponentModel;
using LiveCharts;

public interface IFrequencyGraphViewModel : INotifyPropertyChanged
{
    string ClockLabel { get; }

    SensorChartViewModel CpuFrequencyTracker { get; }

    SensorChartViewModel GpuFrequencyTracker { get; }

    UpdaterState ChartUpdaterState { get; set; }
}
