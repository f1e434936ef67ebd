/*
 * Describes a summary of the selected test: four per-test summary view models, each with a
 * Visibility, plus the test's icon kind and name.
 */
using System.ComponentModel;
using System.Windows;
using MaterialDesignThemes.Wpf;

public interface ITestSummaryViewModel : INotifyPropertyChanged
{
    Visibility IsCpuOcctSummaryVisible { get; }

    Visibility IsCpuLinpackSummaryVisible { get; }

    Visibility IsGpu3DSummaryVisible { get; }

    Visibility IsPowerSupplySummaryVisible { get; }

    ICpuOcctSummaryViewModel CpuOcctSummaryUserControlViewModel { get; }

    /// <summary>
    /// Typed as IThreadInfoViewModel, which carries the three strings of ICpuOcctSummaryViewModel
    /// plus Version.
    /// </summary>
    IThreadInfoViewModel CpuLinpackSummaryUserControlViewModel { get; }

    IGpu3DSummaryViewModel Gpu3DSummaryUserControlViewModel { get; }

    IPowerSupplySummaryViewModel PowerSupplySummaryUserControlViewModel { get; }

    PackIconKind TestIcon { get; }

    string TestName { get; }
}
