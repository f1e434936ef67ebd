/*
 * Formats hours, minutes and seconds, leaving out zero parts and days. For example, 1 day, 2 hours
 * and 5 seconds gives "2h. 5s.", and anything under a second gives an empty string.
 */
using System;

internal static class TimeSpanExtensions
{
    public static string ToReadableString(this TimeSpan timeSpan)
    {
        var result = string.Empty;
        
        if (timeSpan.Hours > 0)
            result += timeSpan.Hours + "h. ";
        
        if (timeSpan.Minutes > 0)
            result += timeSpan.Minutes + "m. ";
        
        if (timeSpan.Seconds > 0)
            result += timeSpan.Seconds + "s.";

        return result;
    }
}
