/*
 * Aggregates monitoring view models: graphs for CPU, GPU, frequency, temperature, voltage, power
 * and fans, and a sensor table. It also carries labels for the components, graphs and table views,
 * a settable selected index and navigation commands between those three views.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

public interface ISysInfoViewModel : INotifyPropertyChanged
{
    ICpuGraphViewModel CpuGraphSysInfoUserControlViewModel { get; }

    IGpuGraphViewModel GpuGraphSysInfoUserControlViewModel { get; }

    IFrequencyGraphViewModel FrequencyGraphSysInfoUserControlViewModel { get; }

    ITemperatureGraphViewModel TemperatureGraphSysInfoUserControlViewModel { get; }

    IVoltageGraphViewModel VoltageGraphSysInfoUserControlViewModel { get; }

    IPowerGraphViewModel PowerGraphSysInfoUserControlViewModel { get; }

    IFanGraphViewModel FanGraphSysInfoUserControlViewModel { get; }

    ISensorTableViewModel TableViewSysInfoUserControlViewModel { get; }

    string ComponentLabel { get; }

    string GraphsLabel { get; }

    string TableLabel { get; }

    /// <summary>
    /// A plain settable int, so nothing in the type limits it to the three views.
    /// </summary>
    int SelectedMonitoringIndex { get; set; }

    Visibility IsPowerGraphOrFanGraphVisible { get; }

    /// <summary>
    /// The six move commands cover each ordered pair of the three views: 3 sources times 2 targets
    /// gives 6.
    /// </summary>
    ICommand MoveFromComponentsToTableCommand { get; }

    ICommand MoveFromComponentsToGraphsCommand { get; }

    ICommand MoveFromGraphsToComponentsCommand { get; }

    ICommand MoveFromGraphsToTableCommand { get; }

    ICommand MoveFromTableToGraphsCommand { get; }

    ICommand MoveFromTableToComponentsCommand { get; }
}
