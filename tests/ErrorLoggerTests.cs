using System;
using System.IO;
using Xunit;

public class ErrorLoggerTests
{
    [Fact]
    public void CrashIsWrittenToAReportFileInTheWorkingFolder()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var previous = Environment.CurrentDirectory;
        // The report is written to the current directory, so a fresh temp folder lets
        // Assert.Single find exactly one file.
        Environment.CurrentDirectory = folder;
        try
        {
            ErrorLogger.LogException(new InvalidOperationException("disk on fire"));
        }
        finally
        {
            // Restored in finally so that a throwing logger does not leave later tests running in
            // the temp folder.
            Environment.CurrentDirectory = previous;
        }

        var report = Assert.Single(Directory.GetFiles(folder, "App_CrashReport_*"));
        Assert.Contains("disk on fire", File.ReadAllText(report));
    }
}
