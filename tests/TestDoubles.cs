using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

// The device stand-in's input and the program's settings are shared by the whole process.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A tick that only the test raises.</summary>
sealed class ManualClock : ApplicationState
{
    /// <summary>
    /// Handlers run only when Tick is called, and on the caller's thread, so a test can assert
    /// right after it.
    /// </summary>
    private EventHandler<EmptyEventArgs> tick;

    public void Subscribe(EventHandler<EmptyEventArgs> handler) => tick += handler;

    /// <summary>
    /// The manual clock keeps nothing, so Save has nothing to write.
    /// </summary>
    public void Save()
    {
    }

    /// <summary>
    /// With no subscribers a tick does nothing.
    /// </summary>
    public void Tick() => tick?.Invoke(this, new EmptyEventArgs());
}

/// <summary>The GPU 3D test's options; the test itself maps Windows shared memory in its constructor.</summary>
sealed class GpuTest : DisplayInfo
{
    public bool IsFullScreen { get; set; }
    public bool IsErrorDetection { get; set; }
    public int ResX { get; set; }
    public int ResY { get; set; }
    public int GraphicCardId { get; set; }
    public bool IsMemoryUsageForced { get; set; }
    public int MemoryToUse { get; set; }
    public int FpsLimit { get; set; }
    public int ShaderComplexity { get; set; }
    public void SetSensorValues(List<SensorReading> readings) { }
    public void Start() { }
    public void Stop() { }
    public bool IsRunning => false;
    public bool IsCrashed => false;
    public int Errors => 0;
    public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
}

/// <summary>The sensor monitor's alert settings; its trackers build WPF brushes.</summary>
sealed class SensorTrackers : ISensorTrackersViewModel
{
    public double TemperatureAlertValue { get; set; }
    public bool IsTemperatureAlertValueEnabled { get; set; }
    public void ApplyAlertSettings() { }
    public SensorChartViewModel CpuUsageTracker => null;
    public SensorChartViewModel CpuTemperatureTracker => null;
    public SensorChartViewModel CpuVoltageTracker => null;
    public SensorChartViewModel CpuPowerTracker => null;
    public SensorChartViewModel CpuFrequencyTracker => null;
    public SensorChartViewModel GpuUsageTracker => null;
    public SensorChartViewModel GpuTemperatureTracker => null;
    public SensorChartViewModel GpuVoltageTracker => null;
    public SensorChartViewModel GpuPowerTracker => null;
    public SensorChartViewModel GpuFrequencyTracker => null;
    public SensorChartViewModel MemoryUsedTracker => null;
    public TrackerChartViewModel TemperatureSensorTrackerCollection => null;
    public TrackerChartViewModel VoltageSensorTrackerCollection => null;
    public TrackerChartViewModel FanSensorTrackerCollection => null;
    public TrackerChartViewModel PowerSensorTrackerCollection => null;
    public TrackerChartViewModel FrequencySensorTrackerCollection => null;
    public Func<double, string> TemperatureFormatter => null;
    public Func<double, string> VoltageFormatter => null;
    public Func<double, string> PowerFormatter => null;
    public Func<double, string> FanFormatter => null;
    public Func<double, string> UsageFormatter => null;
    public Func<double, string> MemoryUsageFormatter => null;
    public Func<double, string> FrequencyFormatter => null;
    public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
}

/// <summary>Answers every text key with the key itself.</summary>
sealed class KeyLocalizer : ILocalizer
{
    /// <summary>
    /// Tests compare text against the raw keys, for example "3 Stats_Errors".
    /// </summary>
    public string this[string key] => key;

    public List<string> Languages { get; } = new List<string>();

    public string Language { get; private set; }

    public void SetLanguage(string language)
    {
        Language = language;
        // An empty property name tells bindings that every property changed, so all localized text
        // is read again.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
    }

    public event PropertyChangedEventHandler PropertyChanged;
}

/// <summary>Memory figures that the test sets, since the machine's are read through Windows.</summary>
sealed class FixedMemory : ILogSink
{
    public void Refresh()
    {
    }

    /// <summary>
    /// Fixed figures, 16384 total and 4096 used, the same on every read.
    /// </summary>
    public float GetTotalMemory() => 16384f;

    public GaugeValue GetUsedMemorySensor() => new BasicGauge("Memory", "Used", () => 4096f);
}

/// <summary>Gives the device stand-in its input: one record a line, as stubs/occtaux/occtaux.c reads it.</summary>
static class Device
{
    [DllImport("occtaux.dll")]
    private static extern void SetDeviceInput(string path);

    public static void Input(params string[] records)
    {
        // The process id keeps separate test processes apart; within one process each call
        // overwrites the same file.
        var path = Path.Combine(Path.GetTempPath(), "device-input-" + Environment.ProcessId + ".txt");
        // The whole file is written before its path is handed to the native side.
        File.WriteAllLines(path, records);
        SetDeviceInput(path);
    }

    /// <summary>
    /// A null path leaves the device with no input, which is what the fallback test checks.
    /// </summary>
    public static void None() => SetDeviceInput(null);

    /// <summary>
    /// Tests rewrite these lines by substring ("CPU Package|55", "|37.5|", "|61"), so editing a
    /// record can silently stop a replacement from matching.
    /// </summary>
    public static readonly string[] Machine =
    {
        "cpu|Test CPU 8000|8|16|37.5|4200",
        "gpu|Test GPU 900|61",
        "status|0",
        "counter|4214784|55",
        "counter|4251648|1.25",
        "counter|4198400|95",
        "counter|20979712|80",
        "device|32|Test GPU 900",
        "device|16|Test Board",
        "sensor|0|8192|GPU Core|61|40|70",
        "sensor|1|8192|CPU Package|55|30|80",
        "sensor|1|8192|Chipset|45|40|50",
        "sensor|1|4096|Vcore|1.25|1.1|1.3",
        "sensor|1|12288|CPU Fan|1200|900|1500",
    };

    /// <summary>The program's hardware model on the stand-in device, with the test's clock.</summary>
    public static SystemSensors Sensors(ApplicationState clock)
    {
        // One HardwareInfo is shared by every reader of this model, so all of them see the same
        // input.
        var hardware = new HardwareInfo();
        return new SystemSensors(clock, hardware, new SensorReader(hardware), new GpuMetrics(hardware),
            new DeviceScanner(hardware), new FixedMemory(), new GpuDeviceEnumerator());
    }
}
