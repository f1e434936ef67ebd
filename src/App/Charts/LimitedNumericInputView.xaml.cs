/*
 * Code-behind for a numeric TextBox that accepts only digits or a comma and stops input once its
 * number exceeds 999.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charts
{
    public sealed partial class LimitedNumericInputView : UserControl
    {
        public LimitedNumericInputView()
        {
            this.InitializeComponent();
        }

        void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int enteredNumber;
            if ((!int.TryParse(e.Text, out enteredNumber)) && e.Text != ",")
            {
                e.Handled = true;
                return;
            }
            int currentValue;
            // The check reads the text before the new input is applied, so "999" still takes one
            // more digit, giving "9999", after which further input is refused.
            if (int.TryParse(((TextBox)sender).Text, out currentValue) && currentValue > 999)
            {
                e.Handled = true;
                return;
            }
        }
    }
}
