/*
 * Groups three GPU sensor chart trackers, for temperature, voltage and power, with a name string
 * and a settable chart updater state, and raises property change notifications.
 */
using System.ComponentModel;
using LiveCharts;

public interface IGpuGraphViewModel : INotifyPropertyChanged
{
    SensorChartViewModel GpuTemperatureTracker { get; }

    SensorChartViewModel GpuVoltageTracker { get; }

    SensorChartViewModel GpuPowerTracker { get; }

    string Name { get; }

    UpdaterState ChartUpdaterState { get; set; }
}
