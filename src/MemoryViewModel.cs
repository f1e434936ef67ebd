using System;
using System.Windows;

/// <summary>
/// Shows the memory-usage tracker, its axis maximum and a translated label.
/// </summary>
public sealed class MemoryViewModel : IResultStore, System.ComponentModel.INotifyPropertyChanged
{
    private readonly SystemInfoModel systemInfo;
    private readonly ISensorTrackersViewModel sensorTrackers;
    private readonly float maxY;
    private readonly ILocalizer localizer;
    private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

    public MemoryViewModel(SystemInfoModel systemInfo, ISensorTrackersViewModel sensorTrackers, ILocalizer localizer)
    {
        this.systemInfo = systemInfo;
        this.sensorTrackers = sensorTrackers;
        this.localizer = localizer;
        this.sensorTrackers.PropertyChanged += this.OnTrackersPropertyChanged;
        // Read once at construction; a later change in the memory info does not move MaxY.
        this.maxY = this.systemInfo.MemorySysInfo.GetTotalMemory();
        this.localizer.PropertyChanged += this.OnLocalizerPropertyChanged;
    }

    public SensorChartViewModel MemoryUsageTracker => this.sensorTrackers.MemoryUsedTracker;

    public float MaxY => this.maxY;

    /// <summary>
    /// Appends a colon to the translated text, e.g. "RAM usage" becomes "RAM usage:".
    /// </summary>
    public string MemoryLabel => this.localizer["settings_ram_usage"] + ":";

    private void OnTrackersPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        this.RaisePropertyChanged("MemoryUsageTracker");
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            // Lock-free subscribe; retries while another thread changed the list.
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
        remove
        {
            // Lock-free unsubscribe with the same retry rule as add.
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

    protected void RaisePropertyChanged(string name)
    {
        // Local copy guards against the handler being removed mid-call.
        System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
        if (propertyChangedEventHandler == null)
        {
            return;
        }
        propertyChangedEventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }

    private void OnLocalizerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // An empty name tells WPF that every property changed, so all translated labels re-read
        // after a language switch.
        this.RaisePropertyChanged(string.Empty);
    }
}
