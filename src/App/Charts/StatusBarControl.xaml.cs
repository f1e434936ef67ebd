using System.Windows.Controls;

/// <summary>
/// The window's status line; it shows what the window's view model gives it.
/// </summary>
public sealed partial class StatusBarControl : UserControl
{
    public StatusBarControl()
    {
        InitializeComponent();
    }
}
