// Stand-in for MaterialDesignThemes.Wpf.PackIcon: shows the icon's name in place of its drawing.
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public class PackIcon : ContentControl
    {
        public static readonly DependencyProperty KindProperty = DependencyProperty.Register(nameof(Kind),
            typeof(PackIconKind), typeof(PackIcon),
            new PropertyMetadata(PackIconKind.Chip, (icon, e) => ((PackIcon)icon).Content = e.NewValue.ToString()));

        public PackIcon()
        {
            Content = Kind.ToString();
        }

        public PackIconKind Kind
        {
            get => (PackIconKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }
    }
}
