using System;
using System.IO;

public static class ErrorLogger
{
    /// <summary>
    /// Writes the exception text to a file beside the working directory, named after the executing
    /// assembly plus a timestamp.
    /// </summary>
    public static void LogException(Exception e)
    {
        // The "hh" format is a 12-hour clock, so two crashes twelve hours apart on the same day
        // overwrite one report.
        var path = Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().Location) + "_CrashReport_" +
                   DateTime.Now.ToString("yyMMdd_hhmmss") + Path.GetExtension(System.Reflection.Assembly.GetExecutingAssembly().Location);

        File.WriteAllText(path, DateTime.Now + "\r\n" + e);
    }
}
