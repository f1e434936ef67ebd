/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Charts
{
    public sealed partial class ProgressView2 : UserControl
    {
        public ProgressView2()
        {
            this.InitializeComponent();
        }
    }
}
