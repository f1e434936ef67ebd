/*
 * Exposes a settable test duration string with an hours flag, plus two description strings and an
 * input title.
 */
using System.ComponentModel;

public interface ITimedScheduleViewModel : INotifyPropertyChanged
{
    string TestDuration { get; set; }

    bool IsTestDurationInHours { get; set; }

    string ScheduleDescription1 { get; }

    string ScheduleDescription2 { get; }

    string TestDurationInputTitle { get; }
}
