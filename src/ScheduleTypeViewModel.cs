/*
 * Lets the user pick one of three test schedule kinds and keeps the choice in two places: the
 * shared ScheduleConfig, whose ScheduleType every getter reads, and the settings store under
 * RadioButton_Type, which the constructor reads once. Each selection setter writes both places and
 * raises change for all three selection flags and all three panel visibilities. The three child
 * schedule view models are passed through unchanged for their panels, and the labels refresh when
 * the string source changes.
 */
using System.ComponentModel;
using System.Windows;

public sealed class ScheduleTypeViewModel : ITestScheduleViewModel, INotifyPropertyChanged
{
    private readonly ScheduleConfig _testConfigurationInfo;
    private readonly SettingsStore2 _settings;
    private readonly ILocalizer m_strings;
    private readonly ITimedScheduleViewModel m_timedScheduleViewModel;
    private readonly ITimedWithIdleScheduleViewModel m_timedWithIdlePeriodsScheduleViewModel;
    private readonly IInfiniteScheduleViewModel m_infiniteScheduleViewModel;
    public event PropertyChangedEventHandler PropertyChanged;

    public ScheduleTypeViewModel(ScheduleConfig testConfigurationInfo,
        ITimedScheduleViewModel timedScheduleViewModel,
        ITimedWithIdleScheduleViewModel timedWithIdlePeriodsScheduleViewModel,
        SettingsStore2 settings,
        IInfiniteScheduleViewModel infiniteScheduleViewModel,
        ILocalizer strings)
    {
        _testConfigurationInfo = testConfigurationInfo;
        m_timedScheduleViewModel = timedScheduleViewModel;
        m_timedWithIdlePeriodsScheduleViewModel = timedWithIdlePeriodsScheduleViewModel;
        _settings = settings;
        m_infiniteScheduleViewModel = infiniteScheduleViewModel;
        m_strings = strings;
        // A missing or unrecognized stored value, including null, falls back to Infinite; because
        // the setter writes back, an unknown value such as "Weekly" is replaced by "Infinite" in
        // settings. A stored value that is not a string makes the cast throw.
        switch ((string)_settings["RadioButton_Type"])
        {
            case "Infinite":
                IsInfinite = true;
                break;
            case "Timed":
                IsTimed = true;
                break;
            case "TimedWithIdlePeriods":
                this.IsTimedWithIdlePeriods = true;
                break;
            default:
                this.IsInfinite = true;
                break;
        }
        m_strings.PropertyChanged += this.OnSettingsPropertyChanged;
    }

    /// <summary>
    /// Labels and the card title read the string source on every get.
    /// </summary>
    public string CardTitle => this.m_strings["Connection_Capability"];

    public ITimedScheduleViewModel TimedScheduleUserControlViewModel => this.m_timedScheduleViewModel;

    public ITimedWithIdleScheduleViewModel TimedWithIdlePeriodsScheduleUserControlViewModel => this.m_timedWithIdlePeriodsScheduleViewModel;

    public IInfiniteScheduleViewModel InfiniteScheduleUserControlViewModel => this.m_infiniteScheduleViewModel;

    public string InfiniteLabel => this.m_strings["Test_Infinite"];

    public string TimedLabel => this.m_strings["Test_Timed"];

    public string TimedWithIdlePeriodsLabel => this.m_strings["Test_TimedWithIdlePeriods"];

    /// <summary>
    /// All three selection getters compare against the one ScheduleType field, so at most one of
    /// them is true at a time.
    /// </summary>
    public bool IsInfinite
    {
        get
        {
            return this._testConfigurationInfo.ScheduleType == ScheduleKind.Infinite;
        }
        set
        {
            // Writes of false are ignored, so unchecking one radio button when another is checked
            // cannot clear or change the schedule type; only a write of true selects a kind.
            if (!value)
            {
                return;
            }
            this._testConfigurationInfo.ScheduleType = ScheduleKind.Infinite;
            _settings["RadioButton_Type"] = "Infinite";
            // Every visibility and selection flag depends on the schedule type, so all six are
            // raised whichever option is picked.
            this.RaiseScheduleChanged("IsInfiniteVisibility");
            this.RaiseScheduleChanged("IsTimedVisibility");
            this.RaiseScheduleChanged("IsTimedWithIdlePeriodsVisibility");
            this.RaiseScheduleChanged("IsInfinite");
            this.RaiseScheduleChanged("IsTimed");
            this.RaiseScheduleChanged("IsTimedWithIdlePeriods");
        }
    }

    public bool IsTimed
    {
        get
        {
            return this._testConfigurationInfo.ScheduleType == ScheduleKind.Timed;
        }
        set
        {
            if (!value)
            {
                return;
            }
            this._testConfigurationInfo.ScheduleType = ScheduleKind.Timed;
            _settings["RadioButton_Type"] = "Timed";
            this.RaiseScheduleChanged("IsInfiniteVisibility");
            this.RaiseScheduleChanged("IsTimedVisibility");
            this.RaiseScheduleChanged("IsTimedWithIdlePeriodsVisibility");
            this.RaiseScheduleChanged("IsInfinite");
            this.RaiseScheduleChanged("IsTimed");
            this.RaiseScheduleChanged("IsTimedWithIdlePeriods");
        }
    }

    public bool IsTimedWithIdlePeriods
    {
        get
        {
            return this._testConfigurationInfo.ScheduleType == ScheduleKind.TimedWithIdlePeriods;
        }
        set
        {
            if (!value)
            {
                return;
            }
            this._testConfigurationInfo.ScheduleType = ScheduleKind.TimedWithIdlePeriods;
            _settings["RadioButton_Type"] = "TimedWithIdlePeriods";
            this.RaiseScheduleChanged("IsInfiniteVisibility");
            this.RaiseScheduleChanged("IsTimedVisibility");
            this.RaiseScheduleChanged("IsTimedWithIdlePeriodsVisibility");
            this.RaiseScheduleChanged("IsInfinite");
            this.RaiseScheduleChanged("IsTimed");
            this.RaiseScheduleChanged("IsTimedWithIdlePeriods");
        }
    }

    /// <summary>
    /// Visible only for the current schedule type; every selection setter refreshes all three
    /// visibilities.
    /// </summary>
    public Visibility IsInfiniteVisibility
    {
        get
        {
            if (this._testConfigurationInfo.ScheduleType != ScheduleKind.Infinite)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }

    public Visibility IsTimedVisibility
    {
        get
        {
            if (this._testConfigurationInfo.ScheduleType != ScheduleKind.Timed)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }

    public Visibility IsTimedWithIdlePeriodsVisibility
    {
        get
        {
            if (this._testConfigurationInfo.ScheduleType != ScheduleKind.TimedWithIdlePeriods)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }

    /// <summary>
    /// Raises the event only when a handler is attached; an empty name marks every property as
    /// changed.
    /// </summary>
    protected void RaiseScheduleChanged(string propertyName)
    {
        if (this.PropertyChanged != null)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Changes in the string source refresh all properties, so CardTitle and the three labels are
    /// read again.
    /// </summary>
    private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        this.RaiseScheduleChanged(string.Empty);
    }
}
