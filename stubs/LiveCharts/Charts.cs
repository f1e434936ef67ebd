// Stand-in for the LiveCharts, LiveCharts.Wpf and LiveCharts.Geared packages: only the members that the program calls.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LiveCharts.Defaults;
using LiveCharts.Geared;

namespace LiveCharts
{
    public enum UpdaterState
    {
        Running,
        Paused
    }

    /// <summary>The values of one series.</summary>
    public interface IChartValues : IList
    {
    }

    /// <summary>One line of a chart: its title and values.</summary>
    public abstract class Series
    {
        public string Title { get; set; }

        public IChartValues Values { get; set; }
    }

    public class SeriesCollection : ObservableCollection<Series>
    {
    }
}

namespace LiveCharts.Defaults
{
    public class ObservableValue
    {
        public ObservableValue(double value)
        {
            Value = value;
        }

        public double Value { get; set; }
    }

    public class ObservablePoint
    {
        public ObservablePoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}

namespace LiveCharts.Geared
{
    public class GearedValues<T> : ObservableCollection<T>, IChartValues
    {
    }

    public class GLineSeries : Series
    {
        /// <summary>
        /// The marker drawn at each point; null draws the line alone.
        /// </summary>
        public object PointGeometry { get; set; }

        public Brush Stroke { get; set; }

        public Brush Fill { get; set; }

        public double StrokeThickness { get; set; }
    }
}

namespace LiveCharts.Wpf.Charts.Base
{
    /// <summary>
    /// Draws each series of its Series collection as a line through the series' values, and draws
    /// again when they change, unless UpdaterState is Paused. The Y range is MinValue to MaxValue
    /// where they are set, else the values' own range.
    /// </summary>
    public class Chart : Control
    {
        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register(nameof(Series),
            typeof(SeriesCollection), typeof(Chart), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnSeriesChanged));

        public static readonly DependencyProperty UpdaterStateProperty = DependencyProperty.Register(nameof(UpdaterState),
            typeof(UpdaterState), typeof(Chart), new FrameworkPropertyMetadata(UpdaterState.Running, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(nameof(MinValue),
            typeof(double), typeof(Chart), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(nameof(MaxValue),
            typeof(double), typeof(Chart), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        private static readonly Brush[] DefaultStrokes = { Brushes.SteelBlue, Brushes.IndianRed, Brushes.Goldenrod, Brushes.SeaGreen };

        public SeriesCollection Series
        {
            get => (SeriesCollection)GetValue(SeriesProperty);
            set => SetValue(SeriesProperty, value);
        }

        public UpdaterState UpdaterState
        {
            get => (UpdaterState)GetValue(UpdaterStateProperty);
            set => SetValue(UpdaterStateProperty, value);
        }

        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        /// <summary>
        /// Does nothing in this stub, while LiveCharts closes the chart's open tooltip.
        /// </summary>
        public void HideTooltip()
        {
        }

        private static void OnSeriesChanged(DependencyObject chart, DependencyPropertyChangedEventArgs e)
        {
            var self = (Chart)chart;
            if (e.OldValue is SeriesCollection oldSeries)
                oldSeries.CollectionChanged -= self.OnValuesChanged;
            if (e.NewValue is SeriesCollection newSeries)
                newSeries.CollectionChanged += self.OnValuesChanged;
            self.WatchValues();
        }

        private void WatchValues()
        {
            foreach (var series in Series ?? new SeriesCollection())
            {
                if (series.Values is INotifyCollectionChanged values)
                {
                    values.CollectionChanged -= OnValuesChanged;
                    values.CollectionChanged += OnValuesChanged;
                }
            }
        }

        private void OnValuesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (sender is SeriesCollection)
                WatchValues();
            if (UpdaterState == UpdaterState.Running)
                InvalidateVisual();
        }

        private static Point ToPoint(object value, int index)
        {
            // Values other than ObservablePoint and ObservableValue throw here, while LiveCharts
            // also plots plain numbers.
            return value is ObservablePoint point ? new Point(point.X, point.Y) : new Point(index, ((ObservableValue)value).Value);
        }

        /// <summary>
        /// This stub draws only straight lines, without axes, labels, point markers or fill, all of
        /// which LiveCharts draws.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(RenderSize));
            var lines = (Series ?? new SeriesCollection())
                .Select(series => (series, points: (series.Values ?? new GearedValues<ObservableValue>()).Cast<object>().Select(ToPoint).ToList()))
                .Where(line => line.points.Count > 0)
                .ToList();
            if (lines.Count == 0 || ActualWidth <= 0 || ActualHeight <= 0)
                return;
            var all = lines.SelectMany(line => line.points).ToList();
            double minX = all.Min(p => p.X), maxX = all.Max(p => p.X);
            double minY = double.IsNaN(MinValue) ? all.Min(p => p.Y) : MinValue;
            double maxY = double.IsNaN(MaxValue) ? all.Max(p => p.Y) : MaxValue;
            double spanX = maxX > minX ? maxX - minX : 1, spanY = maxY > minY ? maxY - minY : 1;
            for (var index = 0; index < lines.Count; index++)
            {
                var (series, points) = lines[index];
                var stroke = (series as GLineSeries)?.Stroke ?? DefaultStrokes[index % DefaultStrokes.Length];
                var thickness = (series as GLineSeries)?.StrokeThickness > 0 ? ((GLineSeries)series).StrokeThickness : 1.5;
                var pen = new Pen(stroke, thickness);
                var scaled = points.Select(p => new Point((p.X - minX) / spanX * ActualWidth, ActualHeight - (p.Y - minY) / spanY * ActualHeight)).ToList();
                for (var point = 1; point < scaled.Count; point++)
                    drawingContext.DrawLine(pen, scaled[point - 1], scaled[point]);
            }
        }
    }
}

namespace LiveCharts.Wpf
{
    /// <summary>
    /// A chart with an X and a Y axis.
    /// </summary>
    public class CartesianChart : Charts.Base.Chart
    {
    }
}

namespace LiveCharts.Configurations
{
    /// <summary>Holds the namespace that the program names in a using.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace LiveCharts.Measure
{
    /// <summary>Holds the namespace that the program names in a using.</summary>
    internal static class NamespaceMarker
    {
    }
}
