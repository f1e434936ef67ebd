/*
 * Builds the hardware sensor model. For each GPU index reported by the sensor context, it creates
 * sensors of six types, then joins them with the processor, graphics card and memory gauges into
 * one list. That list is refreshed at construction and whenever the application state signals. A
 * refresh updates the memory info, calls Update on each gauge in list order, and then raises a
 * notification with an empty property name so bindings re-read everything. The membership of the
 * lists is fixed after construction; only values inside the gauges change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

public sealed class SystemSensors : SystemInfoModel, INotifyPropertyChanged
{
  private readonly SensorContext sensorContext;
  private readonly ApplicationState applicationState;
  private readonly int gpuCount;

  private readonly List<GaugeValue> temperatureSensors;

  private readonly List<GaugeValue> voltageSensors;

  private readonly List<GaugeValue> fanSensors;

  private readonly List<GaugeValue> clockSensors;

  private readonly List<GaugeValue> usageSensors;

  private readonly List<GaugeValue> powerSensors;
  private readonly CpuInfo cpuInfo;
  private readonly GpuInfo gpuInfo;
  private readonly IDeviceScanner deviceScanner;
  private readonly ILogSink logSink;
  private readonly DxAdapterInfo dxAdapterInfo;
  private readonly List<GaugeValue> allSensors;
  private PropertyChangedEventHandler propertyChanged;

  [MethodTrace]
  public SystemSensors(ApplicationState applicationState, SensorContext sensorContext, CpuInfo cpuInfo, GpuInfo gpuInfo,
    IDeviceScanner deviceScanner, ILogSink logSink, DxAdapterInfo dxAdapterInfo)
  {
    this.sensorContext = sensorContext;
    this.applicationState = applicationState;
    this.cpuInfo = cpuInfo;
    this.gpuInfo = gpuInfo;
    this.deviceScanner = deviceScanner;
    this.logSink = logSink;
    this.dxAdapterInfo = dxAdapterInfo;
    // CreateSensors loops over this count, so it must be set before the lists are built. A count
    // of 0 gives six empty type lists, while the processor, graphics card and memory gauges still
    // join allSensors.
    this.gpuCount = this.sensorContext.Context().GetIntExtent();
    // Each call builds a separate list for the given type code, which is passed unchanged to the
    // sensor context and to each HardwareSensor.
    this.temperatureSensors = this.CreateSensors(8192);
    this.voltageSensors = this.CreateSensors(4096);
    this.fanSensors = this.CreateSensors(12288);
    this.clockSensors = this.CreateSensors(61440);
    this.usageSensors = this.CreateSensors(57344);
    this.powerSensors = this.CreateSensors(20480);
    // Every sensor that the model hands out, the processor, graphics card and memory gauges
    // included, so that one refresh reads them all.
    this.allSensors = new[] { this.temperatureSensors, this.voltageSensors, this.fanSensors, this.clockSensors, this.usageSensors, this.powerSensors }
      .SelectMany(sensors => sensors)
      .Concat(new[] { cpuInfo.LoadGauge, cpuInfo.TemperatureGauge, cpuInfo.VoltageGauge, cpuInfo.PowerGauge, cpuInfo.FrequencyGauge })
      .Concat(new[] { gpuInfo.LoadGauge, gpuInfo.SecondaryLoadGauge, gpuInfo.PowerGauge, gpuInfo.MemoryUsageGauge, gpuInfo.TemperatureGauge })
      .Concat(new[] { logSink.GetUsedMemorySensor() })
      .ToList();
    // The first refresh runs before subscribing, so the gauges hold values before any state
    // notification arrives.
    this.RefreshSensors();
    // Subscribing last ensures the handler never sees allSensors unset.
    this.applicationState.Subscribe(this.OnApplicationStateChanged);
  }

  public List<GaugeValue> TemperatureSensors => this.temperatureSensors;

  public List<GaugeValue> VoltageSensors => this.voltageSensors;

  public List<GaugeValue> FanSensors => this.fanSensors;

  public List<GaugeValue> ClockSensors => this.clockSensors;

  public List<GaugeValue> UsageSensors => this.usageSensors;

  public List<GaugeValue> PowerSensors => this.powerSensors;

  public CpuInfo CpuSysInfo => this.cpuInfo;

  public GpuInfo GpuSysInfo => this.gpuInfo;

  public IDeviceScanner MotherboardSysInfo => this.deviceScanner;

  public ILogSink MemorySysInfo => this.logSink;

  public DxAdapterInfo DxAdapterSysInfo => this.dxAdapterInfo;

  private void OnApplicationStateChanged(
    object sender,
    EmptyEventArgs e)
  {
    try
    {
      // Only TaskCanceledException is swallowed. Other exceptions reach the raiser of the state
      // event. A canceled refresh can leave some gauges updated and others not, with no
      // notification raised.
      this.RefreshSensors();
    }
    catch (TaskCanceledException)
    {
    }
  }

  [MethodTrace]
  private List<GaugeValue> CreateSensors(int sensorType)
  {
    List<GaugeValue> sensors = new List<GaugeValue>();
    // Sensors are ordered by GPU index, then sensor index. For example, two GPUs reporting 3 and 1
    // sensors give (0,0), (0,1), (0,2), (1,0).
    for (int gpuIndex = 0; gpuIndex < this.gpuCount; ++gpuIndex)
    {
      int sensorCount = this.sensorContext.Context().GetIntByWindowPair(gpuIndex, sensorType);
      for (int sensorIndex = 0; sensorIndex < sensorCount; ++sensorIndex)
        sensors.Add(new HardwareSensor(this.sensorContext, gpuIndex, sensorIndex, sensorType));
    }

    // GetId is called once on each new sensor, and its return value is discarded.
    foreach (GaugeValue sensor in sensors)
      sensor.GetId();
    return sensors;
  }

  [MethodTrace]
  public void RefreshSensors()
  {
    this.sensorContext.Context();
    // The memory figures are read first, since the used-memory gauge is computed from them.
    this.MemorySysInfo.Refresh();
    // Updates run one after another on the caller's thread, in the order allSensors was built.
    this.allSensors.ForEach(sensor => sensor.Update());
    // Raised on whichever thread ran the refresh, so UI listeners must marshal to their dispatcher
    // themselves.
    this.NotifyPropertyChanged(string.Empty);
  }

  public event PropertyChangedEventHandler PropertyChanged
  {
    add
    {
      // Lock-free add: the combined delegate is installed only if the field still equals the
      // snapshot; otherwise the loop retries.
      PropertyChangedEventHandler changedEventHandler = this.propertyChanged;
      PropertyChangedEventHandler comparand;
      do
      {
        comparand = changedEventHandler;
        PropertyChangedEventHandler value2 =
          (PropertyChangedEventHandler) Delegate.Combine(comparand,
            value);
        changedEventHandler =
          System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
            ref this.propertyChanged, value2, comparand);
      } while (changedEventHandler != comparand);
    }
    remove
    {
      // Same compare-and-retry loop as add, using Delegate.Remove.
      PropertyChangedEventHandler changedEventHandler = this.propertyChanged;
      PropertyChangedEventHandler comparand;
      do
      {
        comparand = changedEventHandler;
        PropertyChangedEventHandler value2 =
          (PropertyChangedEventHandler) Delegate.Remove(comparand,
            value);
        changedEventHandler =
          System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
            ref this.propertyChanged, value2, comparand);
      } while (changedEventHandler != comparand);
    }
  }

  protected void NotifyPropertyChanged(string propertyName)
  {
    // The null-conditional reads the field once, so a concurrent unsubscribe cannot cause a null
    // reference.
    this.propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
  }
}
