/*
 * Code-behind for a XAML UserControl; the constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Charts
{
    public sealed partial class GraphTabView : UserControl
    {
        public GraphTabView()
        {
            InitializeComponent();
        }
    }
}
