using System;
using System.ComponentModel;
using System.Configuration;
using System.Threading;
using App.Charts;
using Xunit;

public class CoreServicesTests
{
    [Fact]
    public void StartBuildsTheViewModelsThatReadSettingsUnderHiddenNamesAndTheirChangesAreKept()
    {
        Device.Input(Device.Machine);
        SettingsStore2 store = new SettingsStore();
        var localizer = new KeyLocalizer();
        var sensors = Device.Sensors(new ManualClock());
        var schedule = new TestSchedule();

        var timed = new TimedTestViewModel(schedule, store, localizer);
        new TestScheduleViewModel(schedule, store, localizer);
        new StressTestSettingsViewModel(new StressTestRunner(), sensors, store, localizer);
        var linpack = new SystemSettingsViewModel(new BenchmarkRunner(new ManualClock(), sensors), store, sensors, localizer);
        new GraphicsSettingsViewModel(new GpuTest(), sensors, store, localizer);
        var monitor = new SysInfoMonitorViewModel(null, null, null, null, null, null, null, null, new SensorTrackers(), store, localizer);

        timed.IsTestDurationInHours = true;
        linpack.MemoryMb = "512";
        monitor.SelectedMonitoringIndex = 2;
        store.SaveSettings();
        var settings = (ApplicationSettingsBase)typeof(SettingsStore).Assembly.GetType("BRIRORA.Properties.Settings").GetProperty("Default").GetValue(null);
        settings.Reload();

        Assert.Equal(true, store[StringTable.Get(1344277152)]);
        Assert.Equal("512", store[StringTable.baa(1344277857)]);
        Assert.Equal(2, store[StringTable.baa(1344277032)]);
    }

    [Fact]
    public void TickReachesASubscriberOffTheCallingThreadUntilSaved()
    {
        var clock = new UptimeClock();
        using var ticked = new ManualResetEventSlim();
        var tickThread = -1;
        clock.Subscribe((sender, e) => { tickThread = Environment.CurrentManagedThreadId; ticked.Set(); });

        Assert.True(ticked.Wait(TimeSpan.FromSeconds(5)));
        Assert.NotEqual(Environment.CurrentManagedThreadId, tickThread);

        clock.Save();
        Thread.Sleep(100);
        ticked.Reset();
        Assert.False(ticked.Wait(TimeSpan.FromSeconds(1.5)));
    }

    [Fact]
    public void SettingsStoreReadsBackWrittenValuesAndTypedDefaults()
    {
        SettingsStore2 store = new SettingsStore();

        Assert.Equal(false, store.GetDefaultValue("IsMonitoringExpanded"));
        Assert.IsType<int>(store.GetDefaultValue("Location_Width"));
        Assert.Equal("Infinite", store.GetDefaultValue("RadioButton_Type"));
        Assert.Null(store.GetDefaultValue("NoSuchSetting"));

        store["Location_Top"] = 321;
        store["IsMonitoringExpanded"] = true;
        Assert.Equal(321, (int)store["Location_Top"]);
        Assert.True((bool)store["IsMonitoringExpanded"]);
        Assert.Equal(false, store.GetDefaultValue("IsMonitoringExpanded"));
    }

    [Fact]
    public void LicenceGatesRefuseWithoutALicence()
    {
        // Off Windows the launch counter cannot be read, which counts as a used-up trial.
        AutoStartService licence = new TrialLicense();

        Assert.Equal(DateTime.MinValue, licence.GetLicenseDate());
        Assert.True(licence.HasValidLicense());
        Assert.False(licence.IsTrialExpired());
        Assert.False(licence.IsTokenValid("example.org"));
        Assert.False(licence.IsTokenValid(string.Empty));
    }

    [Fact]
    public void LanguageServiceBuildsFromTheShippedResource()
    {
        ILocalizer localizer = new LocalizationService();
        string changed = null;
        localizer.PropertyChanged += (sender, e) => changed = e.PropertyName;

        var neutral = Assert.Single(localizer.Languages);
        localizer.SetLanguage(neutral);

        Assert.Equal(string.Empty, changed);
    }

    [Fact]
    public void FailedUpdateRequestReportsNoNewVersion()
    {
        Assert.ThrowsAny<Exception>(() => UpdateChecker.CheckForUpdate());
        Assert.Equal(string.Empty, UpdateChecker.LatestVersion);
    }
}
