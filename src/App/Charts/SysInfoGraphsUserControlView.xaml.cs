/*
 * Code-behind for a XAML UserControl; construction only runs InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Charts
{
    public sealed partial class DelegateHostView : UserControl
    {
        public DelegateHostView()
        {
            InitializeComponent();
        }
    }
}
