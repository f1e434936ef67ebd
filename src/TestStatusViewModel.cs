using System.ComponentModel;

/// <summary>
/// Exposes test timing, error count and idle period as display strings. Every property is computed
/// on read, so only change notifications make the view refresh.
/// </summary>
public sealed class TestStatusViewModel : ITimedWithIdleSummaryViewModel, INotifyPropertyChanged
{
    private readonly ITestRunner _displayLogic;
    private readonly ScheduleConfig _testLogic;
    private readonly ILocalizer _monitoringLogic;

    public TestStatusViewModel(ITestRunner displayLogic,
                               ScheduleConfig testLogic,
                               ILocalizer monitoringLogic)
    {
        _displayLogic = displayLogic;
        _testLogic = testLogic;
        _monitoringLogic = monitoringLogic;

        _displayLogic.PropertyChanged += _displayLogic_PropertyChanged;
        _testLogic.PropertyChanged += _testLogic_PropertyChanged;
        _monitoringLogic.PropertyChanged += _monitoringLogic_PropertyChanged;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public string ElapsedTime
    {
        get
        {
            // Days are folded into hours so runs longer than a day keep counting. For example, 1
            // day 3 h 5 m shows as "27h5m", and seconds are dropped.
            int elapsedHours = _testLogic.TotalTestTime.Days * 24 + _testLogic.TotalTestTime.Hours;
            return $"{elapsedHours}h{_testLogic.TotalTestTime.Minutes}m";
        }
    }

    public string Errors => $"{ _displayLogic.Errors} ({ _monitoringLogic["ErrorsLabel"]})";
    /// <summary>
    /// Shows minutes and seconds only, so an idle period of an hour or more loses its hours.
    /// </summary>
    public string IdlePeriod => _testLogic.IdlePeriodAtTheBeginning.ToString(@"mm\:ss");

    public string TimedWithIdlePeriodsLabel => _monitoringLogic["TimeIdleLabel"];

    private void _testLogic_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(_testLogic.TotalTestTime))
        {
            RaisePropertyChanged(nameof(ElapsedTime));
        }
        else if (e.PropertyName == nameof(_testLogic.IdlePeriodAtTheBeginning))
        {
            RaisePropertyChanged(nameof(IdlePeriod));
        }
    }

    private void _displayLogic_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == StringTable.baa(1344278055U))
        {
            RaisePropertyChanged(nameof(Errors));
        }
    }

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void _monitoringLogic_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty property name tells WPF bindings that every property changed, so all translated
        // text refreshes after a language switch.
        RaisePropertyChanged(string.Empty);
    }
}
