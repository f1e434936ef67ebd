using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// The machine's hardware: processor, graphics card, board, memory, adapters and the device's
/// sensors by kind. PropertyChanged follows each refresh.
/// </summary>
public interface SystemInfoModel : INotifyPropertyChanged
{
    List<GaugeValue> TemperatureSensors { get; }

    List<GaugeValue> VoltageSensors { get; }

    List<GaugeValue> FanSensors { get; }

    List<GaugeValue> PowerSensors { get; }

    CpuInfo CpuSysInfo { get; }

    GpuInfo GpuSysInfo { get; }

    IDeviceScanner MotherboardSysInfo { get; }

    ILogSink MemorySysInfo { get; }

    DxAdapterInfo DxAdapterSysInfo { get; }
}
