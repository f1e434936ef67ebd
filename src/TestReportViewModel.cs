using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LiveCharts;
using LiveCharts.Wpf;

/// <summary>
/// The report page: the run's summaries and a snapshot of each chart of the run, drawn from the
/// sensor trackers by RenderCharts.
/// </summary>
public sealed class TestReportViewModel : ITestReportViewModel
{
    private const int ChartHeight = 150;
    private readonly ISensorTrackersViewModel sensorTrackers;
    private readonly ILocalizer localizer;

    public TestReportViewModel(ITestSummaryViewModel testSummary, IScheduleSummaryViewModel scheduleSummary,
        ISensorTrackersViewModel sensorTrackers, ILocalizer localizer)
    {
        TestSummaryUserControlViewModel = testSummary;
        ScheduleSummaryUserControlViewModel = scheduleSummary;
        this.sensorTrackers = sensorTrackers;
        this.localizer = localizer;
        // An empty name refreshes every label and image binding when the language changes.
        this.localizer.PropertyChanged += (sender, e) => RaisePropertyChanged(string.Empty);
    }

    /// <summary>
    /// The width of each chart: two charts side by side fill the 1440-pixel report.
    /// </summary>
    public int GridWidth => 700;

    public ITestSummaryViewModel TestSummaryUserControlViewModel { get; }

    public IScheduleSummaryViewModel ScheduleSummaryUserControlViewModel { get; }

    public string TitleLabel => localizer[nameof(TitleLabel)];

    public string VersionStr => UpdateChecker.GetVersionLabel();

    public RenderTargetBitmap CpuUsageChart { get; set; }

    public RenderTargetBitmap GpuUsageChart { get; set; }

    public RenderTargetBitmap MemoryUsageChart { get; set; }

    public RenderTargetBitmap FrequencyChart { get; set; }

    public RenderTargetBitmap TemperatureChart { get; private set; }

    public RenderTargetBitmap VoltageChart { get; set; }

    public RenderTargetBitmap PowerChart { get; set; }

    public RenderTargetBitmap FanChart { get; set; }

    /// <summary>
    /// Creates WPF controls, so it must run on an STA thread, as controls require. Each chart gets
    /// the trackers' own collections, so each image holds the values present when this runs.
    /// </summary>
    public void RenderCharts()
    {
        CpuUsageChart = Render(sensorTrackers.CpuUsageTracker.ValueSeries);
        GpuUsageChart = Render(sensorTrackers.GpuUsageTracker.ValueSeries);
        MemoryUsageChart = Render(sensorTrackers.MemoryUsedTracker.ValueSeries);
        FrequencyChart = Render(sensorTrackers.FrequencySensorTrackerCollection.SeriesCollection);
        TemperatureChart = Render(sensorTrackers.TemperatureSensorTrackerCollection.SeriesCollection);
        VoltageChart = Render(sensorTrackers.VoltageSensorTrackerCollection.SeriesCollection);
        PowerChart = Render(sensorTrackers.PowerSensorTrackerCollection.SeriesCollection);
        FanChart = Render(sensorTrackers.FanSensorTrackerCollection.SeriesCollection);
        // One notice after all eight images are replaced, in place of eight separate notices.
        RaisePropertyChanged(string.Empty);
    }

    /// <summary>
    /// Draws the series off screen, so the chart is laid out by hand before it is rendered.
    /// </summary>
    private RenderTargetBitmap Render(SeriesCollection series)
    {
        var chart = new CartesianChart { Series = series, Background = Brushes.White };
        var size = new Size(GridWidth, ChartHeight);
        // A chart outside any window keeps zero size until it is measured and arranged, and then
        // it renders nothing.
        chart.Measure(size);
        chart.Arrange(new Rect(size));
        chart.UpdateLayout();
        // At 96 DPI one pixel equals one device-independent unit, so the bitmap is exactly 700 by
        // 150 pixels, the arranged size. RenderTargetBitmap accepts only Pbgra32.
        var bitmap = new RenderTargetBitmap(GridWidth, ChartHeight, 96.0, 96.0, PixelFormats.Pbgra32);
        bitmap.Render(chart);
        return bitmap;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
