/*
 * Exposes read-only elapsed time, error and timed label strings.
 */
using System.ComponentModel;

public interface ITimedSummaryViewModel : INotifyPropertyChanged
{
    string ElapsedTime { get; }

    string Errors { get; }

    string TimedLabel { get; }
}
