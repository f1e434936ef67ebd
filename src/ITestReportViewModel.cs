/*
 * Describes a test report: test and schedule summary view models, title and version strings and a
 * grid width. Eight chart snapshots are held as WPF RenderTargetBitmap images, beside a
 * RenderCharts call.
 */
using System.ComponentModel;
using System.Windows.Media.Imaging;

public interface ITestReportViewModel : INotifyPropertyChanged
{
    int GridWidth { get; }

    ITestSummaryViewModel TestSummaryUserControlViewModel { get; }

    IScheduleSummaryViewModel ScheduleSummaryUserControlViewModel { get; }

    string TitleLabel { get; }

    string VersionStr { get; }

    RenderTargetBitmap CpuUsageChart { get; set; }

    RenderTargetBitmap GpuUsageChart { get; set; }

    RenderTargetBitmap MemoryUsageChart { get; set; }

    RenderTargetBitmap FrequencyChart { get; set; }

    /// <summary>
    /// TemperatureChart has no setter, unlike the other seven chart bitmaps, so only the
    /// implementer can supply it.
    /// </summary>
    RenderTargetBitmap TemperatureChart { get; }

    RenderTargetBitmap VoltageChart { get; set; }

    RenderTargetBitmap PowerChart { get; set; }

    RenderTargetBitmap FanChart { get; set; }

    void RenderCharts();
}
