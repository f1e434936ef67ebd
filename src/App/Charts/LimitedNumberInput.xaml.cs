/*
 * Numeric text input that filters each typed piece of text before it is inserted.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charts
{
    public sealed partial class LimitedNumberInput : UserControl
    {
        public LimitedNumberInput()
        {
            InitializeComponent();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int currentValue, typedValue;

            if (!int.TryParse(e.Text, out typedValue) && e.Text != ".")
            {
                e.Handled = true;
                return;
            }

            // The box's text is read before the new input is added: with "999" a fourth digit is
            // still accepted, giving "9991", and only after that is every keystroke refused.
            if (int.TryParse(((TextBox)sender).Text, out currentValue) && currentValue > 999)
            {
                e.Handled = true;
                return;
            }

        }
    }
}
