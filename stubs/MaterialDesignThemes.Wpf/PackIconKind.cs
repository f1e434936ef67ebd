// Stand-in for MaterialDesignThemes.Wpf.PackIconKind: the icon names that the program uses.
namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        Chip,
        Gpu,
        Flash,
        Fullscreen,
        WindowRestore
    }
}
