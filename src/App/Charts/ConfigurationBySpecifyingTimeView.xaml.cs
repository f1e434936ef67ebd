/*
 * Code-behind for a chart control that watches whichever view model is its DataContext and hides
 * the tooltip of the chart in ChartHost whenever that model reports a TimeSeries change.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace App.Charts
{
    public sealed partial class ChartView3 : UserControl
    {

        public ChartView3()
        {
            this.InitializeComponent();
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TimeSeries")
                ((LiveCharts.Wpf.Charts.Base.Chart)ChartHost.Content).HideTooltip();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unhooking the old model stops a replaced DataContext from still hiding tooltips;
            // both casts need a model that implements INotifyPropertyChanged.
            if (e.OldValue != null)
                ((INotifyPropertyChanged)e.OldValue).PropertyChanged -= ViewModel_PropertyChanged;
            if (e.NewValue != null)
                ((INotifyPropertyChanged)e.NewValue).PropertyChanged += ViewModel_PropertyChanged;
        }
    }
}
