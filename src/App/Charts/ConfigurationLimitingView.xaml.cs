/*
 * Code-behind that stops tab items from scrolling themselves into view, except while an arrow key
 * is held.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charts
{
    public sealed partial class ListScrollView : UserControl
    {
        public ListScrollView()
        {
            this.InitializeComponent();
        }

        private void TabItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Leaving the request unhandled while Up or Down is pressed lets keyboard navigation
            // still scroll to the newly focused item.
            if (Keyboard.IsKeyDown(Key.Down) || Keyboard.IsKeyDown(Key.Up))
                return;
            e.Handled = true;
        }
    }
}
