/*
 * Code-behind for a XAML UserControl that also implements INotifyPropertyChanged;
 * RaisePropertyChanged invokes the event only when a handler is attached.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Markup;

namespace App.Charts
{
    public sealed partial class NotifyingUserControl : UserControl, INotifyPropertyChanged
    {

        public NotifyingUserControl()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
