/*
 * Presents the running test's progress: elapsed or remaining time, a percentage, state text,
 * visibility flags and an accent colour. Everything is read from the injected test runner and its
 * schedule. When the runner reports a change, the handler moves to the dispatcher and does one of
 * three things: copies the elapsed time, refreshes the in-progress flag, colour and schedule
 * values, or announces the state texts again. Most properties are computed on read; Elapsed,
 * IsBusyAnimated, CurrentColor and StartAnimation hold stored state.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using App.Charts;

public sealed class TestProgressViewModel : ITestProgressViewModel, INotifyPropertyChanged
{
    private readonly Color _nonAvxColor;
    private readonly Color _avxColor;
    private Color _currentColor;
    private readonly Func<double, string> _formatterFunction;
    private ITestRunner _testRunner;
    private readonly ILocalizer _localizer;

    public TestProgressViewModel(
        ITestRunner testRunner,
        ILocalizer localizer)
    {
        _testRunner = testRunner;
        // The blue accent is used for non-AVX runs and red for AVX runs.
        _nonAvxColor = (Color)ColorConverter.ConvertFromString("#0096D6");
        _avxColor = Colors.Red;
        _formatterFunction = value => value.ToString();

        // The handler is subscribed before any value is set; setting CurrentColor here also builds
        // the first brush.
        _testRunner.PropertyChanged += OnTestRunnerPropertyChanged;
        CurrentColor = _nonAvxColor;
        Elapsed = new TimeSpan(0, 0, 1);
        _localizer = localizer;
        _localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    public string CardTitle => _localizer["CpuCoreAffinity"];

    /// <summary>
    /// Visible only while a test is in progress and the schedule kind is Infinite.
    /// </summary>
    public Visibility IsInfiniteTestInProgressVisibility => 
        _testRunner.Schedule.ScheduleType != ScheduleKind.Infinite ||
        _testRunner.IsTestInProgress == false
            ? Visibility.Collapsed
            : Visibility.Visible;

    /// <summary>
    /// The reverse kind check: visible only while a non-Infinite test is in progress. When nothing
    /// is running, both this and the Infinite flag are collapsed.
    /// </summary>
    public Visibility IsTimedTestInProgressVisibility => 
        _testRunner.Schedule.ScheduleType == ScheduleKind.Infinite ||
        _testRunner.IsTestInProgress == false
            ? Visibility.Collapsed
            : Visibility.Visible;

    public Visibility IsFinishedVisibility => _testRunner.IsTestInProgress
        ? Visibility.Collapsed
        : Visibility.Visible;

    /// <summary>
    /// Falls back to 1 when the total is zero or negative, so the progress range never ends at
    /// zero; a zero-length schedule gives a range of 0 to 1.
    /// </summary>
    public double Max
        => _testRunner.Schedule.TotalTestTime.TotalSeconds > 0
            ? _testRunner.Schedule.TotalTestTime.TotalSeconds
            : 1;

    private TimeSpan _elapsed;

    public TimeSpan Elapsed
    {
        get => _elapsed;
        // Only the runner handler sets Elapsed. The seconds, percent and time text are all derived
        // from it, so all of them are raised here.
        private set
        {
            _elapsed = value;
            RaisePropertyChanged(nameof(ElapsedSeconds));
            RaisePropertyChanged(nameof(ElapsedPercent));
            RaisePropertyChanged(nameof(ElapsedPercent));
            RaisePropertyChanged(nameof(DisplayTimeStr));
        }
    }

    public string DisplayTimeStr
    {
        get
        {
            if (_testRunner.Schedule.ScheduleType == ScheduleKind.Infinite)
            {
                // Infinite runs show the time so far, with whole days folded into the hours: 1 day
                // 2 h 3 min 4 s gives "26:03:04", and anything under an hour gives "mm:ss", such
                // as "03:04".
                var totalHours = _elapsed.Days * 24 + _elapsed.Hours;
                return totalHours < 1
                    ? $"{_elapsed.Minutes:00}:{_elapsed.Seconds:00}"
                    : $"{totalHours:00}:{_elapsed.Minutes:00}:{_elapsed.Seconds:00}";
            }

            // Other kinds count down as total minus elapsed: a 30 min total with 10 min 5 s
            // elapsed gives "19:55".
            var time = _testRunner.Schedule.TotalTestTime - _elapsed;

            var totalRemainingHours = time.Days * 24 + time.Hours;
            return totalRemainingHours < 1
                ? $"{time.Minutes:00}:{time.Seconds:00}"
                : $"{totalRemainingHours:00}:{time.Minutes:00}:{time.Seconds:00}";
        }
    }

    public double ElapsedSeconds
    {
        get => Elapsed.TotalSeconds;
        // The setter accepts a value from a binding and discards it; the value always comes from
        // Elapsed.
        set { }
    }

    public double ElapsedPercent
    {
        // For example, 90 s elapsed of a 360 s schedule gives 25.
        get => Elapsed.TotalSeconds / _testRunner.Schedule.TotalTestTime.TotalSeconds * 100;
        set { }
    }

    private bool _isBusyAnimated;
    public bool IsBusyAnimated
    {
        get => _isBusyAnimated;
        private set
        {
            _isBusyAnimated = value;
            RaisePropertyChanged(nameof(IsBusyAnimated));
        }
    }

    public TimeSpan TotalTestTime
        => _testRunner.Schedule.TotalTestTime;
    
    public double TotalTestTimeSeconds => 
        _testRunner.Schedule.TotalTestTime.TotalSeconds;

    public Color CurrentColor
    {
        get => _currentColor;
        private set
        {
            _currentColor = value;
            // The brush is rebuilt before the notifications, so listeners that read
            // CurrentColorBrush get the new colour.
            _currentColorBrush = new SolidColorBrush(_currentColor);
            RaisePropertyChanged(nameof(CurrentColorBrush));                
            RaisePropertyChanged(nameof(CurrentColor));
        }
    }

    private SolidColorBrush _currentColorBrush;

    private bool _startAnimation;

    public bool StartAnimation
    {
        get => _startAnimation;
        set
        {
            _startAnimation = value;
            RaisePropertyChanged(nameof(StartAnimation));
        }
    }

    public string State
    {
        get
        {
            // Idle and any state not listed both show the not-started text.
            switch (_testRunner.State)
            {
                case TestState.FirstIdlePeriod: return _localizer["TestState_FirstIdlePeriod"];
                case TestState.SecondIdlePeriod: return _localizer["TestState_SecondIdlePeriod"];
                case TestState.Testing: return _localizer["TestState_Testing"];
                case TestState.Idle: return _localizer["TestState_NotStarted"];
                case TestState.Finished: return _localizer["TestState_Finished"];
                case TestState.Cancelled: return _localizer["TestState_Cancelled"];
                case TestState.Overheat: return _localizer["TestState_Overheat"];
                case TestState.Crashed: return _localizer["TestState_Crashed"];
                default: return _localizer["TestState_NotStarted"];
            }                
        }
    }

    /// <summary>
    /// The sensor name is shown only in the Overheat state.
    /// </summary>
    public Visibility OverheatSensorNameVisibility =>
        _testRunner.State != TestState.Overheat
            ? Visibility.Collapsed
            : Visibility.Visible;

    public string OverheatSensorName =>
        _testRunner.OverheatSensorName;


    public SolidColorBrush CurrentColorBrush => _currentColorBrush;

    public Func<double, string> ValueFormatter => _formatterFunction;

    public void Refresh()
    {
        // This goes through the setter, so listeners are notified even if the flag was already
        // true.
        StartAnimation = true;
    }

    private void OnTestRunnerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Invoke runs the handler on the application's dispatcher and blocks the caller until it
        // finishes; with no current Application, the change is ignored.
        Application.Current?.Dispatcher.Invoke(() =>
        {
            // The runner raises its changes through the string table, so they are compared with
            // the same calls.
            if (e.PropertyName == StringTable.baa(1344278066U))
            {
                // Copying the runner's time through the setter raises every time-derived property.
                Elapsed = _testRunner.ElapsedTime;
            }
            else if (e.PropertyName == StringTable.baa(1344278082U))
            {
                IsBusyAnimated = _testRunner.IsTestInProgress;
                // The accent turns red while a CPU test runs with AVX instructions.
                CurrentColor = _testRunner.Test is CpuTestBase cpuTest && cpuTest.InstructionSet != AvxSupport.NoAvx
                    ? _avxColor
                    : _nonAvxColor;
                // A new test or schedule can change the visibilities and the time range, so they
                // are announced again together.
                RaisePropertyChanged(nameof(IsInfiniteTestInProgressVisibility));
                RaisePropertyChanged(nameof(IsTimedTestInProgressVisibility));
                RaisePropertyChanged(nameof(IsFinishedVisibility));
                RaisePropertyChanged(nameof(Max));
                RaisePropertyChanged(nameof(TotalTestTime));
                RaisePropertyChanged(nameof(TotalTestTimeSeconds));
            }
            else if (e.PropertyName == StringTable.baa(1344278059U))
            {
                // A state change also affects the overheat sensor name and its visibility.
                RaisePropertyChanged(nameof(State));
                RaisePropertyChanged(nameof(OverheatSensorName));
                RaisePropertyChanged(nameof(OverheatSensorNameVisibility));
            }
        });
    }
    
    public event PropertyChangedEventHandler PropertyChanged;

    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // With an empty name, every property is read again, so localized texts follow a language
        // change.
        RaisePropertyChanged(String.Empty);
    }
}
