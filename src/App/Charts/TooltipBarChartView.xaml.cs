using System.ComponentModel;
using System.Windows;
using LiveCharts.Wpf.Charts.Base;

namespace App.Charts
{
    public sealed partial class TooltipBarChartView
    {
        public TooltipBarChartView()
        {
            InitializeComponent();
            // Detaches from the old context before attaching to the new one, so a replaced context
            // stops reaching this view.
            DataContextChanged += (x, y) =>
            {
                if (y.OldValue != null)
                    ((INotifyPropertyChanged)y.OldValue).PropertyChanged -= Refresh;
                if (y.NewValue != null)
                    ((INotifyPropertyChanged)y.NewValue).PropertyChanged += Refresh;
            };
        }

        void Refresh(object x, PropertyChangedEventArgs y)
        {
            // Only Values1 triggers hiding, so a stale tooltip never stays over refreshed bars.
            if (y.PropertyName == "Values1")
                ((Chart) chartHost.Content).HideTooltip();
        }
    }
}
