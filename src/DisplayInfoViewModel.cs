/*
 * Presents the CPU instruction set, the screen resolution, and a fullscreen icon and caption for
 * binding. Each value is computed on every read from the theme provider and the localizer. Any
 * change on either of them raises a notification with an empty property name, so every bound value
 * is recomputed.
 */
using System.ComponentModel;
using App.Charts;
using MaterialDesignThemes.Wpf;

public sealed class DisplayInfoViewModel : IPowerSupplySummaryViewModel, INotifyPropertyChanged
{
    private readonly IThemeProvider themeProvider;
    private readonly SystemInfoModel systemInfo;
    private readonly ILocalizer localizer;

    public DisplayInfoViewModel(IThemeProvider themeProvider,
        SystemInfoModel systemInfo,
        ILocalizer localizer)
    {
        this.themeProvider = themeProvider;
        this.systemInfo = systemInfo;
        this.localizer = localizer;

        this.themeProvider.PropertyChanged += OnThemePropertyChanged;
        this.localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }


    public string InstructionSet =>
        GetInstructionSetName(themeProvider.CpuOcctInstructionSet);

    private string GetInstructionSetName(AvxSupport instructionSet)
    {
        // Maps each AvxSupport value to a fixed string that does not go through the localizer; any
        // value without a case here takes the default entry.
        switch (instructionSet)
        {
            case AvxSupport.Avx:
                return StringTable.Get(1344299376);
            case AvxSupport.Avx2:
                return StringTable.Get(1344299338);
            case AvxSupport.Avx512:
                return StringTable.Get(1344299335);
            default:
                return StringTable.Get(1344299346);
        }
    }

    /// <summary>
    /// Concatenation formats both numbers with their default ToString, e.g. ResX 1920 and ResY 1080
    /// give 1920, then the separator string, then 1080.
    /// </summary>
    public string Resolution => themeProvider.ResX +
                                StringTable.Get(1344275326) +
                                themeProvider.ResY;

    /// <summary>
    /// The icon and the caption both switch on IsFullScreen, so they stay paired: when not
    /// fullscreen, WindowRestore goes with the first localized key.
    /// </summary>
    public PackIconKind FullscreenIcon => !themeProvider.IsFullScreen
        ? PackIconKind.WindowRestore
        : PackIconKind.Fullscreen;

    public string Fullscreen => !themeProvider.IsFullScreen
        ? localizer[StringTable.Get(1344299297)]
        : localizer[StringTable.Get(1344299277)];


    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string PropertyName)
    {
        var propertyChangedEventHandler = PropertyChanged;
        propertyChangedEventHandler?.Invoke(this,
            new PropertyChangedEventArgs(PropertyName));
    }

    private void OnThemePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Any theme property change, even one unrelated to these values, refreshes all bindings.
        RaisePropertyChanged(string.Empty);
    }

    private void OnLocalizerPropertyChanged(object sender,
        PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(string.Empty);
    }
}
