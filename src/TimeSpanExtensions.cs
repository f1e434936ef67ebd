using System;

internal static class TimeSpanExtensions
{
    /// <summary>
    /// Days are dropped and zero parts are skipped: 1h 0m 5s gives "1h. 5s." and a span under one
    /// second gives an empty string.
    /// </summary>
    public static string ToReadableString(this TimeSpan _this)
    {
        var result = string.Empty;
        
        if (_this.Hours > 0)
            result += _this.Hours + "h. ";
        
        if (_this.Minutes > 0)
            result += _this.Minutes + "m. ";
        
        if (_this.Seconds > 0)
            result += _this.Seconds + "s.";

        return result;
    }
}
