/*
 * Exposes a power label, a tracker chart collection, a WPF visibility and a settable chart updater
 * state, plus a RefreshPowerGraph call.
 */
using System.ComponentModel;
using System.Windows;
using LiveCharts;

public interface IPowerGraphViewModel : INotifyPropertyChanged
{
    string PowerLabel { get; }

    TrackerChartViewModel SensorCollection { get; }

    Visibility IsVisible { get; }

    UpdaterState ChartUpdaterState { get; set; }

    void RefreshPowerGraph();
}
