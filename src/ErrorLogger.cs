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
        // The "HH" format is a 24-hour clock, so crashes twelve hours apart keep their own reports.
        var path = Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().Location) + "_CrashReport_" +
                   DateTime.Now.ToString("yyMMdd_HHmmss") + Path.GetExtension(System.Reflection.Assembly.GetExecutingAssembly().Location);

        File.WriteAllText(path, DateTime.Now + "\r\n" + e);
    }
}
