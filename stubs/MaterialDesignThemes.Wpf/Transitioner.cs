// Stand-in for MaterialDesignThemes.Wpf.Transitions.Transitioner: shows its selected page and moves
// between its pages on four routed commands.
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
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

        static Transitioner()
        {
            // Pages lie on top of each other; only the selected one is visible.
            ItemsPanelProperty.OverrideMetadata(typeof(Transitioner),
                new FrameworkPropertyMetadata(new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Grid)))));
        }

        public Transitioner()
        {
            CommandBindings.Add(new CommandBinding(MoveFirstCommand, (sender, e) => SelectedIndex = 0));
            CommandBindings.Add(new CommandBinding(MoveNextCommand, (sender, e) => SelectedIndex = Math.Min(SelectedIndex + 1, Items.Count - 1)));
            CommandBindings.Add(new CommandBinding(MovePreviousCommand, (sender, e) => SelectedIndex = Math.Max(SelectedIndex - 1, 0)));
            CommandBindings.Add(new CommandBinding(MoveLastCommand, (sender, e) => SelectedIndex = Items.Count - 1));
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (SelectedIndex < 0 && Items.Count > 0)
                SelectedIndex = 0;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            ShowSelected();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Pages switch at once here, while the library animates the transition.
            ShowSelected();
        }

        private void ShowSelected()
        {
            for (var index = 0; index < Items.Count; index++)
            {
                if (ItemContainerGenerator.ContainerFromIndex(index) is UIElement page)
                    page.Visibility = index == SelectedIndex ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
