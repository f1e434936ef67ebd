/*
 * Exposes a settable test duration string with an hours flag and a settable idle periods string,
 * plus three description strings and two input titles.
 */
using System.ComponentModel;

public interface ITimedWithIdleScheduleViewModel : INotifyPropertyChanged
{
    string TestDuration { get; set; }

    bool IsTestDurationInHours { get; set; }

    string IdlePeriods { get; set; }

    string ScheduleDescription1 { get; }

    string ScheduleDescription2 { get; }

    string ScheduleDescription3 { get; }

    string TestDurationInputTitle { get; }

    string IdleDurationInputTitle { get; }
}
