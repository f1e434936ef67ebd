/*
 * Exposes read-only elapsed time, error, idle period and label strings.
 */
using System.ComponentModel;

public interface ITimedWithIdleSummaryViewModel : INotifyPropertyChanged
{
    string ElapsedTime { get; }

    string Errors { get; }

    string IdlePeriod { get; }

    string TimedWithIdlePeriodsLabel { get; }
}
