/*
 * Exposes a fan label, a tracker chart collection, a WPF visibility and a settable chart updater
 * state, plus a RefreshFanGraph call.
 */
using System.ComponentModel;
using System.Windows;
using LiveCharts;

public interface IFanGraphViewModel : INotifyPropertyChanged
{
    string FanLabel { get; }

    TrackerChartViewModel SensorCollection { get; }

    Visibility IsVisible { get; }

    UpdaterState ChartUpdaterState { get; set; }

    void RefreshFanGraph();
}
