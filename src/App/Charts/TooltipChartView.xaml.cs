/*
 * Hides the chart's open tooltip whenever the data context reports that Values4 changed. The
 * handler moves from the old data context to the new one, so only the current context can trigger
 * it.
 */
using System.ComponentModel;
using System.Windows;
using LiveCharts.Wpf.Charts.Base;

namespace App.Charts
{
    public sealed partial class TooltipChartView
    {
        public TooltipChartView()
        {
            InitializeComponent();
            this.DataContextChanged += (sender, e) =>
            {
                // The data context must implement INotifyPropertyChanged, or the cast throws.
                if (e.OldValue != null)
                    ((INotifyPropertyChanged)e.OldValue).PropertyChanged -= Refresh;
                if (e.NewValue != null)
                    ((INotifyPropertyChanged)e.NewValue).PropertyChanged += Refresh;
            };
        }

        void Refresh(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Values4")
                ((Chart)chartHost.Content).HideTooltip();
        }
    }
}
