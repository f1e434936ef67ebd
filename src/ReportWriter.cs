/*
 * Exposes the GPU usage tracker held by the sensor trackers view model. Whenever the trackers
 * report any property change, one fixed property name is raised again, so bindings on this object
 * refresh along with them.
 */
using System;
using System.ComponentModel;

public sealed class ReportWriter : IGpuUsageProvider, INotifyPropertyChanged
{
  private readonly SystemInfoModel systemInfo;
  private readonly ISensorTrackersViewModel sensorTrackers;
  private PropertyChangedEventHandler propertyChanged;

  public SensorChartViewModel GpuUsageTracker
  {
    get
    {
      return this.sensorTrackers.GpuUsageTracker;
    }
  }

  public ReportWriter(SystemInfoModel systemInfo, ISensorTrackersViewModel sensorTrackers)
  {
    this.systemInfo = systemInfo;
    this.sensorTrackers = sensorTrackers;
    // Subscribed for the lifetime of this object; every tracker change is forwarded.
    this.sensorTrackers.PropertyChanged += this.OnTrackersPropertyChanged;
  }

  private void OnTrackersPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // The same fixed name is raised for any change, whatever property the trackers reported.
    this.RaisePropertyChanged(StringTable.GetString(1344304399));
  }

  /// <summary>
  /// Takes a local copy so an unsubscribe between the check and the call cannot lead to invoking
  /// null.
  /// </summary>
  protected void RaisePropertyChanged(string propertyName)
  {
    PropertyChangedEventHandler handler = this.propertyChanged;
    if (handler == null)
      return;
    handler(this, new PropertyChangedEventArgs(propertyName));
  }

  public event PropertyChangedEventHandler PropertyChanged
  {
    // Compare-and-swap loop that retries when another thread changed the handler list.
    add
    {
      PropertyChangedEventHandler changedEventHandler1 = this.propertyChanged;
      PropertyChangedEventHandler changedEventHandler2;
      do
      {
        changedEventHandler2 = changedEventHandler1;
        PropertyChangedEventHandler changedEventHandler3 = (PropertyChangedEventHandler) Delegate.Combine(changedEventHandler2, value);
        changedEventHandler1 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, changedEventHandler3, changedEventHandler2);
      }
      while (changedEventHandler1 != changedEventHandler2);
    }
    remove
    {
      PropertyChangedEventHandler changedEventHandler1 = this.propertyChanged;
      PropertyChangedEventHandler changedEventHandler2;
      do
      {
        changedEventHandler2 = changedEventHandler1;
        PropertyChangedEventHandler changedEventHandler3 = (PropertyChangedEventHandler) Delegate.Remove(changedEventHandler2, value);
        changedEventHandler1 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, changedEventHandler3, changedEventHandler2);
      }
      while (changedEventHandler1 != changedEventHandler2);
    }
  }
}
