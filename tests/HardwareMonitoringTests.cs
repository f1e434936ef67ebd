using System;
using System.Linq;
using System.Threading;
using App.Charts;
using Xunit;

/// <summary>
/// Hardware information and sensors on the device stand-in. The stand-in's input is shared by the
/// whole process, so every test that reads the device is in this class and runs in turn.
/// </summary>
[Collection("Device")]
public class HardwareMonitoringTests
{
    [Fact]
    public void SystemSensorsListTheDeviceSensorsByKindAndFollowTheTick()
    {
        // Each test writes the device input first, because an earlier test may have changed it or
        // cleared it with Device.None.
        Device.Input(Device.Machine);
        var clock = new UptimeClock();
        try
        {
            var sensors = Device.Sensors(clock);

            // Sensors come in the order of the sensor records in Device.Machine, and both board
            // sensors take their device name from the Test Board record.
            Assert.Equal(new[] { "GPU Core", "CPU Package", "Chipset" }, sensors.TemperatureSensors.Select(s => s.Name));
            Assert.Equal(new[] { "Test GPU 900", "Test Board", "Test Board" }, sensors.TemperatureSensors.Select(s => s.DeviceName));
            Assert.Equal(new[] { 61f, 55f, 45f }, sensors.TemperatureSensors.Select(s => s.Value));
            Assert.Equal(1.25f, Assert.Single(sensors.VoltageSensors).Value);
            Assert.Equal("CPU Fan", Assert.Single(sensors.FanSensors).Name);
            Assert.Empty(sensors.PowerSensors);
            // The maximum is the record's last field: "CPU Package|55|30|80" gives 80.
            Assert.Equal(80f, sensors.TemperatureSensors[1].GetMaxValue());

            // UptimeClock ticks on its own, so the test waits for PropertyChanged instead of
            // raising a tick itself.
            using var refreshed = new ManualResetEventSlim();
            sensors.PropertyChanged += (sender, e) => refreshed.Set();
            Device.Input(Device.Machine.Select(line => line.Replace("CPU Package|55", "CPU Package|91")).ToArray());

            // Five seconds bounds the wait so that a missing refresh fails the test instead of
            // hanging it.
            Assert.True(refreshed.Wait(TimeSpan.FromSeconds(5)));
            Assert.Equal(91f, sensors.TemperatureSensors[1].Value);
        }
        finally
        {
            clock.Save();
        }
    }

    [Fact]
    public void ProcessorAndGraphicsCardGiveTheirNamesCountsAndGauges()
    {
        Device.Input(Device.Machine);
        var clock = new ManualClock();
        var sensors = Device.Sensors(clock);
        var localizer = new KeyLocalizer();
        var cpuTest = new StressTestRunner();
        var cpuOptions = new StressTestSettingsViewModel(cpuTest, sensors, new SettingsStore(), localizer);
        var linpackSummary = new SystemInfoViewModel(new BenchmarkRunner(clock, sensors), sensors, localizer);
        CpuInfo cpu = sensors.CpuSysInfo;
        GpuInfo gpu = sensors.GpuSysInfo;

        Assert.Equal("Test CPU 8000", cpu.ProcessorName);
        Assert.Equal("Test GPU 900", gpu.Name);
        // The CPU test runs a worker a thread; the Linpack summary shows the cores.
        cpuOptions.ThreadCount = StringTable.baa(1344283121);
        // From "cpu|Test CPU 8000|8|16": 16 threads for the CPU test, 8 cores for the Linpack
        // summary.
        Assert.Equal(16, cpuTest.ThreadCount);
        Assert.Equal("8", linpackSummary.ThreadCount);

        // "|61" matches both the gpu record and the GPU Core sensor, so both read 66; the gauges
        // only see the new input on the Tick below.
        Device.Input(Device.Machine.Select(line => line.Replace("|37.5|", "|62.5|").Replace("|61", "|66")).ToArray());
        clock.Tick();
        Assert.Equal(62.5f, cpu.LoadGauge.Value);
        Assert.Equal(4200f, cpu.FrequencyGauge.Value);
        // Temperature 55, power 95 and GPU load 80 come from the counter records, which the
        // replacements leave unchanged.
        Assert.Equal(55f, cpu.TemperatureGauge.Value);
        Assert.Equal(95f, cpu.PowerGauge.Value);
        Assert.Equal(80f, gpu.LoadGauge.Value);
        Assert.Equal(66f, gpu.TemperatureGauge.Value);
        // A gauge the device does not report reads as the fallback and does not count as a reading.
        Assert.False(gpu.PowerGauge.IsAboveZero());
    }

    [Fact]
    public void OnlyAnEnabledTemperatureAlertTripsAndOnlyAboveItsLimit()
    {
        Device.Input(Device.Machine);
        var runner = new TestController(new ManualClock(), new TestSchedule());
        // The limit of 60 sits just below the GPU Core reading of 61.
        var gpuCore = new SensorChartViewModel(Device.Sensors(new ManualClock()).TemperatureSensors[0], runner, 15, value => value + "°C") { AlertValueEnabled = true, AlertValue = 60 };
        gpuCore.UpdateFromSensor();

        // The alert trips only when it is enabled and the reading is strictly above the limit: 61
        // > 60 trips, 61 at a limit of 61 does not.
        Assert.True(gpuCore.IsAlertTriggered());
        gpuCore.AlertValue = 61;
        Assert.False(gpuCore.IsAlertTriggered());
        gpuCore.AlertValue = 60;
        gpuCore.AlertValueEnabled = false;
        Assert.False(gpuCore.IsAlertTriggered());
    }

    [Fact]
    public void WithoutTheDeviceTheWrappersGiveTheirFallbackValues()
    {
        // With no input the wrappers return InvalidCode, null, None or an empty list, and none of
        // these calls throws.
        Device.None();
        var hardware = new HardwareInfo();
        var cpu = new SensorReader(hardware);

        Assert.False(hardware.Context().Connect());
        Assert.Equal(NativeBridge.InvalidCode, hardware.Context().GetIntExtent());
        Assert.Null(cpu.ProcessorName);
        Assert.Equal(NativeBridge.InvalidCode, cpu.CoreCount);
        Assert.Equal(CoolingMode.None, cpu.CoolingMode);
        Assert.Empty(Device.Sensors(new ManualClock()).TemperatureSensors);
    }
}
