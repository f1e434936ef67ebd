/*
 * Chart view with two bindable dependency properties: a LiveCharts series collection and an
 * updater state that defaults to Running. The constructor gives each instance its own series
 * collection before loading its XAML.
 */
namespace App.Charts {
#pragma warning disable CS1591
  public sealed partial class ChartView2 {
    public ChartView2()
    {
      // SetCurrentValue changes the value without changing its value source, so it doesn't outrank
      // styles or later bindings the way a local value from SetValue would.
      SetCurrentValue(SeriesProperty, new LiveCharts.SeriesCollection());
      InitializeComponent();
    }

    /// <summary>
    /// The default collection in the metadata is one instance shared by every ChartView2, so each
    /// instance sets its own in its constructor.
    /// </summary>
    public static readonly System.Windows.DependencyProperty SeriesProperty = System.Windows.DependencyProperty.Register(StringTable.baa(1344276918), typeof(LiveCharts.SeriesCollection), typeof(ChartView2), new System.Windows.PropertyMetadata(new LiveCharts.SeriesCollection()));

    /// <summary>
    /// Defaults to Running for every instance unless set or bound.
    /// </summary>
    public static readonly System.Windows.DependencyProperty ChartUpdaterStateProperty = System.Windows.DependencyProperty.Register(StringTable.baa(1344280317), typeof(LiveCharts.UpdaterState), typeof(ChartView2), new System.Windows.PropertyMetadata(LiveCharts.UpdaterState.Running));

    /// <summary>
    /// WPF bindings and XAML set the dependency property directly and bypass this wrapper, so logic
    /// added to the accessor would not run for them.
    /// </summary>
    public LiveCharts.SeriesCollection Series {
      get => (LiveCharts.SeriesCollection)GetValue(SeriesProperty);
      set => SetValue(SeriesProperty, value);
    }

    public LiveCharts.UpdaterState ChartUpdaterState {
      get => (LiveCharts.UpdaterState)GetValue(ChartUpdaterStateProperty);
      set => SetValue(ChartUpdaterStateProperty, value);
    }
  }
#pragma warning restore CS1591
}
