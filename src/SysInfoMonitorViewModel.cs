/*
 * Drives a three-page system-monitor view: component charts (CPU, GPU, frequency), sensor graphs
 * (temperature, voltage, power, fan) and a sensor table. Pages are switched through the static
 * Transitioner commands of MaterialDesignThemes. Each of the six relay commands runs only the
 * chart group of the page being entered (entering the table pauses both groups), then moves the
 * transitioner. Each command also sets isTransitioning, which blocks further moves until a 500 ms
 * delay continuation clears it. The selected page index is restored from and written back to
 * SettingsStore2. Localizer and sensor-tracker changes are relayed as PropertyChanged
 * notifications.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using LiveCharts;
using MaterialDesignThemes.Wpf.Transitions;

public sealed class SysInfoMonitorViewModel : ISysInfoViewModel, INotifyPropertyChanged
{
    private ICpuGraphViewModel cpuGraphViewModel;
    private IGpuGraphViewModel gpuGraphViewModel;
    private IFrequencyGraphViewModel frequencyGraphViewModel;
    private ITemperatureGraphViewModel temperatureGraphViewModel;
    private IVoltageGraphViewModel voltageGraphViewModel;
    private IPowerGraphViewModel powerGraphViewModel;
    private IFanGraphViewModel fanGraphViewModel;
    private ISensorTableViewModel sensorTableViewModel;
    private readonly SettingsStore2 settings;
    private readonly ILocalizer localizer;
    private readonly ISensorTrackersViewModel sensorTrackers;
    /// <summary>
    /// Length of the lock after each move; for example, a second click 200 ms after the first falls
    /// inside the 500 ms window and is ignored.
    /// </summary>
    private readonly TimeSpan transitionDelay = TimeSpan.FromMilliseconds(500.0);
    /// <summary>
    /// Set at the start of every move and cleared only by that move's delayed continuation, so at
    /// most one move starts per window.
    /// </summary>
    private bool isTransitioning;
    /// <summary>
    /// The move commands never change this; it is set by the constructor and by the public setter,
    /// which also stores it.
    /// </summary>
    private int selectedMonitoringIndex;
    private ICommand moveFromComponentsToTableCommand;
    private ICommand moveFromComponentsToGraphsCommand;
    private ICommand moveFromGraphsToComponentsCommand;
    private ICommand moveFromGraphsToTableCommand;
    private ICommand moveFromTableToGraphsCommand;
    private ICommand moveFromTableToComponentsCommand;

    public SysInfoMonitorViewModel(ICpuGraphViewModel cpuGraph, IGpuGraphViewModel gpuGraph, IFrequencyGraphViewModel frequencyGraph, ITemperatureGraphViewModel temperatureGraph, IVoltageGraphViewModel voltageGraph, IPowerGraphViewModel powerGraph, IFanGraphViewModel fanGraph, ISensorTableViewModel sensorTable, ISensorTrackersViewModel trackers, SettingsStore2 settingsStore, ILocalizer stringLocalizer)
    {
        CpuGraphSysInfoUserControlViewModel = cpuGraph;
        GpuGraphSysInfoUserControlViewModel = gpuGraph;
        FrequencyGraphSysInfoUserControlViewModel = frequencyGraph;
        TemperatureGraphSysInfoUserControlViewModel = temperatureGraph;
        VoltageGraphSysInfoUserControlViewModel = voltageGraph;
        PowerGraphSysInfoUserControlViewModel = powerGraph;
        FanGraphSysInfoUserControlViewModel = fanGraph;
        TableViewSysInfoUserControlViewModel = sensorTable;
        sensorTrackers = trackers;
        settings = settingsStore;
        localizer = stringLocalizer;
        MoveFromComponentsToTableCommand = new RelayCommand(MoveFromComponentsToTable);
        MoveFromComponentsToGraphsCommand = new RelayCommand(MoveFromComponentsToGraphs);
        MoveFromGraphsToComponentsCommand = new RelayCommand(MoveFromGraphsToComponents);
        MoveFromGraphsToTableCommand = new RelayCommand(MoveFromGraphsToTable);
        MoveFromTableToGraphsCommand = new RelayCommand(MoveFromTableToGraphs);
        MoveFromTableToComponentsCommand = new RelayCommand(MoveFromTableToComponents);
        sensorTrackers.PropertyChanged += OnSensorTrackersPropertyChanged;
        localizer.PropertyChanged += OnLocalizerPropertyChanged;
        // Unboxing requires a stored boxed int; any other type throws InvalidCastException out of
        // the constructor. Going through the property also writes the same value back to settings.
        SelectedMonitoringIndex = (int)settings[StringTable.baa(1344277032)];
    }

    public ICpuGraphViewModel CpuGraphSysInfoUserControlViewModel
    {
        get
        {
            return cpuGraphViewModel;
        }
        private set
        {
            cpuGraphViewModel = value;
        }
    }

    public IGpuGraphViewModel GpuGraphSysInfoUserControlViewModel
    {
        get
        {
            return gpuGraphViewModel;
        }
        private set
        {
            gpuGraphViewModel = value;
        }
    }

    public IFrequencyGraphViewModel FrequencyGraphSysInfoUserControlViewModel
    {
        get
        {
            return frequencyGraphViewModel;
        }
        private set
        {
            frequencyGraphViewModel = value;
        }
    }

    public ITemperatureGraphViewModel TemperatureGraphSysInfoUserControlViewModel
    {
        get
        {
            return temperatureGraphViewModel;
        }
        private set
        {
            temperatureGraphViewModel = value;
        }
    }

    public IVoltageGraphViewModel VoltageGraphSysInfoUserControlViewModel
    {
        get
        {
            return voltageGraphViewModel;
        }
        private set
        {
            voltageGraphViewModel = value;
        }
    }

    public IPowerGraphViewModel PowerGraphSysInfoUserControlViewModel
    {
        get
        {
            return powerGraphViewModel;
        }
        private set
        {
            powerGraphViewModel = value;
        }
    }

    public IFanGraphViewModel FanGraphSysInfoUserControlViewModel
    {
        get
        {
            return fanGraphViewModel;
        }
        private set
        {
            fanGraphViewModel = value;
        }
    }

    public ISensorTableViewModel TableViewSysInfoUserControlViewModel
    {
        get
        {
            return sensorTableViewModel;
        }
        private set
        {
            sensorTableViewModel = value;
        }
    }

    public string ComponentLabel
    {
        get
        {
            // Read from the localizer on every access, so the empty-name notification sent on a
            // language change updates these labels.
            return localizer[StringTable.baa(1344302116)];
        }
    }

    public string GraphsLabel
    {
        get
        {
            return localizer[StringTable.baa(1344302092)];
        }
    }

    public string TableLabel
    {
        get
        {
            return localizer[StringTable.baa(1344302096)];
        }
    }

    public int SelectedMonitoringIndex
    {
        get
        {
            return selectedMonitoringIndex;
        }
        set
        {
            selectedMonitoringIndex = value;
            // The StringTable name used as the settings key is also the notification name.
            settings[StringTable.baa(1344277032)] = value;
            RaisePropertyChanged(StringTable.baa(1344277032));
        }
    }

    /// <summary>
    /// Visible when either the power or the fan graph is Visible. Hidden counts as not visible, so
    /// Hidden power with Collapsed fan yields Collapsed.
    /// </summary>
    public Visibility IsPowerGraphOrFanGraphVisible
    {
        get
        {
            if (PowerGraphSysInfoUserControlViewModel.IsVisible == Visibility.Visible || FanGraphSysInfoUserControlViewModel.IsVisible == Visibility.Visible)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
    }

    public ICommand MoveFromComponentsToTableCommand
    {
        get
        {
            return moveFromComponentsToTableCommand;
        }
        private set
        {
            moveFromComponentsToTableCommand = value;
        }
    }

    public ICommand MoveFromComponentsToGraphsCommand
    {
        get
        {
            return moveFromComponentsToGraphsCommand;
        }
        private set
        {
            moveFromComponentsToGraphsCommand = value;
        }
    }

    public ICommand MoveFromGraphsToComponentsCommand
    {
        get
        {
            return moveFromGraphsToComponentsCommand;
        }
        private set
        {
            moveFromGraphsToComponentsCommand = value;
        }
    }

    public ICommand MoveFromGraphsToTableCommand
    {
        get
        {
            return moveFromGraphsToTableCommand;
        }
        private set
        {
            moveFromGraphsToTableCommand = value;
        }
    }

    public ICommand MoveFromTableToGraphsCommand
    {
        get
        {
            return moveFromTableToGraphsCommand;
        }
        private set
        {
            moveFromTableToGraphsCommand = value;
        }
    }

    public ICommand MoveFromTableToComponentsCommand
    {
        get
        {
            return moveFromTableToComponentsCommand;
        }
        private set
        {
            moveFromTableToComponentsCommand = value;
        }
    }

    /// <summary>
    /// The component page's group; every move sets this group and the graph group explicitly, so
    /// neither keeps a state left over from an earlier page.
    /// </summary>
    private void SetComponentChartsState(UpdaterState state)
    {
        CpuGraphSysInfoUserControlViewModel.ChartUpdaterState = state;
        GpuGraphSysInfoUserControlViewModel.ChartUpdaterState = state;
        FrequencyGraphSysInfoUserControlViewModel.ChartUpdaterState = state;
    }

    /// <summary>
    /// The graph page's group; only moves into the graphs page set it to Running.
    /// </summary>
    private void SetGraphChartsState(UpdaterState state)
    {
        TemperatureGraphSysInfoUserControlViewModel.ChartUpdaterState = state;
        VoltageGraphSysInfoUserControlViewModel.ChartUpdaterState = state;
        PowerGraphSysInfoUserControlViewModel.ChartUpdaterState = state;
        FanGraphSysInfoUserControlViewModel.ChartUpdaterState = state;
    }

    private void OnSensorTrackersPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The two negations cancel: the test is true when PropertyName equals either of two
        // StringTable keys, and one notification with a third StringTable name is then raised.
        if (!(e.PropertyName != StringTable.baa(1344300143)) || !(e.PropertyName != StringTable.baa(1344300110)))
        {
            RaisePropertyChanged(StringTable.baa(1344302309));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Entering the table pauses both chart groups; MoveLastCommand jumps straight to the last
    /// slide.
    /// </summary>
    private void MoveFromComponentsToTable(object parameter)
    {
        if (!isTransitioning)
        {
            isTransitioning = true;
            SetComponentChartsState(UpdaterState.Paused);
            SetGraphChartsState(UpdaterState.Paused);
            // With a null target, WPF routes the command from the element holding keyboard focus,
            // so it reaches a Transitioner only along that element's route.
            Transitioner.MoveLastCommand.Execute(null, null);
            // Nothing awaits this continuation; it only clears isTransitioning once the delay
            // completes, and its bool result is discarded.
            Task.Delay(transitionDelay).ContinueWith<bool>(EndMoveFromComponentsToTable);
        }
    }

    /// <summary>
    /// Returns the assigned value, false, to fit ContinueWith&lt;bool&gt;; the five other End
    /// methods work the same way.
    /// </summary>
    private bool EndMoveFromComponentsToTable(Task task)
    {
        return isTransitioning = false;
    }

    /// <summary>
    /// MoveNextCommand from the first slide lands on the graphs page, and only the graph charts are
    /// set running.
    /// </summary>
    private void MoveFromComponentsToGraphs(object parameter)
    {
        if (!isTransitioning)
        {
            isTransitioning = true;
            SetComponentChartsState(UpdaterState.Paused);
            SetGraphChartsState(UpdaterState.Running);
            Transitioner.MoveNextCommand.Execute(null, null);
            Task.Delay(transitionDelay).ContinueWith<bool>(EndMoveFromComponentsToGraphs);
        }
    }

    private bool EndMoveFromComponentsToGraphs(Task task)
    {
        return isTransitioning = false;
    }

    private void MoveFromGraphsToComponents(object parameter)
    {
        if (!isTransitioning)
        {
            isTransitioning = true;
            SetComponentChartsState(UpdaterState.Running);
            SetGraphChartsState(UpdaterState.Paused);
            Transitioner.MovePreviousCommand.Execute(null, null);
            // The four graph charts are refreshed just after being paused; both ways out of the
            // graphs page do this.
            TemperatureGraphSysInfoUserControlViewModel.RefreshTemperatureGraph();
            VoltageGraphSysInfoUserControlViewModel.RefreshVoltageGraph();
            FanGraphSysInfoUserControlViewModel.RefreshFanGraph();
            PowerGraphSysInfoUserControlViewModel.RefreshPowerGraph();
            Task.Delay(transitionDelay).ContinueWith<bool>(EndMoveFromGraphsToComponents);
        }
    }

    private bool EndMoveFromGraphsToComponents(Task task)
    {
        return isTransitioning = false;
    }

    /// <summary>
    /// Pauses the same groups as the component-to-table move, but uses MoveNextCommand because the
    /// table is the slide after the graphs.
    /// </summary>
    private void MoveFromGraphsToTable(object parameter)
    {
        if (!isTransitioning)
        {
            isTransitioning = true;
            SetComponentChartsState(UpdaterState.Paused);
            SetGraphChartsState(UpdaterState.Paused);
            Transitioner.MoveNextCommand.Execute(null, null);
            TemperatureGraphSysInfoUserControlViewModel.RefreshTemperatureGraph();
            VoltageGraphSysInfoUserControlViewModel.RefreshVoltageGraph();
            FanGraphSysInfoUserControlViewModel.RefreshFanGraph();
            PowerGraphSysInfoUserControlViewModel.RefreshPowerGraph();
            Task.Delay(transitionDelay).ContinueWith<bool>(EndMoveFromGraphsToTable);
        }
    }

    private bool EndMoveFromGraphsToTable(Task task)
    {
        return isTransitioning = false;
    }

    private void MoveFromTableToGraphs(object parameter)
    {
        if (!isTransitioning)
        {
            isTransitioning = true;
            // sensorTrackers applies its alert settings before any chart state changes; both moves
            // out of the table begin this way.
            sensorTrackers.ApplyAlertSettings();
            SetComponentChartsState(UpdaterState.Paused);
            SetGraphChartsState(UpdaterState.Running);
            // MovePreviousCommand steps back one slide, from the table to the graphs page.
            Transitioner.MovePreviousCommand.Execute(null, null);
            Task.Delay(transitionDelay).ContinueWith<bool>(EndMoveFromTableToGraphs);
        }
    }

    private bool EndMoveFromTableToGraphs(Task task)
    {
        return isTransitioning = false;
    }

    private void MoveFromTableToComponents(object parameter)
    {
        if (!isTransitioning)
        {
            isTransitioning = true;
            sensorTrackers.ApplyAlertSettings();
            SetComponentChartsState(UpdaterState.Running);
            SetGraphChartsState(UpdaterState.Paused);
            // MoveFirstCommand jumps straight to the first slide, skipping the graphs page.
            Transitioner.MoveFirstCommand.Execute(null, null);
            Task.Delay(transitionDelay).ContinueWith<bool>(EndMoveFromTableToComponents);
        }
    }

    private bool EndMoveFromTableToComponents(Task task)
    {
        return isTransitioning = false;
    }

    /// <summary>
    /// An empty name signals that every property may have changed, so all localized labels are
    /// re-read.
    /// </summary>
    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(string.Empty);
    }
}
