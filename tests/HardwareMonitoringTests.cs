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
    public void HardwareInfoOpensItsSessionOnTheDevice()
    {
        Device.Input(Device.Machine);

        var hardware = new HardwareInfo();

        Assert.True(hardware.Context().Connect());
        Assert.Equal(2, hardware.Context().GetIntExtent());
        Assert.Equal("Test Board", hardware.Context().GetTextByWindow(1));
    }

    [Fact]
    public void SystemSensorsListTheDeviceSensorsByKindAndFollowTheTick()
    {
        Device.Input(Device.Machine);
        var clock = new UptimeClock();
        try
        {
            var sensors = Device.Sensors(clock);

            Assert.Equal(new[] { "GPU Core", "CPU Package", "Chipset" }, sensors.TemperatureSensors.Select(s => s.Name));
            Assert.Equal(new[] { "Test GPU 900", "Test Board", "Test Board" }, sensors.TemperatureSensors.Select(s => s.DeviceName));
            Assert.Equal(new[] { 61f, 55f, 45f }, sensors.TemperatureSensors.Select(s => s.Value));
            Assert.Equal(1.25f, Assert.Single(sensors.VoltageSensors).Value);
            Assert.Equal("CPU Fan", Assert.Single(sensors.FanSensors).Name);
            Assert.Empty(sensors.PowerSensors);
            Assert.Equal(80f, sensors.TemperatureSensors[1].GetMaxValue());

            using var refreshed = new ManualResetEventSlim();
            sensors.PropertyChanged += (sender, e) => refreshed.Set();
            Device.Input(Device.Machine.Select(line => line.Replace("CPU Package|55", "CPU Package|91")).ToArray());

            Assert.True(refreshed.Wait(TimeSpan.FromSeconds(5)));
            Assert.Equal(91f, sensors.TemperatureSensors[1].Value);
        }
        finally
        {
            clock.Save();
        }
    }

    [Fact]
    public void ProcessorAndGraphicsCardGiveTheirNamesAndGauges()
    {
        Device.Input(Device.Machine);
        var hardware = new HardwareInfo();
        CpuInfo cpu = new SensorReader(hardware);
        GpuInfo gpu = new GpuMetrics(hardware);

        Assert.Equal("Test CPU 8000", cpu.ProcessorName);
        Assert.Equal(8, cpu.CoreCount);
        Assert.Equal(16, cpu.ThreadCount);
        Assert.Equal("Test GPU 900", gpu.Name);

        foreach (var gauge in new[] { cpu.LoadGauge, cpu.FrequencyGauge, cpu.CounterAGauge, cpu.CounterBGauge, cpu.CounterCGauge, gpu.LoadGauge, gpu.TemperatureGauge })
            Assert.True(gauge.Update());
        Assert.Equal(37.5f, cpu.LoadGauge.Value);
        Assert.Equal(4200f, cpu.FrequencyGauge.Value);
        Assert.Equal(55f, cpu.CounterAGauge.Value);
        Assert.Equal(95f, cpu.CounterCGauge.Value);
        Assert.Equal(80f, gpu.LoadGauge.Value);
        Assert.Equal(61f, gpu.TemperatureGauge.Value);
        // A gauge the device does not report reads as the fallback and does not count as a reading.
        Assert.True(gpu.PowerGauge.Update());
        Assert.False(gpu.PowerGauge.IsAboveZero());
    }

    [Fact]
    public void TemperatureAboveTheAlertTripsTheOverheatStopAndOneBelowDoesNot()
    {
        Device.Input(Device.Machine);
        var sensors = Device.Sensors(new ManualClock());
        var runner = new TestController(new ManualClock(), new TestSchedule { ScheduleType = ScheduleKind.Infinite }) { Test = new TestRunContext() };
        var trackers = sensors.TemperatureSensors
            .Select(sensor => new SensorChartViewModel(sensor, runner, 15, value => value + "°C") { AlertValueEnabled = true, AlertValue = 60 })
            .ToList();
        runner.StartTest();

        trackers.ForEach(tracker => tracker.UpdateFromSensor());
        var tripped = trackers.First(tracker => tracker.IsAlertTriggered());
        Assert.Equal("GPU Core", tripped.Name);
        Assert.False(trackers[1].IsAlertTriggered());

        runner.StartTest(tripped.Name);
        Assert.Equal(TestState.Overheat, runner.State);
        Assert.Equal("GPU Core", runner.OverheatSensorName);
    }

    [Fact]
    public void WithoutTheDeviceTheWrappersGiveTheirFallbackValues()
    {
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
