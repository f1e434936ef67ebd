/*
 * Shows one of three schedule summary child view models by mapping the configured schedule kind to
 * WPF Visibility values, and provides a localized card title. A change to one specific schedule
 * config property re-raises three fixed property names so the views re-evaluate which child is
 * visible. Any localizer change raises a notification for all properties, so the title is re-read
 * in the new language. The child view models are supplied by the caller and passed through
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows;

public sealed class ScheduleSummaryViewModel : IScheduleSummaryViewModel, INotifyPropertyChanged
{
  private readonly ScheduleConfig scheduleConfig;
  private readonly ILocalizer localizer;
  private readonly IInfiniteSummaryViewModel infiniteSummary;
  private readonly ITimedSummaryViewModel timedSummary;
  private readonly ITimedWithIdleSummaryViewModel timedWithIdleSummary;
  private PropertyChangedEventHandler propertyChanged;

  public ScheduleSummaryViewModel(IInfiniteSummaryViewModel infiniteSummary, ITimedSummaryViewModel timedSummary,
    ITimedWithIdleSummaryViewModel timedWithIdleSummary, ScheduleConfig scheduleConfig, ILocalizer localizer)
  {
    this.infiniteSummary = infiniteSummary;
    this.timedSummary = timedSummary;
    this.timedWithIdleSummary = timedWithIdleSummary;
    this.scheduleConfig = scheduleConfig;
    this.localizer = localizer;
    // Both subscriptions live as long as the config and localizer objects, and this class never
    // removes them.
    this.scheduleConfig.PropertyChanged += this.OnScheduleConfigPropertyChanged;
    this.localizer.PropertyChanged += this.OnLocalizerPropertyChanged;
  }

  public IInfiniteSummaryViewModel InfiniteScheduleSummaryUserControlViewModel => this.infiniteSummary;

  public ITimedSummaryViewModel TimedScheduleSummaryUserControlViewModel => this.timedSummary;

  public ITimedWithIdleSummaryViewModel TimedWithIdlePeriodsScheduleSummaryUserControlViewModel => this.timedWithIdleSummary;

  /// <summary>
  /// Looked up on every read instead of cached, so it always reflects the localizer's current
  /// language.
  /// </summary>
  public string CardTitle => this.localizer[StringTable.Get(1344299446)];

  public System.Windows.Visibility IsInfiniteVisibility
  {
    get
    {
      // For Infinite, Timed or TimedWithIdlePeriods, exactly one of the three visibility
      // properties is Visible. Any other schedule kind collapses all three.
      return this.scheduleConfig.ScheduleType != ScheduleKind.Infinite
        ? System.Windows.Visibility.Collapsed
        : System.Windows.Visibility.Visible;
    }
  }

  public System.Windows.Visibility IsTimedVisibility
  {
    get
    {
      return this.scheduleConfig.ScheduleType != ScheduleKind.Timed
        ? System.Windows.Visibility.Collapsed
        : System.Windows.Visibility.Visible;
    }
  }

  public System.Windows.Visibility IsTimedWithIdlePeriodsVisibility
  {
    get
    {
      return this.scheduleConfig.ScheduleType != ScheduleKind.TimedWithIdlePeriods
        ? System.Windows.Visibility.Collapsed
        : System.Windows.Visibility.Visible;
    }
  }

  private void OnScheduleConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // This is an ordinal string comparison. A null or empty PropertyName, and any other property
    // name, fails it, so nothing is raised in those cases.
    if (!(e.PropertyName == StringTable.Get(1344286284)))
      return;
    this.RaisePropertyChanged(StringTable.Get(1344299681));
    this.RaisePropertyChanged(StringTable.Get(1344299658));
    this.RaisePropertyChanged(StringTable.Get(1344299666));
  }

  public event PropertyChangedEventHandler PropertyChanged
  {
    add
    {
      // Lock-free add: a combined delegate is installed only if the field still holds the
      // snapshot; otherwise the loop retries with the newer value.
      PropertyChangedEventHandler changedEventHandler = this.propertyChanged;
      PropertyChangedEventHandler comparand;
      do
      {
        comparand = changedEventHandler;
        PropertyChangedEventHandler value2 =
          (PropertyChangedEventHandler) Delegate.Combine(comparand,
            value);
        changedEventHandler =
          System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
            ref this.propertyChanged, value2, comparand);
      } while (changedEventHandler != comparand);
    }
    remove
    {
      // Same compare-and-retry loop as add, using Delegate.Remove. Removing an absent handler
      // leaves the list unchanged.
      PropertyChangedEventHandler changedEventHandler = this.propertyChanged;
      PropertyChangedEventHandler comparand;
      do
      {
        comparand = changedEventHandler;
        PropertyChangedEventHandler value2 =
          (PropertyChangedEventHandler) Delegate.Remove(comparand,
            value);
        changedEventHandler =
          System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
            ref this.propertyChanged, value2, comparand);
      } while (changedEventHandler != comparand);
    }
  }

  protected void RaisePropertyChanged(string propertyName)
  {
    // Copying to a local keeps a concurrent unsubscribe from nulling the field between the check
    // and the call.
    PropertyChangedEventHandler handler = this.propertyChanged;
    if (handler == null)
      return;
    handler(this, new PropertyChangedEventArgs(propertyName));
  }

  private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // The empty name makes bindings re-read every property, which refreshes CardTitle.
    this.RaisePropertyChanged(string.Empty);
  }
}
