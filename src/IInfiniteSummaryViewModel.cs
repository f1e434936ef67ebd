/*
 * Exposes read-only elapsed time, error and label strings for an infinite-schedule summary.
 */
using System.ComponentModel;

public interface IInfiniteSummaryViewModel : INotifyPropertyChanged
{
    string ElapsedTime { get; }

    string Errors { get; }

    string InfiniteLabel { get; }
}
