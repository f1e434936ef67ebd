using System.ComponentModel;

/// <summary>
/// The update notice: the running version and the newer one that the update check found.
/// </summary>
public interface AboutViewModelBase : INotifyPropertyChanged
{
    string UpdateLabel { get; }

    string CurrentVersion { get; }

    string LatestVersion { get; }
}
