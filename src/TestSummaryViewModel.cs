/*
 * Picks which of four summary panels to show, along with an icon and a heading, from the runtime
 * type of the test selected in the selection view model. The four panel view models come in
 * through the constructor and are exposed unchanged. Only the selection view model is watched.
 * When it reports SelectedTestViewModel or an empty name, all six derived properties are raised
 * again, because each one re-runs its type check against SelectedTest.
 */
using System.ComponentModel;
using System.Windows;
using MaterialDesignThemes.Wpf;

public sealed class TestSummaryViewModel : ITestSummaryViewModel, INotifyPropertyChanged
{
    private readonly ITestSelectionViewModel m_testSelectionViewModel;

    public TestSummaryViewModel(ITestSelectionViewModel testSelectionViewModel,
        ICpuOcctSummaryViewModel cpuOcctSummaryViewModel,
        IThreadInfoViewModel cpuLinpackSummaryViewModel,
        IGpu3DSummaryViewModel gpu3DSummaryViewModel,
        IPowerSupplySummaryViewModel powerSupplySummaryViewModel)
    {
        m_testSelectionViewModel = testSelectionViewModel;
        CpuOcctSummaryUserControlViewModel = cpuOcctSummaryViewModel;
        CpuLinpackSummaryUserControlViewModel = cpuLinpackSummaryViewModel;
        Gpu3DSummaryUserControlViewModel = gpu3DSummaryViewModel;
        PowerSupplySummaryUserControlViewModel = powerSupplySummaryViewModel;
        m_testSelectionViewModel.PropertyChanged += ShowSelected;
    }

    public ICpuOcctSummaryViewModel CpuOcctSummaryUserControlViewModel { get; private set; }
    public IThreadInfoViewModel CpuLinpackSummaryUserControlViewModel { get; private set; }
    public IGpu3DSummaryViewModel Gpu3DSummaryUserControlViewModel { get; private set; }
    public IPowerSupplySummaryViewModel PowerSupplySummaryUserControlViewModel { get; private set; }
    /// <summary>
    /// If the selection or its view model is null, this yields null, and null matches none of the
    /// type patterns below.
    /// </summary>
    private BenchmarkTest SelectedTest => m_testSelectionViewModel?.SelectedTestViewModel?.Test;

    /// <summary>
    /// These checks do not exclude one another, so a test that matches more than one type makes
    /// more than one panel visible.
    /// </summary>
    public Visibility IsCpuOcctSummaryVisible =>
        SelectedTest is CpuTestBase ?
            Visibility.Visible :
            Visibility.Collapsed;

    public Visibility IsCpuLinpackSummaryVisible =>
        SelectedTest is BenchmarkSettings ?
        Visibility.Visible :
        Visibility.Collapsed;

    /// <summary>
    /// A FileStore implements DisplayInfo, so selecting one shows this panel with the Gpu icon and
    /// the "3D GPU OCCT Summary" heading.
    /// </summary>
    public Visibility IsGpu3DSummaryVisible =>
        SelectedTest is DisplayInfo ?
            Visibility.Visible :
            Visibility.Collapsed;

    public Visibility IsPowerSupplySummaryVisible =>
        SelectedTest is IThemeProvider ?
            Visibility.Visible :
            Visibility.Collapsed;

    public PackIconKind TestIcon
    {
        get
        {
            // The first matching case wins, so a test that is both CpuTestBase and DisplayInfo
            // gets the Chip icon.
            switch (SelectedTest)
            {
                case CpuTestBase _:
                case BenchmarkSettings _:
                    return PackIconKind.Chip;
                case DisplayInfo _:
                    return PackIconKind.Gpu;
                // This branch covers null and every unmatched type, so Flash appears even when the
                // power-supply panel is collapsed.
                default:
                    return PackIconKind.Flash;
            }
        }
    }

    public string TestName
    {
        get
        {
            switch (SelectedTest)
            {
                case CpuTestBase _:
                    return "CPU OCCT Summary";
                case BenchmarkSettings _:
                    return "CPU Linpack Summary";
                case DisplayInfo _:
                    return "3D GPU OCCT Summary";
                // A null selection also falls here, so this heading shows while no panel is
                // visible.
                default:
                    return "Power Supply Summary";
            }
        }
    }

    private void ShowSelected(object sender, PropertyChangedEventArgs e)
    {
        // Other property names from the selection view model are ignored, since none of the six
        // properties depends on them.
        if (e.PropertyName == nameof(ITestSelectionViewModel.SelectedTestViewModel) || e.PropertyName == string.Empty)
        {
            RaisePropertyChanged(nameof(IsCpuOcctSummaryVisible));
            RaisePropertyChanged(nameof(IsCpuLinpackSummaryVisible));
            RaisePropertyChanged(nameof(IsGpu3DSummaryVisible));
            RaisePropertyChanged(nameof(IsPowerSupplySummaryVisible));
            RaisePropertyChanged(nameof(TestIcon));
            RaisePropertyChanged(nameof(TestName));
        }
    }

    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;
    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion
}
