/*
 * Shared base for test view models, exposing a read-only BenchmarkTest with change notification.
 */
using System.ComponentModel;

public interface ITestViewModel : INotifyPropertyChanged
{
    BenchmarkTest Test { get; }
}
