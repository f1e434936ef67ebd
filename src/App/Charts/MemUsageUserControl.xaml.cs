/*
 * Filters typing into a numeric text box and suppresses bring-into-view requests unless Up or Down
 * is held.
 */
using System.Windows.Input;
namespace App.Charts {
#pragma warning disable CS1591
  public sealed partial class NumericInputView {
    public NumericInputView()
    {
      InitializeComponent();
    }

    private void OnPreviewTextInput(object sender, TextCompositionEventArgs e) {
      RejectNonNumeric(e);
      // Checks the text from before this keystroke: at 999 one more digit still gets through, but
      // at 1000 any further input is refused. The sender must be a TextBox or the cast throws.
      if (int.TryParse(((System.Windows.Controls.TextBox)sender).Text, out var currentValue) && currentValue > 999) {
        e.Handled = true;
      }
    }

    private void RejectNonNumeric(TextCompositionEventArgs e) {
      if (!int.TryParse(e.Text, out _) && e.Text != StringTable.baa(1344283357)) {
        e.Handled = true;
      }
    }

    private void OnRequestBringIntoView(object sender, System.Windows.RequestBringIntoViewEventArgs e) {
      if (Keyboard.IsKeyDown(Key.Down) || Keyboard.IsKeyDown(Key.Up))
        return;
      e.Handled = true;
    }
  }
#pragma warning restore CS1591
}
