/*
 * Code-behind for a user control that only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Charts
{
    public sealed partial class InfoView : UserControl
    {
        public InfoView()
        {
            this.InitializeComponent();
        }
    }
}
