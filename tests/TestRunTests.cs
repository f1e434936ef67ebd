using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Charts;
using LiveCharts.Defaults;
using Xunit;

/// <summary>
/// Running a test: the schedule's state machine, the schedule and option view models, and what
/// follows the run. The option view models read the hardware, so they share the device.
/// </summary>
[Collection("Device")]
public class TestRunTests
{
    /// <summary>
    /// Each call builds its own schedule, run context and manual clock, so no run state carries
    /// from one test to the next.
    /// </summary>
    private static (TestController Runner, TestSchedule Schedule, TestRunContext Test) Runner(ScheduleKind kind)
    {
        var schedule = new TestSchedule { ScheduleType = kind };
        var test = new TestRunContext();
        return (new TestController(new ManualClock(), schedule) { Test = test }, schedule, test);
    }

    [Fact]
    public void InfiniteRunTestsUntilStoppedAndStartsAgain()
    {
        var (runner, _, test) = Runner(ScheduleKind.Infinite);

        runner.StartTest();
        Assert.Equal(TestState.Testing, runner.State);
        Assert.True(runner.IsTestInProgress);

        test.Errors = 3;
        // CancelTest does not end an infinite run; it stays Testing, and Errors still reports the
        // context's count.
        runner.CancelTest();
        Assert.Equal(TestState.Testing, runner.State);
        Assert.Equal(3, runner.Errors);

        // For an infinite run, SaveReport is what moves the state to Cancelled.
        runner.SaveReport();
        Assert.Equal(TestState.Cancelled, runner.State);
        Assert.False(runner.IsTestInProgress);

        // A restart begins with a fresh elapsed time.
        runner.StartTest();
        Assert.Equal(TestState.Testing, runner.State);
        Assert.True(runner.ElapsedTime < TimeSpan.FromSeconds(1));
    }

    [Fact]
    public void TimedRunEndsOnTimeWithTheTotalAsItsTime()
    {
        var (runner, schedule, _) = Runner(ScheduleKind.Timed);
        schedule.TimedTestTime = TimeSpan.FromMilliseconds(800);

        runner.StartTest();
        // Called before the 800 ms is up, CancelTest leaves the run going.
        runner.CancelTest();
        Assert.Equal(TestState.Testing, runner.State);

        // 900 ms is past the 800 ms total, so the run finishes; ElapsedTime then equals
        // TotalTestTime, not the real time that passed.
        Thread.Sleep(900);
        runner.CancelTest();
        Assert.Equal(TestState.Finished, runner.State);
        Assert.Equal(schedule.TotalTestTime, runner.ElapsedTime);

        runner.StartTest();
        Assert.Equal(TestState.Testing, runner.State);
    }

    [Fact]
    public void TimedWithIdlePeriodsIdlesTestsAndIdlesAgain()
    {
        var (runner, schedule, _) = Runner(ScheduleKind.TimedWithIdlePeriods);
        // The 900 ms total includes both idles: 0–300 ms idle, 300–600 ms testing, 600–900 ms
        // idle; the checks fall at about 350, 650 and 950 ms.
        schedule.TimedWithIdlePeriodTestTime = TimeSpan.FromMilliseconds(900);
        schedule.IdlePeriodAtTheBeginning = TimeSpan.FromMilliseconds(300);
        schedule.IdlePeriodAtTheEnd = TimeSpan.FromMilliseconds(300);

        runner.StartTest();
        Assert.Equal(TestState.FirstIdlePeriod, runner.State);
        Assert.True(runner.IsTestInProgress);

        Thread.Sleep(350);
        // CancelTest moves the state on from the elapsed time and does not cut a timed run short.
        runner.CancelTest();
        Assert.Equal(TestState.Testing, runner.State);

        Thread.Sleep(300);
        runner.CancelTest();
        Assert.Equal(TestState.SecondIdlePeriod, runner.State);

        Thread.Sleep(300);
        runner.CancelTest();
        Assert.Equal(TestState.Finished, runner.State);

        // A new run starts again with the first idle period, and SaveReport cancels it from there.
        runner.StartTest();
        Assert.Equal(TestState.FirstIdlePeriod, runner.State);
        runner.SaveReport();
        Assert.Equal(TestState.Cancelled, runner.State);
    }

    [Fact]
    public void OverheatStopsOnlyATestThatIsRunning()
    {
        var (runner, _, _) = Runner(ScheduleKind.Infinite);

        // An overheat with no run in progress leaves the runner Idle.
        runner.StartTest("CPU Package");
        Assert.Equal(TestState.Idle, runner.State);

        runner.StartTest();
        // During a run, an overheat records the sensor name and stops the run; a plain StartTest
        // afterwards runs again.
        runner.StartTest("CPU Package");
        Assert.Equal(TestState.Overheat, runner.State);
        Assert.Equal("CPU Package", runner.OverheatSensorName);
        Assert.False(runner.IsTestInProgress);

        runner.StartTest();
        Assert.Equal(TestState.Testing, runner.State);
    }

    [Fact]
    public void ProgressAndErrorsFollowTheRun()
    {
        var (runner, schedule, test) = Runner(ScheduleKind.Infinite);
        var localizer = new KeyLocalizer();
        var errorCard = new DisplayFormatter(runner, localizer);
        var timedSummary = new TestStatusViewModel2(runner, schedule, localizer);
        var idleSummary = new TestStatusViewModel(runner, schedule, localizer);
        var infiniteSummary = new UptimeViewModel(runner, localizer);
        var raised = new List<string>();
        errorCard.PropertyChanged += (sender, e) => raised.Add("card " + e.PropertyName);
        timedSummary.PropertyChanged += (sender, e) => raised.Add("timed " + e.PropertyName);
        idleSummary.PropertyChanged += (sender, e) => raised.Add("idle " + e.PropertyName);
        infiniteSummary.PropertyChanged += (sender, e) => raised.Add("infinite " + e.PropertyName);

        runner.StartTest();
        test.Errors = 3;
        Thread.Sleep(1050);
        runner.CancelTest();

        // The card and the infinite summary raise an empty property name, meaning every property
        // changed.
        Assert.Contains("card ", raised);
        Assert.Contains("timed Errors", raised);
        Assert.Contains("idle Errors", raised);
        Assert.Contains("infinite ", raised);
        // The card formats with the key Errors and the summaries with Stats_Errors, each after the
        // count.
        Assert.Equal("3 Errors", errorCard.ErrorsStr);
        Assert.Equal("3 Stats_Errors", timedSummary.Errors);
        Assert.Equal("3 Stats_Errors", infiniteSummary.Errors);
        // Under a minute, only the seconds are shown, followed by "s.".
        Assert.Equal(runner.ElapsedTime.Seconds + "s.", infiniteSummary.ElapsedTime);
    }

    [Fact]
    public void EachRunsSensorSeriesStartsAtZeroAndClosesAtTheStopTime()
    {
        Device.Input(Device.Machine);
        var (runner, _, _) = Runner(ScheduleKind.Infinite);
        // CPU Package sensor, reading 55.
        var chart = new SensorChartViewModel(Device.Sensors(new ManualClock()).TemperatureSensors[1], runner, 15, value => value + "°C");
        chart.UpdateFromSensor();

        // The second run checks that a restart clears the previous run's points.
        for (var run = 0; run < 2; run++)
        {
            runner.StartTest();
            var start = Assert.IsType<ObservablePoint>(Assert.Single(chart.ValueSeries[0].Values));
            // Each run's series opens at x = 0 with the current reading.
            Assert.Equal((0d, 55d), (start.X, start.Y));

            runner.CancelTest();
            chart.UpdateFromSensor();
            runner.SaveReport();
            var points = chart.ValueSeries[0].Values.Cast<ObservablePoint>().ToList();
            // Start, the update after cancelling and the closing point make three; the closing X
            // is the run's elapsed seconds.
            Assert.Equal(3, points.Count);
            Assert.Equal(runner.ElapsedTime.TotalSeconds, points[^1].X);
        }
    }

    [Fact]
    public void TestProgramsStartAndTheirOutputIsQueuedForTheTick()
    {
        // The program's variable replaces an inherited one, and a full error pipe does not stop it.
        var environment = new StringDictionary { { "Path", "/usr/bin:/bin" } };
        // 200000 bytes to stderr is more than a 64 KiB pipe buffer, so the child would block
        // unless stderr is drained while it runs.
        var process = new ProcessRunner("/bin/sh", "-c \"head -c 200000 /dev/zero >&2; echo result $PATH\"", true, true, environment);

        Assert.True(process.Start());
        try
        {
            // Waiting through a task makes a hang fail after 10 seconds instead of blocking the
            // test run.
            Assert.True(Task.Run(process.WaitForCompletion).Wait(TimeSpan.FromSeconds(10)));
        }
        finally
        {
            // Stopped even after a timeout so that no child process outlives the test.
            process.Stop();
        }
        var output = process.GetOutput();
        string line = null;
        // Output arrives asynchronously; polling 50 times at 20 ms gives it about one second.
        for (var tries = 0; line == null && tries < 50; tries++, Thread.Sleep(20))
            line = output.ReadLine();

        Assert.Equal("result /usr/bin:/bin", line);
        // Only the echoed stdout line is queued; none of the stderr bytes show up.
        Assert.Null(output.ReadLine());
        Assert.False(process.IsRunning());
    }

    [Fact]
    public void ChoosingAScheduleWritesTheScheduleAndItsSetting()
    {
        var schedule = new TestSchedule();
        var settings = new SettingsStore();
        // The saved setting picks the schedule while the view model is being built.
        settings["RadioButton_Type"] = "Timed";
        var totalChanges = 0;
        schedule.PropertyChanged += (sender, e) => totalChanges += e.PropertyName == nameof(schedule.TotalTestTime) ? 1 : 0;

        var choice = new ScheduleTypeViewModel(schedule, null, null, settings, null, new KeyLocalizer());
        Assert.Equal(ScheduleKind.Timed, schedule.ScheduleType);
        Assert.True(choice.IsTimed);

        var raised = new List<string>();
        choice.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
        choice.IsTimedWithIdlePeriods = true;
        Assert.Equal(ScheduleKind.TimedWithIdlePeriods, schedule.ScheduleType);
        Assert.Equal("TimedWithIdlePeriods", settings["RadioButton_Type"]);
        Assert.Contains(nameof(choice.IsTimed), raised);
        Assert.Contains(nameof(choice.IsTimedWithIdlePeriods), raised);
        // The count includes changes made during construction as well as the switch.
        Assert.Equal(2, totalChanges);

        // Clearing one option does not change the schedule; only selecting one does.
        choice.IsInfinite = false;
        Assert.Equal(ScheduleKind.TimedWithIdlePeriods, schedule.ScheduleType);
    }

    [Fact]
    public void DurationsWriteTheScheduleAndIdlePeriodsFitTheTimedWithIdleDuration()
    {
        var schedule = new TestSchedule { ScheduleType = ScheduleKind.Infinite };
        var settings = new SettingsStore();

        var timed = new TimedTestViewModel(schedule, settings, new KeyLocalizer());
        var withIdle = new TestScheduleViewModel(schedule, settings, new KeyLocalizer());
        // The unit is set first because the duration text is read in the current unit.
        timed.IsTestDurationInHours = true;
        timed.TestDuration = "2";
        withIdle.IsTestDurationInHours = false;
        withIdle.TestDuration = "30";
        withIdle.IdlePeriods = "0";
        Assert.Equal(TimeSpan.FromHours(2), schedule.TimedTestTime);
        Assert.Equal(TimeSpan.FromMinutes(30), schedule.TimedWithIdlePeriodTestTime);

        // 20 + 20 minutes of idle do not fit a 30-minute run, whatever the selected schedule.
        withIdle.IdlePeriods = "20";
        // The requested 20 minutes of idle is cut to 5 each for a 30-minute run, and saved as "5".
        Assert.Equal(TimeSpan.FromMinutes(5), schedule.IdlePeriodAtTheBeginning);
        Assert.Equal(TimeSpan.FromMinutes(5), schedule.IdlePeriodAtTheEnd);
        Assert.Equal("5", settings[StringTable.Get(1344277284)]);

        // A 3-minute run becomes 5 minutes, and the idle periods shrink to 1 minute each.
        withIdle.TestDuration = "3";
        Assert.Equal(TimeSpan.FromMinutes(5), schedule.TimedWithIdlePeriodTestTime);
        Assert.Equal(TimeSpan.FromMinutes(1), schedule.IdlePeriodAtTheBeginning);
    }

    [Fact]
    public void ChoosingATestSelectsItsOptionsAndIsKeptForTheNextStart()
    {
        Device.Input(Device.Machine);
        var sensors = Device.Sensors(new ManualClock());
        var settings = new SettingsStore();
        var localizer = new KeyLocalizer();
        var cpu = new StressTestSettingsViewModel(new StressTestRunner(), sensors, settings, localizer);
        var linpack = new SystemSettingsViewModel(new BenchmarkRunner(new ManualClock(), sensors), settings, sensors, localizer);
        var gpu = new GraphicsSettingsViewModel(new GpuTest(), sensors, settings, localizer);
        var power = new SmbiosReader(new PowerSupplyTest(), sensors, settings, localizer);
        // Each new selection reads LastMode from settings when it is built.
        TestSelectionViewModel Selection() => new TestSelectionViewModel(cpu, linpack, gpu, power, settings, localizer);

        var selection = Selection();
        selection.IsGpu3DSelected = true;
        selection.IsCpuLinpackSelected = false;
        Assert.Same(gpu, selection.SelectedTestViewModel);
        Assert.Equal("Gpu3D", settings["LastMode"]);
        Assert.Same(gpu, Selection().SelectedTestViewModel);

        // An unknown saved mode falls back to the CPU test and rewrites the setting.
        settings["LastMode"] = "NoSuchTest";
        Assert.Same(cpu, Selection().SelectedTestViewModel);
        Assert.Equal("CpuLandara", settings["LastMode"]);
    }

    [Fact]
    public void CpuOptionsReachTheCpuTest()
    {
        Device.Input(Device.Machine);
        var test = new StressTestRunner();
        var settings = new SettingsStore();
        var options = new StressTestSettingsViewModel(test, Device.Sensors(new ManualClock()), settings, new KeyLocalizer());

        options.SelectedTestMode = StringTable.baa(1344302015);
        Assert.Equal(TestMode.SmallData, test.TestMode);
        // The chosen mode is also saved under its settings key.
        Assert.Equal(StringTable.baa(1344302015), settings[StringTable.baa(1344277715)]);
        options.ThreadCount = "4";
        Assert.Equal(4, test.ThreadCount);
        // Memory follows the thread count: 4 threads × 8 = 32.
        Assert.Equal(4 * 8, test.Memory);
    }

    [Fact]
    public void LinpackOptionsReachTheLinpackTest()
    {
        Device.Input(Device.Machine);
        var sensors = Device.Sensors(new ManualClock());
        var test = new BenchmarkRunner(new ManualClock(), sensors);
        var settings = new SettingsStore();

        var options = new SystemSettingsViewModel(test, settings, sensors, new KeyLocalizer());
        options.SelectedVersion = StringTable.baa(1344299370);
        Assert.Equal(RuntimeTarget.v2012, test.Version);

        options.UseLogicalCores = true;
        options.MemoryMb = "2048";
        Assert.True(test.UseLogicalCores);
        Assert.Equal(2048, test.Memory);
        // The memory value is stored as the text that was entered.
        Assert.Equal("2048", settings[StringTable.baa(1344277857)]);
    }

    [Fact]
    public void GpuOptionsReachTheGpuTest()
    {
        Device.Input(Device.Machine);
        var test = new GpuTest();
        var settings = new SettingsStore();

        var options = new GraphicsSettingsViewModel(test, Device.Sensors(new ManualClock()), settings, new KeyLocalizer());
        options.IsFullScreen = true;
        options.SelectedShaderComplexity = "3";
        // "800x600" is split into width and height.
        options.SelectedResolution = "800x600";
        options.FpsLimit = "1500";
        Assert.True(test.IsFullScreen);
        Assert.Equal(3, test.ShaderComplexity);
        Assert.Equal((800, 600), (test.ResX, test.ResY));
        // 1500 is capped to 999, both in the test and in the saved setting.
        Assert.Equal(999, test.FpsLimit);
        Assert.Equal("999", settings[StringTable.baa(1344277957)]);
    }

    [Fact]
    public void PowerSupplyOptionsReachThePowerSupplyTest()
    {
        Device.Input(Device.Machine);
        var test = new PowerSupplyTest();
        var options = new SmbiosReader(test, Device.Sensors(new ManualClock()), new SettingsStore(), new KeyLocalizer());

        options.SelectedResolution = "1280x720";
        options.IsFullScreen = true;
        options.SelectedInstructionSet = "NoAvx";
        Assert.Equal((1280, 720), (test.ResX, test.ResY));
        Assert.True(test.IsFullScreen);
        Assert.Equal(AvxSupport.NoAvx, test.CpuOcctInstructionSet);
    }

    /// <summary>The power supply test runs both stress programs, which need Windows; its options are what is checked.</summary>
    private sealed class PowerSupplyTest : IThemeProvider
    {
        public bool IsFullScreen { get; set; }
        public int ResX { get; set; }
        public int ResY { get; set; }
        public int GraphicCardId { get; set; }
        public AvxSupport CpuOcctInstructionSet { get; set; }
        public void UpdateSensors(List<SensorReading> readings) { }
        public void Start() { }
        public void Stop() { }
        public bool IsRunning => false;
        public bool IsCrashed => false;
        public int Errors => 0;
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
