using System;
using System.ComponentModel;

/// <summary>
/// The schedule of a test run: its kind, durations and idle periods.
/// </summary>
public interface ScheduleConfig : INotifyPropertyChanged
{
    TimeSpan IdlePeriodAtTheBeginning { get; set; }

    TimeSpan IdlePeriodAtTheEnd { get; set; }

    TimeSpan TimedTestTime { get; set; }

    TimeSpan TimedWithIdlePeriodTestTime { get; set; }

    TimeSpan TotalTestTime { get; }

    ScheduleKind ScheduleType { get; set; }
}
