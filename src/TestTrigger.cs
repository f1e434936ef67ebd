/// <summary>
/// Events that move a test run between its states.
/// </summary>
public enum TestTrigger
{
    StartPressed,
    StopPressed,
    TimerExpired,
    CrashDetected,
    OverheatDetected
}
