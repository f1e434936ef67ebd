/*
 * Exposes only a schedule label string, with property change notification.
 */
using System.ComponentModel;

public interface IInfiniteScheduleViewModel : INotifyPropertyChanged
{
    string ScheduleLabel { get; }
}
