/*
 * Code-behind for an input control that filters typed text before its TextBox accepts it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charts
{
    public sealed partial class NumericInputView2 : UserControl
    {
        public NumericInputView2()
        {
            this.InitializeComponent();
        }

        void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextEntry(e);
        }

        private void TextEntry(TextCompositionEventArgs e)
        {
            // Setting Handled discards the input: "7" passes, a lone comma passes, "a" is dropped.
            if (!int.TryParse(e.Text, out _) && e.Text != ",")
                e.Handled = true;
        }
    }
}
