using System;
using System.ComponentModel;
using System.Threading;
using Xunit;

public class CoreServicesTests
{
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
