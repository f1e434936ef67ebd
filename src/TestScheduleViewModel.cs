/*
 * Edits the timed-with-idle-periods schedule: a test duration in minutes or hours, and one idle
 * length applied to both the start and the end. Each setter validates its input, writes it back to
 * the settings store, and updates ScheduleConfig. ClampIdlePeriods resets both idle periods to 1
 * or 5 minutes when together they exceed the test time by more than a minute. The constructor
 * restores the unit first, so the minutes minimum is judged in the right unit. It then restores
 * the duration, and finally the idle periods, so they are clamped against the restored test time.
 */
using System;
using System.ComponentModel;

public sealed class TestScheduleViewModel : ITimedWithIdleScheduleViewModel, INotifyPropertyChanged
{
  private readonly ScheduleConfig scheduleConfig;
  private readonly ILocalizer localizer;
  private readonly SettingsStore2 settings;
  private int testDuration;
  private bool isTestDurationInHours;
  private PropertyChangedEventHandler propertyChanged;

  public TestScheduleViewModel(ScheduleConfig scheduleConfig, SettingsStore2 settings, ILocalizer localizer)
  {
    this.scheduleConfig = scheduleConfig;
    this.settings = settings;
    this.localizer = localizer;
    // The bool unboxing throws if the setting is missing or of another type. The string casts
    // accept null, which the setters turn into defaults. Restoring runs the setters, so the
    // settings are written back during construction.
    this.IsTestDurationInHours = (bool) this.settings[StringTable.Get(1344277360)];
    this.TestDuration = (string) this.settings[StringTable.Get(1344277127)];
    this.IdlePeriods = (string) this.settings[StringTable.Get(1344277284)];
    this.localizer.PropertyChanged += this.OnLocalizerPropertyChanged;
  }

  public string ScheduleDescription1 => this.localizer[StringTable.Get(1344300006)];

  public string ScheduleDescription2 => this.localizer[StringTable.Get(1344299982)];

  public string ScheduleDescription3 => this.localizer[StringTable.Get(1344299990)];

  public string TestDurationInputTitle => this.localizer[StringTable.Get(1344299966)];

  public string IdleDurationInputTitle => this.localizer[StringTable.Get(1344299924)];

  public string TestDuration
  {
    get
    {
      // Zero is shown as null so the input appears empty rather than "0". Because of the minutes
      // minimum, this can only happen in hours mode.
      return this.testDuration == 0 ? null : this.testDuration.ToString((IFormatProvider) null);
    }
    // Non-numeric, negative or null input gives 0. Values are capped at 9999; in minutes mode
    // anything under 5 becomes 5, so "abc" gives 5 minutes, while in hours mode it stays 0.
    set
    {
      int result;
      int.TryParse(value, out result);
      if (result > 9999)
        result = 9999;
      if (result < 0)
        result = 0;
      this.testDuration = result;
      // For example, in hours mode "0" stays 0 hours, giving a zero test time. In minutes mode it
      // becomes 5.
      if (!this.isTestDurationInHours && this.testDuration < 5)
        this.testDuration = 5;
      this.settings[StringTable.Get(1344277127)] = this.testDuration.ToString((IFormatProvider) null);
      this.UpdateTimedSchedule();
      // Raised after the schedule is updated, so listeners see the new test time.
      this.RaisePropertyChanged(StringTable.Get(1344299785));
      this.RaisePropertyChanged(StringTable.Get(1344299802));
    }
  }

  public bool IsTestDurationInHours
  {
    get
    {
      return this.isTestDurationInHours;
    }
    set
    {
      this.isTestDurationInHours = value;
      // Switching to minutes raises a duration below 5 to 5, but otherwise keeps the number. So 8
      // hours becomes 8 minutes, and 3 hours becomes 5 minutes. Switching to hours keeps the
      // number unchanged.
      if (!this.isTestDurationInHours && this.testDuration < 5)
        this.testDuration = 5;
      this.settings[StringTable.Get(1344277360)] = (object) value;
      this.UpdateTimedSchedule();
      this.RaisePropertyChanged(StringTable.Get(1344299785));
      this.RaisePropertyChanged(StringTable.Get(1344299802));
    }
  }

  public string IdlePeriods
  {
    get
    {
      // Only the start period is shown, truncated to whole minutes. Zero shows as null.
      return (int) this.scheduleConfig.IdlePeriodAtTheBeginning.TotalMinutes == 0 ? null : ((int) this.scheduleConfig.IdlePeriodAtTheBeginning.TotalMinutes).ToString((IFormatProvider) null);
    }
    // Unparseable or negative text becomes 0 and values are capped at 99 minutes; the same span is
    // written to both the start and end idle periods.
    set
    {
      int result;
      if (!int.TryParse(value, out result))
        result = 0;
      if (result > 99)
        result = 99;
      if (result < 0)
        result = 0;
      // Null and unparseable text both end up as a zero span.
      TimeSpan timeSpan = value != null ? new TimeSpan(0, result, 0) : new TimeSpan(0, 0, 0);
      this.scheduleConfig.IdlePeriodAtTheBeginning = timeSpan;
      this.scheduleConfig.IdlePeriodAtTheEnd = timeSpan;
      // The clamp can override the entered value. With a 10-minute test, entering 6 gives 12 > 11,
      // so both periods reset to 1 minute and 1 is saved.
      this.ClampIdlePeriods();
      // Saved after clamping, so the store holds the value actually in effect.
      this.settings[StringTable.Get(1344277284)] = (object) ((int) this.scheduleConfig.IdlePeriodAtTheBeginning.TotalMinutes).ToString((IFormatProvider) null);
      this.RaisePropertyChanged(StringTable.Get(1344299086));
    }
  }

  public void UpdateTimedSchedule()
  {
    // For example, 2 in hours mode gives 2:00:00, and 30 in minutes mode gives 0:30:00.
    this.scheduleConfig.TimedWithIdlePeriodTestTime = this.isTestDurationInHours
      ? new TimeSpan(this.testDuration, 0, 0)
      : new TimeSpan(0, this.testDuration, 0);
    this.ClampIdlePeriods();
  }

  private void ClampIdlePeriods()
  {
    // Allows one minute of slack. With a 30-minute test and 20-minute idles, 40 > 31, so each idle
    // becomes 5 minutes. With a test time of 10 minutes or less, each becomes 1 minute. With a
    // zero test time, 1 + 1 > 1 still holds after the reset, which is applied only once.
    if (this.scheduleConfig.IdlePeriodAtTheBeginning.TotalMinutes +
        this.scheduleConfig.IdlePeriodAtTheEnd.TotalMinutes <=
        this.scheduleConfig.TimedWithIdlePeriodTestTime.TotalMinutes + 1.0)
      return;
    TimeSpan timeSpan = this.scheduleConfig.TimedWithIdlePeriodTestTime.TotalMinutes <= 10.0
      ? new TimeSpan(0, 1, 0)
      : new TimeSpan(0, 5, 0);
    this.scheduleConfig.IdlePeriodAtTheBeginning = timeSpan;
    this.scheduleConfig.IdlePeriodAtTheEnd = timeSpan;
    // Raised here because a duration change also reaches this reset, and the duration setters do
    // not raise the idle notification themselves.
    this.RaisePropertyChanged(StringTable.Get(1344299086));
  }

  public event PropertyChangedEventHandler PropertyChanged
  {
    add
    {
      // Lock-free add: the combined delegate is installed only if the field still equals the
      // snapshot; otherwise the loop retries.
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
      // Same compare-and-retry loop as add, using Delegate.Remove.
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
    // The local copy keeps a concurrent unsubscribe from nulling the handler between the check and
    // the call.
    PropertyChangedEventHandler handler = this.propertyChanged;
    if (handler == null)
      return;
    handler(this, new PropertyChangedEventArgs(propertyName));
  }

  private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // The empty name makes bindings re-read every localized string.
    this.RaisePropertyChanged(string.Empty);
  }
}
