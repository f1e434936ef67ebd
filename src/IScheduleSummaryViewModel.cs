/*
 * Holds one summary view model for each schedule kind, infinite, timed and timed with idle
 * periods, each with a matching read-only Visibility, plus a card title string.
 */
using System.ComponentModel;
using System.Windows;

public interface IScheduleSummaryViewModel : INotifyPropertyChanged
{
    IInfiniteSummaryViewModel InfiniteScheduleSummaryUserControlViewModel { get; }

    ITimedSummaryViewModel TimedScheduleSummaryUserControlViewModel { get; }

    ITimedWithIdleSummaryViewModel TimedWithIdlePeriodsScheduleSummaryUserControlViewModel { get; }

    Visibility IsInfiniteVisibility { get; }

    Visibility IsTimedVisibility { get; }

    Visibility IsTimedWithIdlePeriodsVisibility { get; }

    string CardTitle { get; }
}
