/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace App.Charts
{
    public sealed partial class PlainView : UserControl
    {
        public PlainView()
        {
            InitializeComponent();
        }
    }
}
