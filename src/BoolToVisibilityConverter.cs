/*
 * Maps a bool binding value to a Visibility, one way only. The defaults are Visible for true and
 * Hidden for false, and the setter methods can change them.
 */
using System;
using System.Windows;
using System.Windows.Data;
using LiveCharts;

[ValueConversion(typeof(bool), typeof(Visibility))]
public sealed class BoolToVisibilityConverter : IValueConverter
{
    private Visibility mTrueVisibility;
    private Visibility mFalseVisibility;

    public BoolToVisibilityConverter()
    {
        // Hidden rather than Collapsed, so a false element still keeps its layout space.
        SetFalseVisibility(Visibility.Hidden);
        SetTrueVisibility(Visibility.Visible);
    }

    public Visibility GetTrueVisibility() => mTrueVisibility;

    public void SetTrueVisibility(Visibility value) => mTrueVisibility = value;

    public Visibility GetFalseVisibility() => mFalseVisibility;

    public void SetFalseVisibility(Visibility value) => mFalseVisibility = value;

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
        (bool) value ? GetTrueVisibility() : GetFalseVisibility();

    /// <summary>
    /// Any two-way binding that writes back through this converter fails here.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
        throw new NotSupportedException();
}
