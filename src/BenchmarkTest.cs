using System.ComponentModel;

/// <summary>
/// A test that a run starts and stops, with its state and error count.
/// </summary>
public interface BenchmarkTest : INotifyPropertyChanged
{
    void Start();

    void Stop();

    bool IsRunning { get; }

    bool IsCrashed { get; }

    int Errors { get; }
}
