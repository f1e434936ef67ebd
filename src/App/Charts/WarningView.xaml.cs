/*
 * Code-behind for a user control that only loads its XAML content.
 */
using System.Windows.Controls;

namespace App.Charts
{
    public sealed partial class WarningView : UserControl
    {
        public WarningView()
        {
            this.InitializeComponent();
        }
    }
}
