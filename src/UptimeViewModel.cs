using System.ComponentModel;

/// <summary>
/// Summary of an infinite run: the time it has run and its errors.
/// </summary>
public sealed class UptimeViewModel : IInfiniteSummaryViewModel
{
    private readonly ITestRunner testRunner;
    private readonly ILocalizer localizer;

    public UptimeViewModel(ITestRunner testRunner, ILocalizer localizer)
    {
        this.testRunner = testRunner;
        this.localizer = localizer;
        // The runner's time and errors change during the run, so each change refreshes the texts.
        this.testRunner.PropertyChanged += (sender, e) => RaisePropertyChanged(string.Empty);
        this.localizer.PropertyChanged += (sender, e) => RaisePropertyChanged(string.Empty);
    }

    public string ElapsedTime => testRunner.ElapsedTime.ToReadableString();

    public string Errors => testRunner.Errors + " " + localizer["Stats_Errors"];

    public string InfiniteLabel => localizer["Test_Infinite"];

    public event PropertyChangedEventHandler PropertyChanged;

    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
