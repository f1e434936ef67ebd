using App.Charts;

/// <summary>
/// The CPU Linpack test and its options.
/// </summary>
public interface BenchmarkSettings : BenchmarkTest
{
    RuntimeTarget Version { get; set; }

    bool UseLogicalCores { get; set; }

    int Memory { get; set; }
}
