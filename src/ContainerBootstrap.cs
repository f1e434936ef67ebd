/*
 * Builds the Simple Injector container that supplies the application's services and view models.
 * Each Register call maps a service type to the class the container creates for it. Constructor
 * parameters are filled from other registrations when an instance is first resolved, so the order
 * of these calls does not matter. Nearly every mapping is a singleton; the main window view model
 * and the shell window are not. Three trace messages mark progress, and Verify runs last, so a
 * missing or unbuildable dependency fails here rather than on first use.
 */
using App.Charts;
using SimpleInjector;

public static class ContainerBootstrap
{
    /// <summary>
    /// The trace attribute's hooks are empty, so marking this method adds no behaviour.
    /// </summary>
    [MethodTrace]
    public static Container BuildContainer()
    {
        // Each call makes a fresh container, so two calls never share instances.
        var container = new Container();
        // Lifestyle.Singleton gives one instance per container, and every consumer of the service
        // type reuses it.
        container.Register<ApplicationState, UptimeClock>(Lifestyle.Singleton);
        container.Register<ILocalizer, LocalizationService>(Lifestyle.Singleton);
        container.Register<SettingsStore2, SettingsStore>(Lifestyle.Singleton);
        container.Register<AutoStartService, TrialLicense>(Lifestyle.Singleton);
        // Both texts of each progress message come from the string table by id; the second id is
        // the same in all three messages.
        TraceLog.LogMessage(StringTable.Get(1344283647), StringTable.Get(1344283584));
        container.Register<SensorContext, HardwareInfo>(Lifestyle.Singleton);
        container.Register<ICpuUsageProvider, BenchmarkEngine>(Lifestyle.Singleton);
        container.Register<IResultStore, MemoryViewModel>(Lifestyle.Singleton);
        container.Register<IGpuUsageProvider, ReportWriter>(Lifestyle.Singleton);
        // This is resolved through its base type. Its constructor needs the CPU, memory and GPU
        // usage providers and the localizer, all of which are registered in this method as
        // singletons.
        container.Register<CardViewModelBase, SystemUsageViewModel>(Lifestyle.Singleton);
        TraceLog.LogMessage(StringTable.Get(1344283613), StringTable.Get(1344283584));
        container.Register<CpuInfo, SensorReader>(Lifestyle.Singleton);
        container.Register<GpuInfo, GpuMetrics>(Lifestyle.Singleton);
        container.Register<ILogSink, LogSink>(Lifestyle.Singleton);
        container.Register<IDeviceScanner, DeviceScanner>(Lifestyle.Singleton);
        container.Register<DxAdapterInfo, GpuDeviceEnumerator>(Lifestyle.Singleton);
        container.Register<SystemInfoModel, SystemSensors>(Lifestyle.Singleton);
        container.Register<CpuTestBase, StressTestRunner>(Lifestyle.Singleton);
        container.Register<BenchmarkSettings, BenchmarkRunner>(Lifestyle.Singleton);
        container.Register<DisplayInfo, GpuStressTest>(Lifestyle.Singleton);
        container.Register<IThemeProvider, StressTestRunner2>(Lifestyle.Singleton);
        container.Register<ITestRunner, TestController>(Lifestyle.Singleton);
        container.Register<ScheduleConfig, TestSchedule>(Lifestyle.Singleton);
        container.Register<ISensorTrackersViewModel, SensorMonitorViewModel>(Lifestyle.Singleton);
        container.Register<IReportFileStore, ScreenshotExporter>(Lifestyle.Singleton);
        container.Register<ILinkCardViewModel, LinkCardViewModel>(Lifestyle.Singleton);
        container.Register<IAboutTexts, LicenseViewModel>(Lifestyle.Singleton);
        container.Register<AboutViewModelBase, AboutViewModel>(Lifestyle.Singleton);
        container.Register<IWaitingViewModel, CountdownViewModel>(Lifestyle.Singleton);
        container.Register<ISettingsViewModel, SettingsViewModel>(Lifestyle.Singleton);
        container.Register<ICpuOcctSummaryViewModel, CpuLandaraSummaryViewModel>(Lifestyle.Singleton);
        container.Register<IThreadInfoViewModel, SystemInfoViewModel>(Lifestyle.Singleton);
        container.Register<IGpu3DSummaryViewModel, DisplaySettingsViewModel>(Lifestyle.Singleton);
        container.Register<IPowerSupplySummaryViewModel, DisplayInfoViewModel>(Lifestyle.Singleton);
        container.Register<IInfiniteSummaryViewModel, UptimeViewModel>(Lifestyle.Singleton);
        container.Register<ITimedSummaryViewModel, TestStatusViewModel2>(Lifestyle.Singleton);
        container.Register<ITimedWithIdleSummaryViewModel, TestStatusViewModel>(Lifestyle.Singleton);
        container.Register<IScheduleSummaryViewModel, ScheduleSummaryViewModel>(Lifestyle.Singleton);
        container.Register<IInfiniteScheduleViewModel, ScheduleLabelViewModel>(Lifestyle.Singleton);
        container.Register<ITimedScheduleViewModel, TimedTestViewModel>(Lifestyle.Singleton);
        container.Register<ITimedWithIdleScheduleViewModel, TestScheduleViewModel>(Lifestyle.Singleton);
        container.Register<ITestScheduleViewModel, ScheduleTypeViewModel>(Lifestyle.Singleton);
        container.Register<ITestReportViewModel, TestReportViewModel>(Lifestyle.Singleton);
        container.Register<ICpuLandaraViewModel, StressTestSettingsViewModel>(Lifestyle.Singleton);
        container.Register<ICpuLinpackViewModel, SystemSettingsViewModel>(Lifestyle.Singleton);
        container.Register<IGpu3DViewModel, GraphicsSettingsViewModel>(Lifestyle.Singleton);
        container.Register<IPowerSupplyViewModel, SmbiosReader>(Lifestyle.Singleton);
        container.Register<ITestSelectionViewModel, TestSelectionViewModel>(Lifestyle.Singleton);
        container.Register<ITestProgressViewModel, TestProgressViewModel>(Lifestyle.Singleton);
        container.Register<ITestSummaryViewModel, TestSummaryViewModel>(Lifestyle.Singleton);
        container.Register<IErrorStatus, DisplayFormatter>(Lifestyle.Singleton);
        container.Register<ICpuGraphViewModel, CpuInfoViewModel>(Lifestyle.Singleton);
        container.Register<IGpuGraphViewModel, GpuChartsViewModel>(Lifestyle.Singleton);
        container.Register<IFrequencyGraphViewModel, ClockViewModel>(Lifestyle.Singleton);
        container.Register<ITemperatureGraphViewModel, TemperatureViewModel>(Lifestyle.Singleton);
        container.Register<IVoltageGraphViewModel, VoltageViewModel>(Lifestyle.Singleton);
        container.Register<IPowerGraphViewModel, AboutHost>(Lifestyle.Singleton);
        container.Register<IFanGraphViewModel, FanViewModel>(Lifestyle.Singleton);
        container.Register<ISensorTableViewModel, SensorPanelViewModel>(Lifestyle.Singleton);
        container.Register<ISysInfoViewModel, SysInfoMonitorViewModel>(Lifestyle.Singleton);
        // No lifestyle is given, so the Simple Injector default applies: transient, which makes a
        // new main window view model on each resolve.
        container.Register<IMainWindowViewModel, MainViewModel>();
        // Registers the concrete window type so it can be resolved with its dependencies injected;
        // it is also transient.
        container.Register<ShellWindow>();
        TraceLog.LogMessage(StringTable.Get(1344283552), StringTable.Get(1344283584));
        // Verify builds every registration once and throws if any cannot be created, for example
        // when a constructor asks for a type with no registration. After it runs, the container
        // accepts no further registrations.
        container.Verify();
        return container;
    }
}
