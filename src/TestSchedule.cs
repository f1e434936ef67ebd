/*
 * Holds the test schedule settings: the schedule kind, the idle periods before and after the test,
 * and the run lengths for the timed kinds. Each setter stores its value and raises a change
 * notification. Setters that affect TotalTestTime raise it too, so bindings to the computed total
 * stay current.
 */
using System;
using System.ComponentModel;

public sealed class TestSchedule : ScheduleConfig, INotifyPropertyChanged
{
    private TimeSpan _idlePeriodAtTheBeginning;
    private TimeSpan _idlePeriodAtTheEnd;
    private ScheduleKind _scheduleType;
    private TimeSpan _timedTestTime;
    private TimeSpan _timedWithIdlePeriodTestTime;

    public TimeSpan IdlePeriodAtTheBeginning
    {
        get => _idlePeriodAtTheBeginning;
        set
        {
            // The idle periods are not part of TotalTestTime, so only their own name is raised.
            _idlePeriodAtTheBeginning = value;
            RaisePropertyChanged(nameof(IdlePeriodAtTheBeginning));
        }
    }

    public TimeSpan IdlePeriodAtTheEnd
    {
        get => _idlePeriodAtTheEnd;
        set
        {
            _idlePeriodAtTheEnd = value;
            RaisePropertyChanged(nameof(IdlePeriodAtTheEnd));
        }
    }

    public TimeSpan TimedTestTime
    {
        get => _timedTestTime;
        set
        {
            _timedTestTime = value;
            RaisePropertyChanged(nameof(TimedTestTime));
            RaisePropertyChanged(nameof(TotalTestTime));
        }
    }

    public TimeSpan TimedWithIdlePeriodTestTime
    {
        get => _timedWithIdlePeriodTestTime;
        set
        {
            _timedWithIdlePeriodTestTime = value;
            RaisePropertyChanged(nameof(TimedWithIdlePeriodTestTime));
            RaisePropertyChanged(nameof(TotalTestTime));
        }
    }

    /// <summary>
    /// The total is chosen by kind: Infinite uses a fixed one hour, Timed uses the timed length,
    /// TimedWithIdlePeriods uses its own length, and any other kind falls back to the timed length.
    /// With kind Timed and 45 minutes set, the total is 45 minutes whatever the other length holds.
    /// </summary>
    public TimeSpan TotalTestTime => ScheduleType == ScheduleKind.Infinite
        ? new TimeSpan(0, 1, 0, 0)
        : ScheduleType == ScheduleKind.Timed
            ? _timedTestTime
            : ScheduleType == ScheduleKind.TimedWithIdlePeriods
                ? _timedWithIdlePeriodTestTime
                : _timedTestTime;

    public ScheduleKind ScheduleType
    {
        get => _scheduleType;
        // Changing the kind also changes TotalTestTime, so both are raised.
        set
        {
            _scheduleType = value;
            // The first name comes from the string table rather than from nameof.
            RaisePropertyChanged(StringTable.Get(1344286284));
            RaisePropertyChanged(nameof(TotalTestTime));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
