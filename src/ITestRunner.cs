/*
 * Controls a test run: it starts one with or without a string argument, cancels it and saves a
 * report. It exposes the test, schedule, state, error count, elapsed time, in-progress flag and
 * overheat sensor name, with change notification.
 */
using System;
using System.ComponentModel;
using App.Charts;

public interface ITestRunner : INotifyPropertyChanged
{
    void StartTest();

    void CancelTest();

    void SaveReport();

    BenchmarkTest Test { get; set; }

    ScheduleConfig Schedule { get; set; }

    bool IsTestInProgress { get; }

    TestState State { get; set; }

    int Errors { get; set; }

    TimeSpan ElapsedTime { get; }

    /// <summary>
    /// Overload of StartTest that takes a string named value.
    /// </summary>
    void StartTest(string value);

    string OverheatSensorName { get; }
}
