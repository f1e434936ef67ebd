/// <summary>
/// Fixed layout widths: expanded is 570, wide is 720 and compact is 920; Unbounded returns positive
/// infinity.
/// </summary>
public static class LayoutMetrics
{
  private static double BaseWidth()
  {
    return 500.0;
  }

  public static double ExpandedWidth()
  {
    return LayoutMetrics.BaseWidth() + 70.0;
  }

  public static double CompactWidth()
  {
    return 920.0;
  }

  public static double WideWidth()
  {
    return LayoutMetrics.BaseWidth() + 70.0 + 150.0;
  }

  public static double Unbounded()
  {
    return double.PositiveInfinity;
  }
}
