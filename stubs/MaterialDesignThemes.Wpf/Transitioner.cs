// Stand-in for MaterialDesignThemes.Wpf.Transitions.Transitioner: a selector of pages with four move commands.
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace MaterialDesignThemes.Wpf.Transitions
{
    public class Transitioner : Selector
    {
        public static readonly RoutedCommand MoveFirstCommand = new RoutedCommand();
        public static readonly RoutedCommand MoveNextCommand = new RoutedCommand();
        public static readonly RoutedCommand MovePreviousCommand = new RoutedCommand();
        public static readonly RoutedCommand MoveLastCommand = new RoutedCommand();
    }
}
