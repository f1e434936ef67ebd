/// <summary>
/// The CPU stress test's data set: small, large, or the largest for the most power draw.
/// </summary>
public enum TestMode
{
    SmallData,
    LargeData,
    Power
}
