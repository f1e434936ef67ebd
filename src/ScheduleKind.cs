/// <summary>
/// How a test is timed: until stopped, for a set time, or for a set time between two idle periods.
/// </summary>
public enum ScheduleKind
{
    Infinite,
    Timed,
    TimedWithIdlePeriods
}
