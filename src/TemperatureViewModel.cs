/*
 * Feeds a temperature graph in a WPF view. It provides a localized label, the temperature sensor
 * collection from ISensorTrackersViewModel, a visibility derived from whether that collection is
 * active, and a chart updater state. Tracker notifications are filtered down to the temperature
 * collection's property name and re-raised as SensorCollection and IsVisible. A language change or
 * a new updater state announces every property at once, while RefreshTemperatureGraph lets a
 * caller re-announce only the label.
 */
using System;
using System.ComponentModel;
using System.Windows;

public sealed class TemperatureViewModel : ITemperatureGraphViewModel, System.ComponentModel.INotifyPropertyChanged
{
    private readonly SystemInfoModel systemInfo;
    private readonly ISensorTrackersViewModel sensorTrackers;
    private LiveCharts.UpdaterState chartUpdaterState;
    private readonly ILocalizer localizer;
    private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

    /// <summary>
    /// Looked up on every read, so it follows whichever language is selected at that moment.
    /// </summary>
    public string TemperatureLabel => this.localizer["settings_cpu_temps"];

    public TrackerChartViewModel SensorCollection => this.sensorTrackers.TemperatureSensorTrackerCollection;

    /// <summary>
    /// Uses Collapsed rather than Hidden when inactive, so the graph gives up its layout space.
    /// </summary>
    public System.Windows.Visibility IsVisible => this.SensorCollection.IsActive ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

    public LiveCharts.UpdaterState ChartUpdaterState
    {
        get => this.chartUpdaterState;
        set
        {
            this.chartUpdaterState = value;
            // Raises an empty name, so setting the updater state also refreshes the label,
            // collection and visibility bindings.
            this.RaisePropertyChanged(string.Empty);
        }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
        // Subscribes through a compare-and-swap retry loop, so concurrent subscribers are not
        // lost.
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
        // Unsubscribes through the same retry loop, using Delegate.Remove.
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

    public TemperatureViewModel(SystemInfoModel systemInfo, ISensorTrackersViewModel sensorTrackers, ILocalizer localizer)
    {
        this.systemInfo = systemInfo;
        this.sensorTrackers = sensorTrackers;
        this.localizer = localizer;
        // Both subscriptions last for the life of this object; nothing in this class removes them.
        this.sensorTrackers.PropertyChanged += this.OnTrackersPropertyChanged;
        this.localizer.PropertyChanged += this.OnLocalizerPropertyChanged;
    }

    private void OnTrackersPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only the temperature collection's change touches this graph; other tracker changes are
        // ignored.
        if (e.PropertyName == StringTable.Get(1344301009))
        {
            // IsVisible is raised as well, because its value is computed from the collection's
            // IsActive.
            this.RaisePropertyChanged("SensorCollection");
            this.RaisePropertyChanged("IsVisible");
        }
    }

    public void RefreshTemperatureGraph()
    {
        // Only the label is announced; the collection and visibility bindings are left untouched.
        this.RaisePropertyChanged("TemperatureLabel");
    }

    protected void RaisePropertyChanged(string name)
    {
        // The local copy avoids invoking a handler field that another thread set to null after the
        // check.
        System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
        if (propertyChangedEventHandler == null)
        {
            return;
        }
        propertyChangedEventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }

    private void OnLocalizerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Announces all properties, although only TemperatureLabel depends on the language.
        this.RaisePropertyChanged(string.Empty);
    }
}
