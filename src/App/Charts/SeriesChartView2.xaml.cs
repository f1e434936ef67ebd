using System.Windows;
using System.Windows.Controls;
using LiveCharts;

namespace App.Charts
{
    public sealed partial class SeriesChartView2 : UserControl
    {
        public SeriesChartView2()
        {
            this.SetCurrentValue(SeriesProperty, new SeriesCollection());
            this.InitializeComponent();
        }

        /// <summary>
        /// The default SeriesCollection is created once and shared, so each instance sets its own in
        /// its constructor.
        /// </summary>
        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register(StringTable.GetString(1344276918), typeof(SeriesCollection), typeof(SeriesChartView2), new PropertyMetadata(new SeriesCollection()));

        public SeriesCollection Series
        {
            get { return (SeriesCollection)GetValue(SeriesProperty); }
            set { SetValue(SeriesProperty, value); }
        }
    }
}
