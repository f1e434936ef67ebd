/*
 * Lazily yields every visual descendant of type T, depth first. Each matching child comes before
 * its own descendants, and children that do not match are still searched.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

public static class VisualTreeExtensions
{
  public static IEnumerable<T> GetVisualDescendants<T>(this DependencyObject source) where T : DependencyObject
  {
    int childCount = VisualTreeHelper.GetChildrenCount(source);
    for (int index = 0; index < childCount; ++index)
    {
      DependencyObject child = VisualTreeHelper.GetChild(source, index);
      if (child is T)
        yield return (T) child;
      foreach (T descendant in child.GetVisualDescendants<T>())
        yield return descendant;
    }
  }
}
