/*
 * Exposes a temperature label, a tracker chart collection, a WPF visibility and a settable chart
 * updater state, plus a RefreshTemperatureGraph call.
 */
using System.ComponentModel;
using System.Windows;
using LiveCharts;

public interface ITemperatureGraphViewModel : INotifyPropertyChanged
{
    string TemperatureLabel { get; }

    TrackerChartViewModel SensorCollection { get; }

    Visibility IsVisible { get; }

    UpdaterState ChartUpdaterState { get; set; }

    void RefreshTemperatureGraph();
}
