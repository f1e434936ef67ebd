// Stand-in for the LiveCharts, LiveCharts.Wpf and LiveCharts.Geared packages: only the members that the program calls.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;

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
    public class Chart : Control
    {
        public void HideTooltip()
        {
        }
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
