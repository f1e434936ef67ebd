using App.Charts;

/// <summary>
/// The CPU stress test and its options.
/// </summary>
public interface CpuTestBase : BenchmarkTest
{
    TestMode TestMode { get; set; }

    int ThreadCount { get; set; }

    AvxSupport InstructionSet { get; set; }

    int Memory { get; }
}
