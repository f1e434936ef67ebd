/*
 * Flush and the two logging methods have empty bodies, so calls return without effect.
 */
using System;

public static class TraceLog
{
  public static void Flush()
  {
  }

  public static void LogMessage(string message, string source)
  {
  }

  public static void LogException(Exception exception, string message)
  {
  }
}
