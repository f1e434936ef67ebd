/*
 * Code-behind for a XAML UserControl whose constructor just loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Charts
{
    public sealed partial class MonitorTabView : UserControl
    {
        public MonitorTabView()
        {
            InitializeComponent();
        }
    }
}
