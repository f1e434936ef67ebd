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
            // Moves the handler from the old data context to the new one, so a replaced context no
            // longer refreshes this view.
            this.DataContextChanged += (x, y) =>
            {
                // The cast throws unless the context implements INotifyPropertyChanged.
                if (y.OldValue != null)
                    ((INotifyPropertyChanged)y.OldValue).PropertyChanged -= Refresh;
                if (y.NewValue != null)
                    ((INotifyPropertyChanged)y.NewValue).PropertyChanged += Refresh;
            };
        }

        void Refresh(object x, PropertyChangedEventArgs y)
        {
            // Only a change to Values4 hides the tooltip, because the chart is rebuilt from it.
            if (y.PropertyName == "Values4")
                ((Chart)chartHost.Content).HideTooltip();
        }
    }
}
