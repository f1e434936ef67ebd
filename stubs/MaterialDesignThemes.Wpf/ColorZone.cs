// Stand-in for MaterialDesignThemes.Wpf.ColorZone: a plain content area.
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public class ColorZone : ContentControl
    {
    }
}
