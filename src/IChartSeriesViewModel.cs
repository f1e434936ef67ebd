/*
 * Holds two settable LiveCharts series collections, one for usage and one for frequency, and
 * raises property change notifications for binding.
 */
using System.ComponentModel;
using LiveCharts;

public interface IChartSeriesViewModel : INotifyPropertyChanged
{
    SeriesCollection UsageSeries { get; set; }

    SeriesCollection FrequencySeries { get; set; }
}
