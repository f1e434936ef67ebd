using System.Windows.Controls;

namespace App.Charts
{
    public sealed partial class StartupDialogView : UserControl
    {
        public StartupDialogView()
        {
            // Builds the controls declared in the XAML; must run first.
            InitializeComponent();
        }
    }
}
