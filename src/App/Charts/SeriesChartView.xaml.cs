/*
 * Chart view exposing a series collection and a Y range as dependency properties that markup can
 * bind. Each instance gets its own collection in the constructor, because the registered default
 * is a single object shared by every instance.
 */
using System.Windows;
using LiveCharts;

namespace App.Charts
{
    public sealed partial class SeriesChartView
    {
        /// <summary>
        /// The metadata's default collection is shared, so each instance sets its own in its
        /// constructor.
        /// </summary>
        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register("Series", typeof(SeriesCollection), typeof(SeriesChartView), new PropertyMetadata(new SeriesCollection()));

        public SeriesCollection Series
        {
            get => (SeriesCollection)GetValue(SeriesProperty);
            set => SetValue(SeriesProperty, value);
        }

        /// <summary>
        /// With no default value given, MinY and MaxY start at 0.0, and no change callback runs
        /// when they are set.
        /// </summary>
        public static readonly DependencyProperty MinYProperty = DependencyProperty.Register("MinY", typeof(double), typeof(SeriesChartView), new PropertyMetadata((PropertyChangedCallback)null));

        public double MinY
        {
            get => (double)GetValue(MinYProperty);
            set => SetValue(MinYProperty, value);
        }

        public static readonly DependencyProperty MaxYProperty = DependencyProperty.Register("MaxY", typeof(double), typeof(SeriesChartView), new PropertyMetadata((PropertyChangedCallback)null));

        public double MaxY
        {
            get => (double)GetValue(MaxYProperty);
            set => SetValue(MaxYProperty, value);
        }

        public SeriesChartView()
        {
            // SetCurrentValue leaves the value source unchanged, and it runs before
            // InitializeComponent, so bindings or values set in markup still replace this
            // collection.
            SetCurrentValue(SeriesProperty, new SeriesCollection());
            InitializeComponent();
        }
    }
}
