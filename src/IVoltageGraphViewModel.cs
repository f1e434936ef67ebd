/*
 * Exposes a voltage label, a tracker chart collection, a WPF visibility and a settable chart
 * updater state, plus a RefreshVoltageGraph call.
 */
using System.ComponentModel;
using System.Windows;
using LiveCharts;

public interface IVoltageGraphViewModel : INotifyPropertyChanged
{
    string VoltageLabel { get; }

    TrackerChartViewModel SensorCollection { get; }

    Visibility IsVisible { get; }

    UpdaterState ChartUpdaterState { get; set; }

    void RefreshVoltageGraph();
}
