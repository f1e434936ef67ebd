/*
 * Offers three schedule kinds, infinite, timed and timed with idle periods, each with a child view
 * model, a label, a settable bool flag and a read-only Visibility, plus a card title.
 */
using System.ComponentModel;
using System.Windows;

public interface ITestScheduleViewModel : INotifyPropertyChanged
{
    string CardTitle { get; }

    ITimedScheduleViewModel TimedScheduleUserControlViewModel { get; }

    ITimedWithIdleScheduleViewModel TimedWithIdlePeriodsScheduleUserControlViewModel { get; }

    IInfiniteScheduleViewModel InfiniteScheduleUserControlViewModel { get; }

    string InfiniteLabel { get; }

    string TimedLabel { get; }

    string TimedWithIdlePeriodsLabel { get; }

    /// <summary>
    /// The three flags are independent settable bools; the type itself does not keep just one of
    /// them true.
    /// </summary>
    bool IsInfinite { get; set; }

    bool IsTimed { get; set; }

    bool IsTimedWithIdlePeriods { get; set; }

    Visibility IsInfiniteVisibility { get; }

    Visibility IsTimedVisibility { get; }

    Visibility IsTimedWithIdlePeriodsVisibility { get; }
}
