/*
 * Exposes the processor name and its temperature, voltage and power chart trackers to a WPF view,
 * and relays change notifications from two sources. Tracker changes from ISensorTrackersViewModel
 * are re-raised under all three tracker property names. Any change on SystemInfoModel marshals
 * UpdateName onto the UI dispatcher, which reads the processor name and raises Name. Both
 * subscriptions are made in the constructor, and nothing in this class removes them.
 */
using System;

public sealed class CpuInfoViewModel : ICpuGraphViewModel, System.ComponentModel.INotifyPropertyChanged
{
    private readonly SystemInfoModel systemInfo;
    private readonly ISensorTrackersViewModel sensorTrackers;
    /// <summary>
    /// Backing field for Name, filled by UpdateName with the processor name; it stays null until
    /// the first system info change arrives.
    /// </summary>
    private string position;
    /// <summary>
    /// Backing field for ChartUpdaterState; its setter raises a notification on every assignment,
    /// even when the value is unchanged.
    /// </summary>
    private LiveCharts.UpdaterState chartUpdaterState;
    private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
        // Lock-free subscribe: reads the current delegate, builds the combined one and publishes
        // it with CompareExchange. If another thread swapped the field in between, the exchange
        // returns a different delegate and the loop retries with that one.
        add
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler2;
            do
            {
                propertyChangedEventHandler2 = propertyChangedEventHandler;
                System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
                propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
            }
            while ((object)propertyChangedEventHandler != (object)propertyChangedEventHandler2);
        }
        // Same compare-and-swap loop as add, built on Delegate.Remove; removing a handler that was
        // never added leaves the list as it was.
        remove
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler2;
            do
            {
                propertyChangedEventHandler2 = propertyChangedEventHandler;
                System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
                propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
            }
            while ((object)propertyChangedEventHandler != (object)propertyChangedEventHandler2);
        }
    }

    public CpuInfoViewModel(SystemInfoModel systemInfo, ISensorTrackersViewModel sensorTrackers)
    {
        this.systemInfo = systemInfo;
        this.sensorTrackers = sensorTrackers;
        // Any property change on the system info, whatever its name, triggers a name refresh.
        this.systemInfo.PropertyChanged += this.OnSystemInfoPropertyChanged;
        this.sensorTrackers.PropertyChanged += this.OnTrackersPropertyChanged;
    }

    public LiveCharts.UpdaterState ChartUpdaterState
    {
        get => this.chartUpdaterState;
        set
        {
            this.chartUpdaterState = value;
            this.RaisePropertyChanged("ChartUpdaterState");
        }
    }

    public SensorChartViewModel CpuTemperatureTracker => this.sensorTrackers.CpuTemperatureTracker;

    public SensorChartViewModel CpuVoltageTracker => this.sensorTrackers.CpuVoltageTracker;

    public SensorChartViewModel CpuPowerTracker => this.sensorTrackers.CpuPowerTracker;

    public string Name
    {
        get => this.position;
        private set
        {
            this.position = value;
            this.RaisePropertyChanged(nameof(Name));
        }
    }

    private void OnTrackersPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // All three are raised because the source's property name is not inspected.
        this.RaisePropertyChanged("CpuPowerTracker");
        this.RaisePropertyChanged("CpuVoltageTracker");
        this.RaisePropertyChanged("CpuTemperatureTracker");
    }

    private void OnSystemInfoPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        System.Windows.Application current = System.Windows.Application.Current;
        // Invoke runs UpdateName synchronously on the UI thread, so the Name notification reaches
        // bindings on the thread that owns them. When there is no current Application, the refresh
        // is skipped.
        current?.Dispatcher.Invoke(new Action(this.UpdateName));
    }

    protected void RaisePropertyChanged(string name)
    {
        // The handler is copied to a local first, so an unsubscribe on another thread between the
        // null check and the call cannot leave a null delegate to invoke.
        System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
        if (propertyChangedEventHandler == null)
        {
            return;
        }
        propertyChangedEventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }

    private void UpdateName()
    {
        // Goes through the private setter so that the Name notification is raised.
        this.Name = this.systemInfo.CpuSysInfo.ProcessorName;
    }
}
