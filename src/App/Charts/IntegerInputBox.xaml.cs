/*
 * Text input control that filters typed text before it reaches the box, letting through only whole
 * numbers and a lone period.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charts
{
    public sealed partial class IntegerInputBox : UserControl
    {
        public IntegerInputBox()
        {
            InitializeComponent();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            RejectNonNumericInput(e);
        }


        private void RejectNonNumericInput(TextCompositionEventArgs e)
        {
            int parsedValue;

            // Setting Handled cancels the input, so "7" or "." are inserted while "a" or "-" are
            // dropped.
            if (!int.TryParse(e.Text, out parsedValue) && e.Text != ".")
            {
                e.Handled = true;
            }
        }
    }
}
