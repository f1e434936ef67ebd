/*
 * Interfaces describe what a test progress view exposes for binding: error counts with visibility
 * flags, optional CPU and GPU usage chart trackers, and elapsed time, total time, color and state.
 * Every interface extends INotifyPropertyChanged so WPF bindings can track changes, and Refresh is
 * the only method declared.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

public interface IErrorStatus : INotifyPropertyChanged
{
    int Errors { get; set; }

    string ErrorsStr { get; }

    /// <summary>
    /// The error state is exposed as Visibility values, so XAML can bind element visibility without
    /// a converter.
    /// </summary>
    Visibility IsNoErrorVisible { get; }

    Visibility IsErrorVisible { get; }

    Visibility IsCrashedVisible { get; }
}
/// <summary>
/// The CPU and GPU usage trackers sit in separate interfaces, so a view model can expose either
/// chart without implementing ITestProgressViewModel.
/// </summary>
public interface IGpuUsageProvider : INotifyPropertyChanged
{
    SensorChartViewModel GpuUsageTracker { get; }
}
public interface ICpuUsageProvider : INotifyPropertyChanged
{
    SensorChartViewModel CpuUsageTracker { get; }
}
public interface ITestProgressViewModel : INotifyPropertyChanged
{
    string CardTitle { get; }
    Visibility IsInfiniteTestInProgressVisibility { get; }
    Visibility IsTimedTestInProgressVisibility { get; }
    Visibility IsFinishedVisibility { get; }
    double Max { get; }
    TimeSpan Elapsed { get; }
    string DisplayTimeStr { get; }
    double ElapsedSeconds { get; set; }
    double ElapsedPercent { get; set; }
    bool IsBusyAnimated { get; }
    TimeSpan TotalTestTime { get; }
    double TotalTestTimeSeconds { get; }
    Color CurrentColor { get; }
    bool StartAnimation { get; set; }
    string State { get; }
    Visibility OverheatSensorNameVisibility { get; }
    string OverheatSensorName { get; }
    SolidColorBrush CurrentColorBrush { get; }
    Func<double, string> ValueFormatter { get; }
    void Refresh();
}
