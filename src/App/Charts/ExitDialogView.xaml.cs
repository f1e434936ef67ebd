using System.Windows.Controls;

namespace App.Charts
{
    public sealed partial class ExitDialogView : UserControl
    {
        public ExitDialogView()
        {
            // Loads the XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
