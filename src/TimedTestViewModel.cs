/*
 * Holds the timed test length as a number plus an hours-or-minutes flag and saves both in the
 * settings store. After every change it converts them into ScheduleConfig.TimedTestTime. Minutes
 * mode keeps a floor of 5, and any input caps at 9999. Localized captions are re-read when the
 * localizer changes.
 */
using System;
using System.ComponentModel;

public sealed class TimedTestViewModel : ITimedScheduleViewModel, INotifyPropertyChanged
{
    private readonly SettingsStore2 settings;
    private readonly ILocalizer localizer;
    private readonly ScheduleConfig scheduleConfig;
    private int testDuration;
    private bool isTestDurationInHours;

    public TimedTestViewModel(ScheduleConfig scheduleConfig,
        SettingsStore2 settings,
        ILocalizer localizer)
    {
        this.scheduleConfig = scheduleConfig;
        this.settings = settings;
        this.localizer = localizer;

        // The unit flag is loaded before the duration so the duration setter applies the minutes
        // floor against the right mode; the bool cast throws if the stored value is missing or not
        // a bool.
        IsTestDurationInHours = (bool)this.settings[
            StringTable.Get(1344277152)];
        TestDuration = (string)this.settings[
            StringTable.Get(1344277188)];
        this.localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    public string ScheduleDescription1 =>
        localizer[StringTable.Get(1344299851)];

    public string ScheduleDescription2 =>
        localizer[StringTable.Get(1344299868)];

    public string TestDurationInputTitle =>
        localizer[StringTable.Get(1344299809)];

    public bool IsTestDurationInHours
    {
        get => isTestDurationInHours;
        set
        {
            isTestDurationInHours = value;
            // Switching to minutes raises a smaller count to 5, e.g. 2 hours becomes 5 minutes,
            // but only the field changes here; the stored duration text stays as it was until
            // TestDuration is set.
            if (!isTestDurationInHours && testDuration < 5)
                testDuration = 5;
            settings[
                    StringTable.Get(1344277152)] =
                value;
            UpdateTimedTestTime();
            RaisePropertyChanged(StringTable.Get(1344299785));
            RaisePropertyChanged(StringTable.Get(1344299802));
        }
    }

    public string TestDuration
    {
        get
        {
            // Zero can only arise in hours mode and reads back as null, so the input shows empty.
            if (testDuration == 0) return null;
            return testDuration.ToString();
        }
        set
        {
            // Unparsable or negative text becomes 0 and values cap at 9999, e.g. "abc" in minutes
            // mode stores "5".
            if (!int.TryParse(value, out var duration)) duration = 0;
            if (duration > 9999) duration = 9999;
            if (duration < 0) duration = 0;
            testDuration = duration;
            if (!isTestDurationInHours && testDuration < 5)
                testDuration = 5;
            // The stored text is the clamped value, so the setting matches the field, e.g. input
            // "12000" saves "9999".
            settings[
                    StringTable.Get(1344277188)] =
                testDuration.ToString();
            UpdateTimedTestTime();
            RaisePropertyChanged(StringTable.Get(1344299785));
            RaisePropertyChanged(StringTable.Get(1344299802));
        }
    }

    public void UpdateTimedTestTime()
    {
        // For example, 90 in minutes mode gives 1:30:00 and 3 in hours mode gives 3:00:00; the
        // longest possible time is 9999 hours.
        scheduleConfig.TimedTestTime = isTestDurationInHours
            ? new TimeSpan(testDuration, 0, 0)
            : new TimeSpan(0, testDuration, 0);
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string PropertyName)
    {
        PropertyChanged?.Invoke(this,
            new PropertyChangedEventArgs(PropertyName));
    }

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(string.Empty);
    }
}
