/*
 * Rejects typed text unless it parses as an integer or equals one fixed table string; marking the
 * event handled makes WPF drop it.
 */
using System.Windows.Input;
namespace App.Charts {
#pragma warning disable CS1591
  public sealed partial class NumericTextView {
    public NumericTextView()
    {
      InitializeComponent();
    }

    private void OnPreviewTextInput(object sender, TextCompositionEventArgs e) {
      if (!int.TryParse(e.Text, out _) && e.Text != StringTable.baa(1344283357)) {
        e.Handled = true;
      }
    }
  }
#pragma warning restore CS1591
}
