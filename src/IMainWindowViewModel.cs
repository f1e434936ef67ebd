/*
 * Defines the main window's view model. It holds child view models for schedule, test selection,
 * system info, usage, progress, summary, status, report, waiting, settings and about, plus a
 * report file store. It exposes ICommands for starting and cancelling a test, saving or discarding
 * a report, settings, screenshots and a test command. Visibility values toggle the stop,
 * save-or-back, save, maximize and restore controls, and settable ints carry window position and
 * size beside a maximized flag.
 */
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;

public interface IMainWindowViewModel : INotifyPropertyChanged
{
    string Title { get; set; }

    SystemInfoModel SysInfo { get; set; }

    ITestScheduleViewModel TestScheduleUserControlViewModel { get; set; }

    ITestSelectionViewModel TestAggregatorUserControlViewModel { get; set; }

    ISysInfoViewModel SysInfoUserControlViewModel { get; set; }

    /// <summary>
    /// The usage aggregator is typed as the CardViewModelBase class, not as an interface like its
    /// sibling child view models.
    /// </summary>
    CardViewModelBase UsageAggregatorUserControlViewModel { get; set; }

    ITestProgressViewModel TestProgressUserControlViewModel { get; set; }

    ITestSummaryViewModel TestSummaryUserControlViewModel { get; set; }

    IErrorStatus TestStatusUserControlViewModel { get; set; }

    ITestReportViewModel TestReportUserControlViewModel { get; set; }

    IWaitingViewModel WaitingUserControlViewModel { get; set; }

    ISettingsViewModel SettingsUserControlViewModel { get; set; }

    IReportFileStore TestReportProvider { get; set; }

    string MonitoringLabel { get; }

    ICommand StartTestCommand { get; }

    ICommand CancelTestCommand { get; }

    ICommand DontSaveReportCommand { get; }

    ICommand SaveReportCommand { get; }

    ICommand OpenSettingsCommand { get; }

    ICommand TestCommand { get; }

    Visibility IsStopTestVisible { get; }

    Visibility IsSaveOrGoBackVisible { get; }

    Visibility SaveReportVisibility { get; }

    string VersionStr { get; }

    bool IsMonitoringExpanded { get; set; }

    int Top { get; set; }

    int Left { get; set; }

    ICommand ScreenShotCommand { get; }

    string ScreenshotToolTip { get; }

    string SettingsToolTip { get; }

    string MinimizeToolTip { get; }

    string CloseToolTip { get; }

    IAboutTexts AboutUserControlViewModel { get; set; }

    string AboutToolTip { get; }

    bool IsLoading { get; }

    int Height { get; set; }

    int Width { get; set; }

    string MaximizeToolTip { get; }

    /// <summary>
    /// IsMaximized is settable while the maximize and restore button visibilities are read-only, so
    /// the type leaves their pairing to the implementer.
    /// </summary>
    bool IsMaximized { get; set; }

    Visibility IsMaximizeButtonVisible { get; }

    Visibility IsRestoreButtonVisible { get; }

    string RestoreToolTip { get; }

    /// <summary>
    /// RefreshViews is the only method; every other member is a property.
    /// </summary>
    void RefreshViews();
}
