/*
 * Renders the test report charts off-screen into a fixed 1440×830 PNG and writes it to the given
 * path. LoadReportFile does nothing.
 */
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using App.Charts;

public sealed class ScreenshotExporter : IReportFileStore
{
  private readonly ITestReportViewModel reportViewModel;
  private readonly ISensorTrackersViewModel sensorTrackers;

  [MethodTrace]
  public ScreenshotExporter(ITestReportViewModel reportViewModel, ISensorTrackersViewModel sensorTrackers)
  {
    this.reportViewModel = reportViewModel;
    this.sensorTrackers = sensorTrackers;
  }

  public void SaveReportFile(string path)
  {
    BarChartView chartView = new BarChartView()
    {
      DataContext = this.reportViewModel
    };
    // The charts are rendered into the view model first, so the laid-out view contains their data.
    this.reportViewModel.RenderCharts();
    // The view never joins a visible window, so Measure, Arrange and UpdateLayout must run here.
    // Without them it would render at zero size.
    chartView.Measure(new Size(1440.0, 830.0));
    chartView.Arrange(new Rect(new Size(1440.0, 830.0)));
    chartView.UpdateLayout();
    // At 96 DPI, one device-independent unit maps to one pixel, matching the 1440×830 layout size.
    RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(1440, 830, 96.0, 96.0, System.Windows.Media.PixelFormats.Pbgra32);
    renderTargetBitmap.Render(chartView);
    PngBitmapEncoder bitmapEncoder = new PngBitmapEncoder();
    bitmapEncoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
    // File.Create replaces any existing file at the path.
    using (Stream stream = File.Create(path))
      bitmapEncoder.Save(stream);
  }

  public void LoadReportFile(string path)
  {
  }
}
