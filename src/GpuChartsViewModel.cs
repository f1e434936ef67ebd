/*
 * Exposes the GPU temperature, voltage and power chart view models held by a shared tracker view
 * model, along with the GPU name from the system info model. It forwards changes from both sources
 * to its own subscribers. Any tracker change re-raises three fixed property names. Any system info
 * change runs UpdateName on the WPF dispatcher, which copies the GPU name and then raises a
 * notification for all properties. Both subscriptions are made in the constructor and are not
 * removed in this class.
 */
using System;
using System.ComponentModel;
using System.Windows;
using LiveCharts;

public sealed class GpuChartsViewModel : IGpuGraphViewModel, INotifyPropertyChanged
{
  private readonly SystemInfoModel systemInfo;
  private readonly ISensorTrackersViewModel sensorTrackers;
  private string name;
  private UpdaterState chartUpdaterState;
  private PropertyChangedEventHandler propertyChanged;

  public GpuChartsViewModel(SystemInfoModel systemInfo, ISensorTrackersViewModel sensorTrackers)
  {
    this.sensorTrackers = sensorTrackers;
    this.systemInfo = systemInfo;
    // Name stays null until the system info model raises its first change, because nothing here
    // reads the name at construction.
    this.systemInfo.PropertyChanged += this.OnSystemInfoPropertyChanged;
    this.sensorTrackers.PropertyChanged += this.OnTrackersPropertyChanged;
  }

  /// <summary>
  /// Read through to the tracker view model on every access rather than cached, so a replaced
  /// tracker is picked up once a change notification prompts bindings to re-read.
  /// </summary>
  public SensorChartViewModel GpuTemperatureTracker => this.sensorTrackers.GpuTemperatureTracker;

  public SensorChartViewModel GpuVoltageTracker => this.sensorTrackers.GpuVoltageTracker;

  public SensorChartViewModel GpuPowerTracker => this.sensorTrackers.GpuPowerTracker;

  public UpdaterState ChartUpdaterState
  {
    get => this.chartUpdaterState;
    set
    {
      this.chartUpdaterState = value;
      // Raised on every assignment, even when the new value equals the old one.
      this.RaisePropertyChanged(StringTable.Get(1344280317));
    }
  }

  public string Name
  {
    get => this.name;
    private set
    {
      this.name = value;
      this.RaisePropertyChanged(StringTable.Get(1344283005));
    }
  }

  private void OnTrackersPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // e.PropertyName is ignored, so all three names are raised whichever tracker property changed.
    this.RaisePropertyChanged(StringTable.Get(1344303001));
    this.RaisePropertyChanged(StringTable.Get(1344302181));
    this.RaisePropertyChanged(StringTable.Get(1344302157));
  }

  private void OnSystemInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // Invoke is synchronous, so the raising thread waits until UpdateName has run on the UI
    // thread. With no current Application, the update is skipped and Name keeps its old value.
    Application.Current?.Dispatcher.Invoke(new Action(this.UpdateName));
  }

  public event PropertyChangedEventHandler PropertyChanged
  {
    add
    {
      // Lock-free add. Delegates are immutable, so a combined copy is built and installed only if
      // the field still holds the snapshot. If another thread changed the field first, the loop
      // retries from the value it found.
      PropertyChangedEventHandler changedEventHandler = this.propertyChanged;
      PropertyChangedEventHandler comparand;
      do
      {
        comparand = changedEventHandler;
        PropertyChangedEventHandler changedEventHandler1 =
          (PropertyChangedEventHandler) Delegate.Combine(comparand,
            value);
        changedEventHandler =
          System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
            ref this.propertyChanged, changedEventHandler1, comparand);
      } while (changedEventHandler != comparand);
    }
    remove
    {
      // Same retry loop as add. Removing a handler that was never added leaves the list unchanged.
      PropertyChangedEventHandler changedEventHandler = this.propertyChanged;
      PropertyChangedEventHandler comparand;
      do
      {
        comparand = changedEventHandler;
        PropertyChangedEventHandler changedEventHandler1 =
          (PropertyChangedEventHandler) Delegate.Remove(comparand,
            value);
        changedEventHandler =
          System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
            ref this.propertyChanged, changedEventHandler1, comparand);
      } while (changedEventHandler != comparand);
    }
  }

  protected void RaisePropertyChanged(string propertyName)
  {
    // The local copy keeps a concurrent removal between the null check and the call from causing a
    // null reference.
    PropertyChangedEventHandler handler = this.propertyChanged;
    if (handler == null)
      return;
    handler(this, new PropertyChangedEventArgs(propertyName));
  }

  private void UpdateName()
  {
    this.Name = this.systemInfo.GpuSysInfo.Name;
    // The Name setter has already raised its own notification. The empty name then tells bindings
    // that every property may have changed.
    this.RaisePropertyChanged(string.Empty);
  }
}
