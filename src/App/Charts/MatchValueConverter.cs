/*
 * Lets a binding show whether the bound value equals the converter parameter. Writing back true
 * sets the source to that parameter, and writing back false leaves the source unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace App.Charts
{
    public sealed class MatchValueConverter : IValueConverter
    {
        public MatchValueConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return object.Equals(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(bool)value)
            {
                return Binding.DoNothing;
            }
            return parameter;
        }
    }
}
