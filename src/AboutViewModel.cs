using System.ComponentModel;

/// <summary>
/// The update notice's texts; the versions come from UpdateChecker.
/// </summary>
public sealed class AboutViewModel : AboutViewModelBase
{
    private readonly ILocalizer localizer;

    public AboutViewModel(ILocalizer localizer)
    {
        this.localizer = localizer;
        // An empty property name tells bindings that every property changed, so all texts are read
        // again in the new language.
        this.localizer.PropertyChanged += (sender, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
    }

    public string UpdateLabel => localizer[nameof(UpdateLabel)];

    public string CurrentVersion => UpdateChecker.GetVersionLabel();

    public string LatestVersion => UpdateChecker.LatestVersion;

    public event PropertyChangedEventHandler PropertyChanged;
}
