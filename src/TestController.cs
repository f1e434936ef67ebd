/*
 * Drives a benchmark run through idle, testing and end states with a Stateless state machine, and
 * raises PropertyChanged for state, errors, elapsed time and progress. The machine keeps its state
 * in the state field through GetState and SetState, and guards choose transitions from Schedule
 * and the sampled elapsed time. Time is sampled on application ticks, subscribed in the
 * constructor. Each tick, on the UI thread, first checks during Testing whether the test still
 * runs; then, while a run is in progress, it calls CancelTest, which copies the stopwatch and
 * error count and fires TimerExpired. Entering Testing starts the test and leaving it stops it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using App.Charts;
using Stateless;

public sealed class TestController : ITestRunner, INotifyPropertyChanged {
    private TestState state;
    private readonly Stopwatch stopwatch;
    private TimeSpan elapsedTime;
    private int errors;
    private ApplicationState applicationState;
    private readonly StateMachine<TestState, TestTrigger> machine;
    private bool isTestInProgress;
    private BenchmarkTest test;
    private ScheduleConfig schedule;
    private string overheatSensorName;
    private TimeSpan testingStart;

    public TestController (ApplicationState applicationState, ScheduleConfig schedule) {
      this.applicationState = applicationState;
      applicationState.Subscribe (this.OnApplicationTick);
      this.stopwatch = new Stopwatch ();
      this.IsTestInProgress = false;
      this.Schedule = schedule;
      this.ElapsedTime = new TimeSpan (0L);
      // Every configured state either permits or ignores each of the five triggers used here,
      // because Stateless throws from Fire when the current state neither permits nor ignores a
      // trigger.
      this.machine = new StateMachine<TestState, TestTrigger> (this.GetState, this.SetState);
      // Where a state has two PermitIf guards on the same trigger, the guards are exact
      // complements, so only one can match; timed with idle periods starts with an idle period,
      // every other schedule goes straight to testing.
      this.machine.Configure (TestState.Idle).OnEntry (this.OnIdleEntry).PermitIf (TestTrigger.StartPressed, TestState.FirstIdlePeriod, this.CanStartWithIdle).PermitIf (TestTrigger.StartPressed, TestState.Testing, this.CanStartWithTesting).Ignore (TestTrigger.TimerExpired).Ignore (TestTrigger.StopPressed).Ignore (TestTrigger.CrashDetected).Ignore (TestTrigger.OverheatDetected).OnExit (this.RestartClock);
      // The first idle period ends once the sampled elapsed time reaches IdlePeriodAtTheBeginning.
      // Before that, StopPressed is the only way out.
      this.machine.Configure (TestState.FirstIdlePeriod).OnEntry (this.OnFirstIdleEntry).PermitIf (TestTrigger.TimerExpired, TestState.Testing, this.IsFirstIdleOver).IgnoreIf (TestTrigger.TimerExpired, this.IsFirstIdleRunning).Permit (TestTrigger.StopPressed, TestState.Cancelled).Ignore (TestTrigger.StartPressed).Ignore (TestTrigger.CrashDetected).Ignore (TestTrigger.OverheatDetected);
      // The TimerExpired guards cover three schedule kinds: timed with idle periods moves to the
      // second idle period, timed moves straight to Finished, and infinite only ignores it, so it
      // ends only through stop, crash or overheat.
      this.machine.Configure (TestState.Testing).OnEntry (this.OnTestingEntry).OnExit (this.OnTestingExit).PermitIf (TestTrigger.TimerExpired, TestState.SecondIdlePeriod, this.IsTestingOverBeforeIdle).IgnoreIf (TestTrigger.TimerExpired, this.IsTestingRunningBeforeIdle).PermitIf (TestTrigger.TimerExpired, TestState.Finished, this.IsTestingOver).IgnoreIf (TestTrigger.TimerExpired, this.IsTestingRunning).IgnoreIf (TestTrigger.TimerExpired, this.IsContinuous).Permit (TestTrigger.StopPressed, TestState.Cancelled).Permit (TestTrigger.CrashDetected, TestState.Crashed).Permit (TestTrigger.OverheatDetected, TestState.Overheat).Ignore (TestTrigger.StartPressed);
      // The second idle period lasts until elapsed time reaches TotalTestTime, so its length is
      // whatever remains after testing ended.
      this.machine.Configure (TestState.SecondIdlePeriod).OnEntry (this.OnSecondIdleEntry).PermitIf (TestTrigger.TimerExpired, TestState.Finished, this.IsSecondIdleOver).IgnoreIf (TestTrigger.TimerExpired, this.IsSecondIdleRunning).Permit (TestTrigger.StopPressed, TestState.Cancelled).Ignore (TestTrigger.StartPressed).Ignore (TestTrigger.CrashDetected).Ignore (TestTrigger.OverheatDetected);
      // From Finished, Crashed, Cancelled and Overheat, a new StartPressed picks the first state
      // by schedule type exactly as Idle does, and leaving any of them restarts the clock.
      this.machine.Configure (TestState.Finished).OnEntry (this.OnFinishedEntry).PermitIf (TestTrigger.StartPressed, TestState.FirstIdlePeriod, this.CanRestartFinishedWithIdle).PermitIf (TestTrigger.StartPressed, TestState.Testing, this.CanRestartFinishedWithTesting).Ignore (TestTrigger.TimerExpired).Ignore (TestTrigger.StopPressed).OnExit (this.RestartClock).Ignore (TestTrigger.CrashDetected).Ignore (TestTrigger.OverheatDetected);
      this.machine.Configure (TestState.Crashed).OnEntry (this.OnStoppedEntry).PermitIf (TestTrigger.StartPressed, TestState.FirstIdlePeriod, this.CanRestartCrashedWithIdle).PermitIf (TestTrigger.StartPressed, TestState.Testing, this.CanRestartCrashedWithTesting).Ignore (TestTrigger.TimerExpired).Ignore (TestTrigger.StopPressed).Ignore (TestTrigger.CrashDetected).Ignore (TestTrigger.OverheatDetected).OnExit (this.RestartClock);
      this.machine.Configure (TestState.Cancelled).OnEntry (this.OnStoppedEntry).PermitIf (TestTrigger.StartPressed, TestState.FirstIdlePeriod, this.CanRestartCancelledWithIdle).PermitIf (TestTrigger.StartPressed, TestState.Testing, this.CanRestartCancelledWithTesting).Ignore (TestTrigger.TimerExpired).Ignore (TestTrigger.StopPressed).Ignore (TestTrigger.CrashDetected).Ignore (TestTrigger.OverheatDetected).OnExit (this.RestartClock);
      this.machine.Configure (TestState.Overheat).OnEntry (this.OnOverheatEntry).PermitIf (TestTrigger.StartPressed, TestState.FirstIdlePeriod, this.CanRestartOverheatWithIdle).PermitIf (TestTrigger.StartPressed, TestState.Testing, this.CanRestartOverheatWithTesting).Ignore (TestTrigger.TimerExpired).Ignore (TestTrigger.StopPressed).Ignore (TestTrigger.CrashDetected).Ignore (TestTrigger.OverheatDetected).OnExit (this.RestartClock);
    }

    public BenchmarkTest Test {
      get => this.test;
      set => this.test = value;
    }

    public ScheduleConfig Schedule {
      get => this.schedule;
      set => this.schedule = value;
    }

    public string OverheatSensorName {
      get => this.overheatSensorName;
      private set => this.overheatSensorName = value;
    }

    public bool IsTestInProgress {
      get => this.isTestInProgress;
      private set {
        if (this.isTestInProgress == value)
          return;
        this.isTestInProgress = value;
        this.OnPropertyChanged(StringTable.baa(1344278082U));
      }
    }

    public TestState State {
      get => this.state;
      set {
        if (this.state == value)
          return;
        this.state = value;
        this.OnPropertyChanged(StringTable.baa(1344278059U));
      }
    }

    public int Errors {
      get => this.errors;
      set {
        this.errors = value;
        this.OnPropertyChanged(StringTable.baa(1344278055U));
      }
    }

    public TimeSpan ElapsedTime {
      get => this.elapsedTime;
      private set {
        // In the two timed schedules, once the stored time is past the total it is clamped
        // back to the total and the incoming value is dropped.
        if (this.Schedule.ScheduleType == ScheduleKind.TimedWithIdlePeriods || this.Schedule.ScheduleType == ScheduleKind.Timed) {
          if (this.elapsedTime > this.Schedule.TotalTestTime) {
            this.elapsedTime = this.Schedule.TotalTestTime;
            return;
          }
        }
        // PropertyChanged is raised only when the whole-second part changes: 3.2 s to 3.9 s raises
        // nothing, while 3.9 s to 4.1 s does. The value is stored either way.
        var secondChanged = (int) this.elapsedTime.TotalSeconds != (int) value.TotalSeconds;
        this.elapsedTime = value;
        if (!secondChanged)
          return;
        this.OnPropertyChanged(StringTable.baa(1344278066U));
      }
    }

    private void OnIdleEntry () { this.IsTestInProgress = false; }

    /// <summary>
    /// Runs on exit from Idle and from each end state. Stateless runs exit actions before the next
    /// state's entry action, so a run that goes straight to Testing records testingStart as zero.
    /// </summary>
    private void RestartClock () { this.stopwatch.Reset (); this.stopwatch.Start (); this.ElapsedTime = new TimeSpan (0L); }

    private void OnFirstIdleEntry () { this.IsTestInProgress = true; }

    /// <summary>
    /// testingStart keeps the elapsed time at which testing began, such as 60 s after a 60-second
    /// first idle period. The tick handler measures its five-second grace period from this value.
    /// </summary>
    private void OnTestingEntry () { this.testingStart = this.elapsedTime; this.Test?.Start (); this.IsTestInProgress = true; }

    /// <summary>
    /// Every trigger that leaves Testing, whether stop, crash, overheat or timer, stops the test
    /// here.
    /// </summary>
    private void OnTestingExit () { this.Test?.Stop (); this.IsTestInProgress = true; }

    private void OnSecondIdleEntry () { this.IsTestInProgress = true; }

    /// <summary>
    /// Elapsed time ends at exactly TotalTestTime either way. If the last sample was above the
    /// total, the setter's clamp sets it; otherwise it is assigned directly.
    /// </summary>
    private void OnFinishedEntry () { this.IsTestInProgress = false; this.ElapsedTime = this.Schedule.TotalTestTime; }

    private void OnStoppedEntry () { this.IsTestInProgress = false; }

    private void OnOverheatEntry () { this.IsTestInProgress = false; }

    private void OnApplicationTick (object sender, EmptyEventArgs e) {
      // Dispatcher.Invoke runs the body synchronously on the UI thread. When Application.Current
      // is null, the tick does nothing.
      Application.Current?.Dispatcher.Invoke(() =>
      {
        // During Testing, a test that reports not running fires CrashDetected when IsCrashed is
        // true and StopPressed otherwise. Either trigger leaves Testing, whose exit action stops
        // the test.
        if (this.state == TestState.Testing && !this.Test.IsRunning)
        {
          // Dead workers in the first five seconds of testing are ignored, which leaves time for
          // the processes to come up before IsRunning is trusted; a first idle period does not
          // count.
          if ((ElapsedTime - this.testingStart).TotalSeconds > 5.0)
            this.machine.Fire(Test.IsCrashed ? TestTrigger.CrashDetected : TestTrigger.StopPressed);
        }
        // After a crash or stop transition, the entry action has already cleared IsTestInProgress,
        // so the same tick skips CancelTest.
        if (!this.IsTestInProgress)
          return;
        this.CancelTest();
      });
    }

    public void StartTest () { this.machine.Fire (TestTrigger.StartPressed); }

    /// <summary>
    /// Samples the stopwatch and the test's error count, then fires TimerExpired and lets the
    /// guards decide. In a 10-minute timed run, a sample at 9:59 is ignored and one at 10:00.3
    /// moves to Finished. Outside the active states, TimerExpired is ignored.
    /// </summary>
    public void CancelTest () { this.ElapsedTime = this.stopwatch.Elapsed; this.Errors = this.Test.Errors; this.machine.Fire (TestTrigger.TimerExpired); }

    /// <summary>
    /// StopPressed moves FirstIdlePeriod, Testing or SecondIdlePeriod to Cancelled and is ignored
    /// in every other state.
    /// </summary>
    public void SaveReport () { this.machine.Fire (TestTrigger.StopPressed); }

    /// <summary>
    /// The sensor name is stored before OverheatDetected fires, so it is already set when
    /// Overheat's entry runs. Only Testing permits this trigger; in other states the name is still
    /// stored but the trigger is ignored.
    /// </summary>
    public void StartTest (string overheatSensorName) { this.OverheatSensorName = overheatSensorName; this.machine.Fire (TestTrigger.OverheatDetected); }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged (string propertyName) { this.PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName)); }

    private TestState GetState () => this.state;

    private void SetState (TestState x) { this.State = x; }
    
    /// <summary>
    /// Each guard pair below is complementary for its trigger, so Stateless never finds two
    /// permitted transitions at once. The restart guards repeat the Idle start rule for each end
    /// state.
    /// </summary>
    private bool CanStartWithIdle () => this.Schedule.ScheduleType == ScheduleKind.TimedWithIdlePeriods;

    private bool CanStartWithTesting () => this.Schedule.ScheduleType != ScheduleKind.TimedWithIdlePeriods;

    private bool IsFirstIdleOver () => this.elapsedTime >= this.Schedule.IdlePeriodAtTheBeginning;

    private bool IsFirstIdleRunning () => this.elapsedTime < this.Schedule.IdlePeriodAtTheBeginning;

    /// <summary>
    /// Testing ends at TotalTestTime minus IdlePeriodAtTheEnd, so a 30-minute total with a 5-minute
    /// end idle moves to the second idle period at 25 minutes.
    /// </summary>
    private bool IsTestingOverBeforeIdle () => this.Schedule.ScheduleType == ScheduleKind.TimedWithIdlePeriods && this.elapsedTime >= this.Schedule.TotalTestTime - this.Schedule.IdlePeriodAtTheEnd;

    private bool IsTestingRunningBeforeIdle () => this.Schedule.ScheduleType == ScheduleKind.TimedWithIdlePeriods && this.elapsedTime < this.Schedule.TotalTestTime - this.Schedule.IdlePeriodAtTheEnd;

    private bool IsTestingOver () => this.Schedule.ScheduleType == ScheduleKind.Timed && this.elapsedTime >= this.Schedule.TotalTestTime;

    private bool IsTestingRunning () => this.Schedule.ScheduleType == ScheduleKind.Timed && this.elapsedTime < this.Schedule.TotalTestTime;

    private bool IsContinuous () => this.Schedule.ScheduleType == ScheduleKind.Infinite;

    private bool IsSecondIdleOver () => this.elapsedTime >= this.Schedule.TotalTestTime;

    private bool IsSecondIdleRunning () => this.elapsedTime < this.Schedule.TotalTestTime;

    private bool CanRestartFinishedWithIdle () => this.Schedule.ScheduleType == ScheduleKind.TimedWithIdlePeriods;

    private bool CanRestartFinishedWithTesting () => this.Schedule.ScheduleType != ScheduleKind.TimedWithIdlePeriods;

    private bool CanRestartCrashedWithIdle () => this.Schedule.ScheduleType == ScheduleKind.TimedWithIdlePeriods;

    private bool CanRestartCrashedWithTesting () => this.Schedule.ScheduleType != ScheduleKind.TimedWithIdlePeriods;

    private bool CanRestartCancelledWithIdle () => this.Schedule.ScheduleType == ScheduleKind.TimedWithIdlePeriods;

    private bool CanRestartCancelledWithTesting () => this.Schedule.ScheduleType != ScheduleKind.TimedWithIdlePeriods;

    private bool CanRestartOverheatWithIdle () => this.Schedule.ScheduleType == ScheduleKind.TimedWithIdlePeriods;

    private bool CanRestartOverheatWithTesting () => this.Schedule.ScheduleType != ScheduleKind.TimedWithIdlePeriods;
}
