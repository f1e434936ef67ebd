/*
 * Turns test runner and schedule state into display strings for a timed run with an idle period. A
 * PropertyChanged from each source is forwarded only as a change of the derived property that
 * depends on it, while a localizer change refreshes everything. All strings are computed on each
 * read.
 */
using System.ComponentModel;

public sealed class TestStatusViewModel : ITimedWithIdleSummaryViewModel, INotifyPropertyChanged
{
    private readonly ITestRunner _testRunner;
    private readonly ScheduleConfig _scheduleConfig;
    private readonly ILocalizer _localizer;

    public TestStatusViewModel(ITestRunner testRunner,
                               ScheduleConfig scheduleConfig,
                               ILocalizer localizer)
    {
        _testRunner = testRunner;
        _scheduleConfig = scheduleConfig;
        _localizer = localizer;

        _testRunner.PropertyChanged += OnTestRunnerPropertyChanged;
        _scheduleConfig.PropertyChanged += OnScheduleConfigPropertyChanged;
        _localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public string ElapsedTime
    {
        get
        {
            // Days are folded into hours so runs longer than a day keep their full length. For
            // example, 1 day 2 h 5 min gives 26 and is shown as "26h5m". Minutes are not padded
            // and seconds are dropped.
            int elapsedHours = _scheduleConfig.TotalTestTime.Days * 24 + _scheduleConfig.TotalTestTime.Hours;
            return $"{elapsedHours}h{_scheduleConfig.TotalTestTime.Minutes}m";
        }
    }

    public string Errors => $"{ _testRunner.Errors} ({ _localizer["ErrorsLabel"]})";
    /// <summary>
    /// The custom format keeps only minutes and seconds, so 1 h 2 min 3 s shows as "02:03".
    /// </summary>
    public string IdlePeriod => _scheduleConfig.IdlePeriodAtTheBeginning.ToString(@"mm\:ss");

    public string TimedWithIdlePeriodsLabel => _localizer["TimeIdleLabel"];

    private void OnScheduleConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Other schedule properties are ignored, since no shown string depends on them.
        if (e.PropertyName == nameof(_scheduleConfig.TotalTestTime))
        {
            RaisePropertyChanged(nameof(ElapsedTime));
        }
        else if (e.PropertyName == nameof(_scheduleConfig.IdlePeriodAtTheBeginning))
        {
            RaisePropertyChanged(nameof(IdlePeriod));
        }
    }

    private void OnTestRunnerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only a change of the property named by this lookup refreshes Errors. Every other runner
        // change is ignored.
        if (e.PropertyName == StringTable.baa(1344278055U))
        {
            RaisePropertyChanged(nameof(Errors));
        }
    }

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty name refreshes all bindings, which covers Errors and the label, since both read
        // the localizer.
        RaisePropertyChanged(string.Empty);
    }
}
