using System.ComponentModel;

/// <summary>
/// The usage card: CPU, memory and GPU usage under one title.
/// </summary>
public interface CardViewModelBase : INotifyPropertyChanged
{
    ICpuUsageProvider CpuUsageUserControlViewModel { get; }

    IResultStore MemoryUsageUserControlViewModel { get; }

    IGpuUsageProvider GpuUsageUserControlViewModel { get; }

    string CardTitle { get; }
}
