/*
 * Exposes read-only thread count, memory, thread label and version strings.
 */
using System.ComponentModel;

public interface IThreadInfoViewModel : INotifyPropertyChanged
{
    string ThreadCount { get; }

    string Memory { get; }

    string ThreadLabel { get; }

    string Version { get; }
}
