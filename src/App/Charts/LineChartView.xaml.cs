/*
 * Code-behind that only loads this view's markup on construction.
 */
namespace App.Charts
{
    public sealed partial class LineChartView
    {
        public LineChartView()
        {
            InitializeComponent();
        }
    }
}
