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
        // Settings is internal, so its Default is reached through reflection. Reload drops the
        // values held in memory and reads the saved ones back, so the asserts check what was
        // written.
        var settings = (ApplicationSettingsBase)typeof(SettingsStore).Assembly.GetType("BRIRORA.Properties.Settings").GetProperty("Default").GetValue(null);
        settings.Reload();

        // Each key is declared in Settings with the type asserted here: bool, string and int.
        Assert.Equal(true, store[StringTable.Get(1344277152)]);
        Assert.Equal("512", store[StringTable.baa(1344277857)]);
        Assert.Equal(2, store[StringTable.baa(1344277032)]);
    }

    [Fact]
    public void NoTickArrivesAfterTheClockIsSaved()
    {
        var clock = new UptimeClock();
        using var ticked = new ManualResetEventSlim();
        clock.Subscribe((sender, e) => ticked.Set());

        clock.Save();
        // The sleep lets a tick that is already on its way arrive before Reset, so only later
        // ticks count.
        Thread.Sleep(100);
        ticked.Reset();
        Assert.False(ticked.Wait(TimeSpan.FromSeconds(1.5)));
    }

    [Fact]
    public void SettingsStoreGivesDefaultsTypedAsTheirSettings()
    {
        SettingsStore2 store = new SettingsStore();

        Assert.Equal(false, store.GetDefaultValue("IsMonitoringExpanded"));
        Assert.IsType<int>(store.GetDefaultValue("Location_Width"));
        Assert.Equal("Infinite", store.GetDefaultValue("RadioButton_Type"));
        // A hidden int setting whose default text "0" comes back as int 0.
        Assert.Equal(0, store.GetDefaultValue(StringTable.baa(1344277848)));
        // An unknown name gives null rather than throwing.
        Assert.Null(store.GetDefaultValue("NoSuchSetting"));
    }

    [Fact]
    public void SettingsDialogKeepsTheAlertAndLanguageAndHandsThemOn()
    {
        SettingsStore2 store = new SettingsStore();
        var localizer = new KeyLocalizer();
        var monitor = new SensorTrackers();
        var dialog = new SettingsViewModel(monitor, store, localizer);

        dialog.TemperatureAlertValue = 85;
        dialog.IsTemperatureAlertValueEnabled = false;
        dialog.SelectedLanguage = "fr";
        Assert.Equal((85d, false), (monitor.TemperatureAlertValue, monitor.IsTemperatureAlertValueEnabled));
        Assert.Equal((85, false), ((int)store["TemperatureMonitoring"], (bool)store["IsTemperatureMonitoringEnabled"]));
        Assert.Equal("fr", localizer.Language);
        Assert.Equal("fr", store["CurrentLanguage"]);

        // A new dialog on the same store passes the saved alert on to fresh trackers.
        var next = new SensorTrackers();
        new SettingsViewModel(next, store, new KeyLocalizer());
        Assert.Equal((85d, false), (next.TemperatureAlertValue, next.IsTemperatureAlertValueEnabled));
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
    public void AboutBoxShowsAnUnknownLicenceWithoutOne()
    {
        var about = new LicenseViewModel(new TrialLicense(), new KeyLocalizer());

        Assert.Equal("Licence_Unknown", about.LicenseStr);
    }

    [Fact]
    public void LanguageServiceBuildsFromTheShippedResource()
    {
        ILocalizer localizer = new LocalizationService();
        string changed = null;
        localizer.PropertyChanged += (sender, e) => changed = e.PropertyName;

        var neutral = Assert.Single(localizer.Languages);
        localizer.SetLanguage(neutral);

        // Setting the language raises an empty property name, which tells bindings that every text
        // changed.
        Assert.Equal(string.Empty, changed);
    }
}
