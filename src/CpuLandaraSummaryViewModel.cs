using System.ComponentModel;

/// <summary>
/// Summary of the CPU test's options: its thread count and memory.
/// </summary>
public sealed class CpuLandaraSummaryViewModel : ICpuOcctSummaryViewModel
{
    private readonly CpuTestBase test;
    private readonly ILocalizer localizer;

    public CpuLandaraSummaryViewModel(CpuTestBase test, ILocalizer localizer)
    {
        this.test = test;
        this.localizer = localizer;
        // Every option change and a language change refresh all texts.
        this.test.PropertyChanged += (sender, e) => RaisePropertyChanged(string.Empty);
        this.localizer.PropertyChanged += (sender, e) => RaisePropertyChanged(string.Empty);
    }

    public string ThreadCount => test.ThreadCount.ToString();

    public string Memory => test.Memory.ToString();

    public string ThreadLabel => localizer["TestCpuLabel"];

    public event PropertyChangedEventHandler PropertyChanged;

    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
