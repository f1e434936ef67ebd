/*
 * Lists stress test states: idle periods around testing, then several end outcomes.
 */
namespace Monitoring
{
    public enum StressTestState
    {
        Idle,
        FirstIdlePeriod,
        Testing,
        SecondIdlePeriod,
        Finished,
        Cancelled,
        Overheat,
        Crashed,
        MissingDependency
    }
}
