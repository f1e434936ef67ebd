using System.Windows;
using System.Windows.Controls;
using LiveCharts;

namespace App.Charts
{
    public sealed partial class SeriesChartView2 : UserControl
    {
        public SeriesChartView2()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The default SeriesCollection is created once and shared by every instance that never
        /// sets Series.
        /// </summary>
        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register(StringTable.GetString(1344276918), typeof(SeriesCollection), typeof(SeriesChartView2), new PropertyMetadata(new SeriesCollection()));

        public SeriesCollection Series
        {
            get { return (SeriesCollection)GetValue(SeriesProperty); }
            set { SetValue(SeriesProperty, value); }
        }
    }
}
