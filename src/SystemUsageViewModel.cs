/*
 * A card view model that exposes the CPU, memory and GPU usage providers for the view to bind to,
 * together with a localized title.
 */
using System;
using System.ComponentModel;

public sealed class SystemUsageViewModel : CardViewModelBase, INotifyPropertyChanged
{
    private readonly ICpuUsageProvider _cpuUsage;
    private readonly IResultStore _memoryUsage;
    private readonly IGpuUsageProvider _gpuUsage;
    private readonly ILocalizer _localizer;

    public SystemUsageViewModel(
        ICpuUsageProvider cpuUsage,
        IResultStore memoryUsage,
        IGpuUsageProvider gpuUsage,
        ILocalizer localizer)
    {
        _cpuUsage = cpuUsage;
        _memoryUsage = memoryUsage;
        _gpuUsage = gpuUsage;
        _localizer = localizer;
        // When the localizer changes language, this card's properties are raised again.
        _localizer.PropertyChanged += Localizer_PropertyChanged;
    }

    public ICpuUsageProvider CpuUsageUserControlViewModel => _cpuUsage;

    public IResultStore MemoryUsageUserControlViewModel => _memoryUsage;

    public IGpuUsageProvider GpuUsageUserControlViewModel => _gpuUsage;

    /// <summary>
    /// The title is looked up on every read, so it follows the current language.
    /// </summary>
    public string CardTitle => _localizer[StringTable.Get(1344304592)];

    public event PropertyChangedEventHandler PropertyChanged;

    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void Localizer_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty property name tells WPF bindings that every property may have changed, so
        // CardTitle is read again.
        RaisePropertyChanged(String.Empty);
    }
}
