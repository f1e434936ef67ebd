/*
 * Hosts a chart and hides its tooltip whenever the bound view model reports an Agents change,
 * moving the PropertyChanged subscription along with each DataContext change.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using LiveCharts.Wpf.Charts.Base;

namespace App.Charts
{
    public sealed partial class ChartHost : UserControl
    {
        public ChartHost()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unsubscribing from the old context first stops a replaced view model from still closing
        /// tooltips; either cast throws if a context does not implement INotifyPropertyChanged.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(e.OldValue != null) { ((INotifyPropertyChanged)e.OldValue).PropertyChanged -= OnViewModelPropertyChanged; }
            if(e.NewValue != null) { ((INotifyPropertyChanged)e.NewValue).PropertyChanged += OnViewModelPropertyChanged; }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // chartHost.Content must be a LiveCharts Chart here, or the cast throws.
            if (e.PropertyName == "Agents")
            {
                ((Chart)chartHost.Content).HideTooltip();
            }
        }
    }
}
