/*
 * Builds every sensor chart model for the monitor views: single CPU, GPU and memory charts plus
 * grouped charts for temperature, voltage, fan, power and frequency sensors. Each chart is given
 * the same value 15 and a unit formatter. When the system info model reports a change, the charts
 * are refreshed on the UI thread, a test is started with the name of the first active temperature
 * tracker, and enabled temperature, voltage and fan readings go to the display info or the theme
 * provider. Grouped chart selections are written back to the settings store when they change and
 * when alert settings are applied.
 */
using App.Charts;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;

public sealed class SensorMonitorViewModel : ISensorTrackersViewModel, INotifyPropertyChanged
{
    private readonly SystemInfoModel systemInfo;
    private readonly ITestRunner testRunner;
    private readonly SettingsStore2 settings;
    private readonly DisplayInfo displayInfo;
    private readonly IThemeProvider themeProvider;

    [MethodTrace]
    public SensorMonitorViewModel(SystemInfoModel systemInfo,
        ITestRunner testRunner,
        SettingsStore2 settings,
        DisplayInfo displayInfo,
        IThemeProvider themeProvider)
    {
        this.systemInfo = systemInfo;
        this.testRunner = testRunner;
        this.settings = settings;
        this.displayInfo = displayInfo;
        this.themeProvider = themeProvider;

        // Formatters are assigned before any chart is built because each chart constructor
        // receives one of them; building first would pass null. Each appends a unit to the default
        // number text, e.g. 45.5 through TemperatureFormatter gives 45.5°C.
        TemperatureFormatter = value => value + "°C";
        VoltageFormatter = value => value + "V";
        PowerFormatter = value => value + "W";
        FanFormatter = value => value + "RPM";
        UsageFormatter = value => value + "%";
        MemoryUsageFormatter = value => value + "MB";
        FrequencyFormatter = value => value + "MHz";

        // Every chart here takes the shared testRunner, the value 15 and the formatter that
        // matches its unit.
        CpuUsageTracker =
            new SensorChartViewModel(systemInfo.CpuSysInfo.LoadGauge, testRunner,
                15, UsageFormatter);
        CpuTemperatureTracker =
            new SensorChartViewModel(systemInfo.CpuSysInfo.TemperatureGauge, testRunner,
                15, TemperatureFormatter);
        CpuVoltageTracker =
            new SensorChartViewModel(systemInfo.CpuSysInfo.VoltageGauge, testRunner,
                15, VoltageFormatter);
        CpuPowerTracker =
            new SensorChartViewModel(systemInfo.CpuSysInfo.PowerGauge, testRunner,
                15, PowerFormatter);
        CpuFrequencyTracker =
            new SensorChartViewModel(systemInfo.CpuSysInfo.FrequencyGauge, testRunner,
                15, FrequencyFormatter);
        GpuUsageTracker =
            new SensorChartViewModel(systemInfo.GpuSysInfo.LoadGauge, testRunner,
                15, UsageFormatter);
        GpuTemperatureTracker =
            new SensorChartViewModel(systemInfo.GpuSysInfo.TemperatureGauge, testRunner,
                15, TemperatureFormatter);
        GpuVoltageTracker =
            new SensorChartViewModel(systemInfo.GpuSysInfo.SecondaryLoadGauge, testRunner,
                15, VoltageFormatter);
        GpuPowerTracker =
            new SensorChartViewModel(systemInfo.GpuSysInfo.PowerGauge, testRunner,
                15, PowerFormatter);
        GpuFrequencyTracker =
            new SensorChartViewModel(systemInfo.GpuSysInfo.MemoryUsageGauge, testRunner,
                15, FrequencyFormatter);
        MemoryUsedTracker =
            new SensorChartViewModel(systemInfo.MemorySysInfo.GetUsedMemorySensor(), testRunner,
                15, MemoryUsageFormatter);
        // Each grouped chart starts from the enabled-tracker list stored in settings under its own
        // key. The cast throws if the stored value is not a StringCollection, and only the
        // temperature group passes true as its last argument.
        TemperatureSensorTrackerCollection =
            new TrackerChartViewModel(testRunner,
                systemInfo.TemperatureSensors, 15,
                TemperatureFormatter,
                (StringCollection)settings[
                    StringTable.Get(1344277483)], true);
        VoltageSensorTrackerCollection =
            new TrackerChartViewModel(testRunner,
                systemInfo.VoltageSensors, 15,
                VoltageFormatter,
                (StringCollection)settings[
                    StringTable.Get(1344277046)], false);
        FanSensorTrackerCollection =
            new TrackerChartViewModel(testRunner,
                systemInfo.FanSensors, 15, FanFormatter,
                (StringCollection)settings[
                    StringTable.Get(1344277010)], false);
        PowerSensorTrackerCollection =
            new TrackerChartViewModel(testRunner,
                systemInfo.PowerSensors, 15,
                PowerFormatter,
                (StringCollection)settings[
                    StringTable.Get(1344277242)], false);

        // Handlers are attached after all four groups exist, because each handler reads its group
        // back through its property.
        TemperatureSensorTrackerCollection
                .PropertyChanged +=
            OnTemperatureChange;
        VoltageSensorTrackerCollection
                .PropertyChanged +=
            OnVoltageChange;
        FanSensorTrackerCollection
                .PropertyChanged +=
            OnFanChange;
        PowerSensorTrackerCollection
                .PropertyChanged +=
            OnPowerChange;

        // These are two new chart instances, separate from CpuFrequencyTracker and
        // GpuFrequencyTracker, so in this class they are refreshed only through the group's
        // StartTrackers call in UpdateTrackers.
        var frequencyTrackers = new List<SensorChartViewModel>
        {
            new SensorChartViewModel(systemInfo.CpuSysInfo.FrequencyGauge, testRunner,
                15, FrequencyFormatter),
            new SensorChartViewModel(systemInfo.GpuSysInfo.MemoryUsageGauge, testRunner,
                15, FrequencyFormatter)
        };

        // This overload takes the ready-made charts with a null settings list, and no change
        // handler is attached to this group, so its selection is never written to settings.
        FrequencySensorTrackerCollection =
            new TrackerChartViewModel(frequencyTrackers,
                15, FrequencyFormatter, null, false);

        // Subscribed last, so no change notification can reach UpdateTrackers before every chart
        // property has been set.
        systemInfo.PropertyChanged +=
            OnComputerPropertyChanged;
    }


    /*CPU*/

    public SensorChartViewModel CpuUsageTracker { get; private set; }
    public SensorChartViewModel CpuTemperatureTracker { get; private set; }
    public SensorChartViewModel CpuVoltageTracker { get; private set; }
    public SensorChartViewModel CpuPowerTracker { get; private set; }
    public SensorChartViewModel CpuFrequencyTracker { get; private set; }

    /*GPU*/
    public SensorChartViewModel GpuUsageTracker { get; private set; }
    public SensorChartViewModel GpuTemperatureTracker { get; private set; }
    public SensorChartViewModel GpuVoltageTracker { get; private set; }
    public SensorChartViewModel GpuPowerTracker { get; private set; }
    public SensorChartViewModel GpuFrequencyTracker { get; private set; }

    /*MEMORY*/
    public SensorChartViewModel MemoryUsedTracker { get; private set; }

    /*SENSORS*/
    public TrackerChartViewModel TemperatureSensorTrackerCollection
    {
        get;
        private set;
    }

    public TrackerChartViewModel VoltageSensorTrackerCollection { get; private set; }

    public TrackerChartViewModel FanSensorTrackerCollection { get; private set; }

    public TrackerChartViewModel
        PowerSensorTrackerCollection { get; private set; }

    public TrackerChartViewModel
        FrequencySensorTrackerCollection { get; private set; }

    public Func<double, string> TemperatureFormatter { get; private set; }
    public Func<double, string> VoltageFormatter { get; private set; }
    public Func<double, string> PowerFormatter { get; private set; }
    public Func<double, string> FanFormatter { get; private set; }
    public Func<double, string> UsageFormatter { get; private set; }
    public Func<double, string> MemoryUsageFormatter { get; private set; }
    public Func<double, string> FrequencyFormatter { get; private set; }

    public bool IsTemperatureAlertValueEnabled
    {
        // The getter reads the CPU temperature chart only, while the setter writes the same flag
        // to the CPU, GPU and grouped temperature charts, keeping all three in step when set
        // through here.
        get => CpuTemperatureTracker.AlertValueEnabled;
        set
        {
            CpuTemperatureTracker.AlertValueEnabled = value;
            GpuTemperatureTracker.AlertValueEnabled = value;
            TemperatureSensorTrackerCollection.AlertValueEnabled = value;
        }
    }

    public double TemperatureAlertValue
    {
        // Same pattern as the flag above: setting 90 sets the alert value of all three temperature
        // charts to 90, and the getter reports the CPU chart's value.
        get => CpuTemperatureTracker.AlertValue;
        set
        {
            CpuTemperatureTracker.AlertValue = value;
            GpuTemperatureTracker.AlertValue = value;
            TemperatureSensorTrackerCollection.AlertValue = value;
        }
    }

    private void OnPowerChange(object sender, PropertyChangedEventArgs e)
    {
        // A save happens only for the one property name compared here; the group's current
        // EnabledTrackers then replaces the list stored under the power key. The fan, voltage and
        // temperature handlers below do the same with their own keys.
        if (e.PropertyName == StringTable.Get(1344301003))
            settings[StringTable.Get(1344277242)] =
                (object)PowerSensorTrackerCollection.EnabledTrackers;
    }

    private void OnFanChange(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == StringTable.Get(1344301003))
            settings[StringTable.Get(1344277010)] =
                (object)FanSensorTrackerCollection.EnabledTrackers;
    }

    private void OnVoltageChange(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == StringTable.Get(1344301003))
            settings[StringTable.Get(1344277046)] =
                (object)VoltageSensorTrackerCollection.EnabledTrackers;
    }

    private void OnTemperatureChange(object sender,
        PropertyChangedEventArgs e)
    {
        if (e.PropertyName == StringTable.Get(1344301003))
            settings[StringTable.Get(1344277483)] =
                (object)TemperatureSensorTrackerCollection.EnabledTrackers;
    }

    private void OnComputerPropertyChanged(object sender,
        PropertyChangedEventArgs e)
    {
        // Dispatcher.Invoke runs the update on the UI thread and blocks the raising thread until
        // it finishes; with no current Application, the update is skipped but the notification
        // below still fires.
        Application.Current?.Dispatcher.Invoke(UpdateTrackers);
        // The empty name refreshes every binding after the charts are updated.
        RaisePropertyChanged(string.Empty);
    }

    /// <summary>
    /// For each of the four sensor groups in turn, this rebuilds the series, stores the enabled
    /// list under the same key the constructor read, and raises that group's notification. The
    /// frequency group is not included.
    /// </summary>
    public void ApplyAlertSettings()
    {
        TemperatureSensorTrackerCollection.UpdateSeries();
        settings[
                StringTable.Get(1344277483)] =
            (object)TemperatureSensorTrackerCollection
                .EnabledTrackers;
        RaisePropertyChanged(StringTable.Get(1344301009));

        VoltageSensorTrackerCollection.UpdateSeries();
        settings[
                StringTable.Get(1344277046)] =
            (object)VoltageSensorTrackerCollection
                .EnabledTrackers;
        RaisePropertyChanged(StringTable.Get(1344300936));

        FanSensorTrackerCollection.UpdateSeries();
        settings[
                StringTable.Get(1344277010)] =
            (object)FanSensorTrackerCollection.EnabledTrackers;
        RaisePropertyChanged(StringTable.Get(1344300143));

        PowerSensorTrackerCollection.UpdateSeries();
        settings[
                StringTable.Get(1344277242)] =
            (object)PowerSensorTrackerCollection
                .EnabledTrackers;
        RaisePropertyChanged(StringTable.Get(1344300110));
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string PropertyName)
    {
        var propertyChangedEventHandler = PropertyChanged;
        propertyChangedEventHandler?.Invoke(this,
            new PropertyChangedEventArgs(PropertyName));
    }

    /// <summary>
    /// Single charts pull fresh sensor values first, then every group, including the frequency
    /// group, runs StartTrackers.
    /// </summary>
    private void UpdateTrackers()
    {
        CpuUsageTracker.UpdateFromSensor();
        CpuTemperatureTracker.UpdateFromSensor();
        CpuVoltageTracker.UpdateFromSensor();
        CpuPowerTracker.UpdateFromSensor();
        CpuFrequencyTracker.UpdateFromSensor();

        GpuUsageTracker.UpdateFromSensor();
        GpuTemperatureTracker.UpdateFromSensor();
        GpuVoltageTracker.UpdateFromSensor();
        GpuPowerTracker.UpdateFromSensor();
        GpuFrequencyTracker.UpdateFromSensor();

        MemoryUsedTracker.UpdateFromSensor();

        TemperatureSensorTrackerCollection.StartTrackers();
        VoltageSensorTrackerCollection.StartTrackers();
        FanSensorTrackerCollection.StartTrackers();
        PowerSensorTrackerCollection.StartTrackers();
        FrequencySensorTrackerCollection.StartTrackers();

        var text = TemperatureSensorTrackerCollection.FindFirstActiveTrackerName();
        // A null name means no active temperature tracker was found, so no test is started.
        if (text != null) testRunner.StartTest(text);

        // Readings are gathered only when the display info or the theme provider is running;
        // otherwise the method ends here.
        if (!displayInfo.IsRunning && !themeProvider.IsRunning)
            return;
        // Only enabled trackers contribute, in the order temperature, voltage, fan; power and
        // frequency readings are not sent. For example, two enabled temperature sensors and one
        // enabled fan give three readings.
        var readings = new List<SensorReading>();
        foreach (var tracker in TemperatureSensorTrackerCollection.Trackers)
            if (tracker.IsEnabled)
            {
                var reading = new SensorReading();
                reading.SetComponent(SensorKind.Temperature);
                reading.Name = tracker.Name;
                reading.Value = tracker.CurrentValue;
                readings.Add(reading);
            }
        foreach (var tracker in VoltageSensorTrackerCollection.Trackers)
            if (tracker.IsEnabled)
            {
                var reading = new SensorReading();
                reading.SetComponent(SensorKind.Voltage);
                reading.Name = tracker.Name;
                reading.Value = tracker.CurrentValue;
                readings.Add(reading);
            }
        foreach (var tracker in FanSensorTrackerCollection.Trackers)
            if (tracker.IsEnabled)
            {
                var reading = new SensorReading();
                reading.SetComponent(SensorKind.Fan);
                reading.Name = tracker.Name;
                reading.Value = tracker.CurrentValue;
                readings.Add(reading);
            }

        // When both are running, only displayInfo receives the list.
        if (displayInfo.IsRunning)
            displayInfo.SetSensorValues(readings);
        else
            themeProvider.UpdateSensors(readings);
    }
}
