/*
 * Loads the window markup, then binds the window to itself.
 */
namespace App.Charts
{
    public sealed partial class ChartWindow
    {
        public ChartWindow()
        {
            InitializeComponent();
            DataContext = this;
        }
    }
}
