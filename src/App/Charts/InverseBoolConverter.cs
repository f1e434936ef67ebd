/*
 * Binding converter that negates boolean values in both directions, so one flag can drive an
 * opposite property.
 */
using System;
using System.Windows.Data;

namespace App.Charts
{
    public sealed class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
                return !((bool)value);
            // Values that are not bool, null included, pass through unchanged instead of failing
            // the binding.
            return value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
                return !((bool)value);
            return value;
        }
    }
}
