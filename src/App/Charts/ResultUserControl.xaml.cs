/*
 * Code-behind whose constructor only loads the view's XAML-defined content.
 */
namespace App.Charts {
#pragma warning disable CS1591
  public sealed partial class BenchmarkView {
    public BenchmarkView()
    {
      InitializeComponent();
    }
  }
#pragma warning restore CS1591
}
