/*
 * Tracks which of four load tests is selected and hands out the matching injected test view model.
 * SelectedTestType is the single point of change: it saves the choice under "LastMode" in the
 * settings store, maps it to a view model, and raises a change with an empty name. That empty name
 * makes every binding re-read, including the four Is...Selected flags, which are derived from the
 * selected type. Their setters act only on true, which suits radio-button bindings. Localized
 * texts refresh the same way when the localizer's language changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MaterialDesignThemes.Wpf;

public sealed class TestSelectionViewModel : ITestSelectionViewModel, INotifyPropertyChanged
{
    private LoadTestKind _selectedTestType;
    
    private readonly ICpuLandaraViewModel _cpuLandaraUserControlViewModel;
    private readonly ICpuLinpackViewModel _cpuLinpackUserControlViewModel;
    private readonly IGpu3DViewModel _gpu3DUserControlViewModel;
    private readonly IPowerSupplyViewModel _powerSupplyUserControlViewModel;
    private readonly SettingsStore2 _configurationService;
    private readonly ILocalizer _languageService;

    private ITestViewModel _selectedTestViewModel;

    [MethodTrace]
    public TestSelectionViewModel(ICpuLandaraViewModel cpuLandaraUserControlViewModel,
        ICpuLinpackViewModel cpuLinpackUserControlViewModel,
        IGpu3DViewModel gpu3DUserControlViewModel,
        IPowerSupplyViewModel powerSupplyUserControlViewModel,
        SettingsStore2 configurationService,
        ILocalizer languageService)
    {
        _cpuLandaraUserControlViewModel = cpuLandaraUserControlViewModel;
        _cpuLinpackUserControlViewModel = cpuLinpackUserControlViewModel;
        _gpu3DUserControlViewModel = gpu3DUserControlViewModel;
        _powerSupplyUserControlViewModel = powerSupplyUserControlViewModel;
        _configurationService = configurationService;
        _languageService = languageService;

        // A missing, empty or unrecognised "LastMode" value falls back to the Landara test, so an
        // old or edited settings file still opens.
        if (!Enum.TryParse((string)_configurationService["LastMode"], out _selectedTestType))
            _selectedTestType = LoadTestKind.CpuLandara;

        // Assigning through the property rather than the field sets SelectedTestViewModel and
        // writes the value back. For example, an unreadable "LastMode" ends up saved as
        // "CpuLandara".
        SelectedTestType = _selectedTestType;

        _languageService.PropertyChanged += OnLanguageServicePropertyChanged;
    }

    public ICpuLandaraViewModel CpuLandaraUserControlViewModel => _cpuLandaraUserControlViewModel;
    public ICpuLinpackViewModel CpuLinpackUserControlViewModel => _cpuLinpackUserControlViewModel;
    public IGpu3DViewModel Gpu3DUserControlViewModel => _gpu3DUserControlViewModel;
    public IPowerSupplyViewModel PowerSupplyUserControlViewModel => _powerSupplyUserControlViewModel;

    public string CardTitle => _languageService["CardTitle"];

    public string CpuLandaraDescriptionToolTip => _languageService["CpuLandaraDescriptionToolTip"];
    public string CpuLinpackDescriptionToolTip => _languageService["CpuLinpackDescriptionToolTip"];
    public string Gpu3DDescriptionToolTip => _languageService["Gpu3DDescriptionToolTip"];
    public string PowerSupplyDescriptionToolTip => _languageService["PowerSupplyDescriptionToolTip"];

    public LoadTestKind SelectedTestType
    {
        get => _selectedTestType;
        set
        {
            _selectedTestType = value;
            // Written on every assignment, including the one from the constructor.
            _configurationService["LastMode"] = value.ToString();

            switch (value)
            {
                case LoadTestKind.CpuLandara:
                    SelectedTestViewModel = CpuLandaraUserControlViewModel;
                    break;
                case LoadTestKind.CpuLinpack:
                    SelectedTestViewModel = CpuLinpackUserControlViewModel;
                    break;
                case LoadTestKind.Gpu3D:
                    SelectedTestViewModel = Gpu3DUserControlViewModel;
                    break;
                case LoadTestKind.PowerSupply:
                    SelectedTestViewModel = PowerSupplyUserControlViewModel;
                    break;
                // Reached by an undefined enum value, such as a numeric "LastMode" like "9", which
                // Enum.TryParse accepts. The Landara view model is shown, but the stored type
                // stays 9 and no Is...Selected flag is true.
                default:
                    SelectedTestViewModel = CpuLandaraUserControlViewModel;
                    break;
            }
            // An empty property name tells bindings that all properties changed. This is how
            // SelectedTestViewModel, whose setter raises nothing, and the derived flags get
            // refreshed.
            RaisePropertyChanged(string.Empty);
        }
    }

    public bool IsCpuLandaraSelected
    {
        get => _selectedTestType == LoadTestKind.CpuLandara;
        set
        {
            // Only true acts. A false write, as when another option gets checked, names no type
            // and leaves the selection unchanged. The three flags below follow the same rule.
            if (value)
                SelectedTestType = LoadTestKind.CpuLandara;
        }
    }

    public bool IsCpuLinpackSelected
    {
        get => _selectedTestType == LoadTestKind.CpuLinpack;
        set
        {
            if (value)
                SelectedTestType = LoadTestKind.CpuLinpack;
        }
    }

    public bool IsGpu3DSelected
    {
        get => _selectedTestType == LoadTestKind.Gpu3D;
        set
        {
            if (value)
                SelectedTestType = LoadTestKind.Gpu3D;
        }
    }

    public bool IsPowerSupplySelected
    {
        get => _selectedTestType == LoadTestKind.PowerSupply;
        set
        {
            if (value)
                SelectedTestType = LoadTestKind.PowerSupply;
        }
    }

    public ITestViewModel SelectedTestViewModel
    {
        get => _selectedTestViewModel;
        // Only SelectedTestType assigns this, which keeps the view model paired with the selected
        // type.
        private set { _selectedTestViewModel = value; }
    }


    /// <summary>
    /// These display names are fixed rather than taken from the localizer, so they read the same in
    /// every language.
    /// </summary>
    public string CpuLandaraName { get; } = "LANDARA";
    public PackIconKind CpuLandaraIconKind { get; } = PackIconKind.Chip;

    public string CpuLinpackName { get; } = "LINPACK";
    public PackIconKind CpuLinpackIconKind { get; } = PackIconKind.Chip;

    public string Gpu3DName { get; } = "3D";
    public PackIconKind Gpu3DIconKind { get; } = PackIconKind.Gpu;
    
    public string PowerSupplyName { get; } = "PSU";
    public PackIconKind PowerSupplyIconKind { get; } = PackIconKind.Flash;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string s)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(s));
    }

    private void OnLanguageServicePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(string.Empty);
    }
}
