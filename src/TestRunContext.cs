/*
 * Supplies a benchmark test object that runs nothing. Start and Stop are empty, IsRunning and
 * IsCrashed are always false, and Memory is fixed at 128. The other settings are plain read-write
 * properties.
 */
using System;
using System.ComponentModel;
using App.Charts;

public sealed class TestRunContext : CpuTestBase, BenchmarkTest, INotifyPropertyChanged
{
    public TestMode TestMode { get; set; }
    public int ThreadCount { get; set; }
    public int Memory { get => 128; }
    public AvxSupport InstructionSet { get; set; }
    public bool AutoThreadCount { get; set; }
    public int Errors { get; set; }
    public void Start() {}
    public void Stop() {}
    public bool IsRunning => false;
    public bool IsCrashed => false;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string s)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(s));
    }
}
