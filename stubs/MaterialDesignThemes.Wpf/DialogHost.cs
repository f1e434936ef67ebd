// Stand-in for MaterialDesignThemes.Wpf.DialogHost: a host that shows one dialog's content by its Identifier.
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public class DialogHost : ContentControl
    {
        public static readonly DependencyProperty IdentifierProperty =
            DependencyProperty.Register(nameof(Identifier), typeof(object), typeof(DialogHost));

        public object Identifier
        {
            get => GetValue(IdentifierProperty);
            set => SetValue(IdentifierProperty, value);
        }

        public static Task<object> Show(object content, object identifier)
        {
            return Task.FromResult<object>(null);
        }
    }
}
