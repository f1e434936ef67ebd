using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

/// <summary>
/// Shows an enum value as the text of its DescriptionAttribute, or its plain name when it has no
/// such attribute.
/// </summary>
public sealed class EnumDescriptionConverter : IValueConverter
{
    private string GetEnumDescription(Enum value)
    {
        var fi = value.GetType().GetField(value.ToString());

        var attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

        if (attributes.Length > 0)
        {
            // Only description attributes are read, so the first one is always a
            // DescriptionAttribute.
            var attribute = attributes[0] as DescriptionAttribute;
            return attribute.Description;
        }

        return value.ToString();
    }

    object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var myEnum = (Enum)value;
        string description = GetEnumDescription(myEnum);
        return description;
    }

    object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // One-way only; binding back always yields an empty string, never an enum.
        return String.Empty;
    }
}
