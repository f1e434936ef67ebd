/*
 * Groups three CPU sensor chart trackers, for temperature, voltage and power, with a name string
 * and a settable chart updater state, and raises property change notifications.
 */
using System.ComponentModel;
using LiveCharts;

public interface ICpuGraphViewModel : INotifyPropertyChanged
{
    SensorChartViewModel CpuTemperatureTracker { get; }

    SensorChartViewModel CpuVoltageTracker { get; }

    SensorChartViewModel CpuPowerTracker { get; }

    string Name { get; }

    UpdaterState ChartUpdaterState { get; set; }
}
