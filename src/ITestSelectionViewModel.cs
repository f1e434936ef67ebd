/*
 * Offers four tests, each with a child view model, a settable selected flag, a name, an icon kind
 * and a description tool tip. It also carries a settable LoadTestKind and a read-only
 * SelectedTestViewModel.
 */
using System.ComponentModel;
using MaterialDesignThemes.Wpf;

public interface ITestSelectionViewModel : INotifyPropertyChanged
{
    ICpuLandaraViewModel CpuLandaraUserControlViewModel { get; }

    ICpuLinpackViewModel CpuLinpackUserControlViewModel { get; }

    IGpu3DViewModel Gpu3DUserControlViewModel { get; }

    IPowerSupplyViewModel PowerSupplyUserControlViewModel { get; }

    /// <summary>
    /// SelectedTestType and the four selected flags are all settable, so the type alone does not
    /// keep them in agreement.
    /// </summary>
    LoadTestKind SelectedTestType { get; set; }

    bool IsCpuLandaraSelected { get; set; }

    bool IsCpuLinpackSelected { get; set; }

    bool IsGpu3DSelected { get; set; }

    bool IsPowerSupplySelected { get; set; }

    /// <summary>
    /// Typed as the common ITestViewModel, so a caller can reach the chosen test's BenchmarkTest
    /// through Test without knowing its concrete kind.
    /// </summary>
    ITestViewModel SelectedTestViewModel { get; }

    string CpuLandaraName { get; }

    PackIconKind CpuLandaraIconKind { get; }

    string CpuLinpackName { get; }

    PackIconKind CpuLinpackIconKind { get; }

    string Gpu3DName { get; }

    PackIconKind Gpu3DIconKind { get; }

    string PowerSupplyName { get; }

    PackIconKind PowerSupplyIconKind { get; }

    string CardTitle { get; }

    string CpuLandaraDescriptionToolTip { get; }

    string CpuLinpackDescriptionToolTip { get; }

    string Gpu3DDescriptionToolTip { get; }

    string PowerSupplyDescriptionToolTip { get; }
}
