/*
 * Exposes a localized label, the CPU and GPU frequency chart models and a chart updater state for
 * data binding, passing the chart models straight through from the injected tracker view model.
 * Change events from the trackers and the localizer are re-raised as this object's own
 * PropertyChanged notifications, so bindings re-read the passed-through values.
 */
using System.ComponentModel;
using LiveCharts;

public sealed class ClockViewModel : IFrequencyGraphViewModel, INotifyPropertyChanged
{
    private readonly SystemInfoModel systemInfo;
    private readonly ISensorTrackersViewModel sensorTrackers;
    private readonly ILocalizer localizer;
    private UpdaterState chartUpdaterState;

    public ClockViewModel(SystemInfoModel systemInfo,
        ISensorTrackersViewModel sensorTrackers,
        ILocalizer localizer)
    {
        this.systemInfo = systemInfo;
        this.sensorTrackers = sensorTrackers;
        this.localizer = localizer;

        // These subscriptions are never removed, so the trackers and the localizer keep a
        // reference to this instance for as long as they live.
        this.sensorTrackers.PropertyChanged += OnSensorTrackersPropertyChanged;
        this.localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    /// <summary>
    /// Read through the localizer on every get, so it follows the current language once the
    /// empty-name notification makes bindings read it again.
    /// </summary>
    public string ClockLabel =>
        localizer[StringTable.Get(1344303041)];

    public SensorChartViewModel CpuFrequencyTracker =>
        sensorTrackers.CpuFrequencyTracker;

    public SensorChartViewModel GpuFrequencyTracker =>
        sensorTrackers.GpuFrequencyTracker;

    public UpdaterState ChartUpdaterState
    {
        get => chartUpdaterState;
        set
        {
            chartUpdaterState = value;
            // Raised on every set, even when the new value equals the old one.
            RaisePropertyChanged(StringTable.Get(1344280317));
        }
    }

    private void OnSensorTrackersPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Any tracker property change, whatever its name, leads to these same two notifications.
        RaisePropertyChanged(StringTable.Get(1344303061));
        RaisePropertyChanged(StringTable.Get(1344303039));
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string PropertyName)
    {
        // The handler is read once into a local, so the null check and the call use the same
        // delegate even if a subscriber leaves in between.
        var propertyChangedEventHandler = PropertyChanged;
        propertyChangedEventHandler?.Invoke(this,
            new PropertyChangedEventArgs(PropertyName));
    }

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty property name tells WPF bindings that every property changed, so all localized
        // text is re-read.
        RaisePropertyChanged(string.Empty);
    }
}
