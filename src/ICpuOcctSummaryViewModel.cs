/*
 * Exposes read-only thread count, memory and thread label strings for a summary display.
 */
using System.ComponentModel;

public interface ICpuOcctSummaryViewModel : INotifyPropertyChanged
{
    string ThreadCount { get; }

    string Memory { get; }

    string ThreadLabel { get; }
}
