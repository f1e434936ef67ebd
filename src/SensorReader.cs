/*
 * Reads processor identity, capability flags and live sensor readings from the object returned by
 * context.Context(), and wraps five of the readings in gauges. Most properties query the context
 * again on every get. Only the three AVX flags and the cooling mode are read once, in the
 * constructor, and kept in fields. Each gauge holds a delegate to one of the private reader
 * methods at the end, so it gets the matching property's current value whenever it calls that
 * delegate.
 */
using System;

public sealed class SensorReader : CpuInfo {
    private readonly SensorContext context;
    private int scratch;
    private string description;
    private bool hasAvx;
    private bool hasAvx2;
    private bool hasAvx512;
    private CoolingMode coolingMode;
    private readonly GaugeValue loadGauge;
    private readonly GaugeValue voltageGauge;
    private readonly GaugeValue powerGauge;
    private readonly GaugeValue temperatureGauge;
    private readonly GaugeValue frequencyGauge;

    [MethodTrace]
    public SensorReader (SensorContext context) {
      this.context = context;
      this.loadGauge = new BasicGauge (StringTable.baa (1344274975U), StringTable.baa (1344275177U), this.ReadLoad);
      this.voltageGauge = new ThresholdGauge (StringTable.baa (1344274975U), StringTable.baa (1344275195U), this.ReadSensorVoltage);
      this.powerGauge = new ThresholdGauge (StringTable.baa (1344274975U), StringTable.baa (1344275191U), this.ReadSensorPower);
      this.temperatureGauge = new ThresholdGauge (StringTable.baa (1344274975U), StringTable.baa (1344275160U), this.ReadSensorTemperature);
      this.frequencyGauge = new ThresholdGauge (StringTable.baa (1344274975U), StringTable.baa (1344275156U), this.ReadFrequency);
      this.SetHasAvx (context.Context ().IsPairValid (0, 20));
      this.SetHasAvx2 (context.Context ().IsPairValid (0, 21));
      this.SetHasAvx512 (context.Context ().IsPairValid (0, 26));
      // The mask keeps only the high byte. A high byte of 1 (16777216) selects Overheat, 2
      // (33554432) selects Crash, and any other value, including 0, selects None. For example,
      // 0x02001234 masks to 0x02000000 and gives Crash.
      switch (context.Context ().GetUIntByIndex (0) & 4278190080U) {
        case 16777216:
          this.SetCoolingMode (CoolingMode.Overheat);
          break;
        case 33554432:
          this.SetCoolingMode (CoolingMode.Crash);
          break;
        default:
          this.SetCoolingMode (CoolingMode.None);
          break;
      }
    }

    public string ProcessorName => this.context.Context ().GetAnsiText (0);

    public string ProcessorFamily => this.context.Context ().ReadAnsiTextDirect (0);

    public string CodeName => this.context.Context ().GetTextByIndex (0);

    public int CoreCount => this.context.Context ().GetIntByKey (0);

    public int ThreadCount => this.context.Context ().GetIntByCode (0);

    /// <summary>
    /// Doubles CoreCount whenever HasHyperThreading holds, so 8 cores reporting 16 threads give 16.
    /// </summary>
    public int LogicalCoreCount => !this.HasHyperThreading () ? this.CoreCount : this.CoreCount * 2;

    /// <summary>
    /// True only when the thread count is strictly greater than the core count; equal counts give
    /// false.
    /// </summary>
    public bool HasHyperThreading () { return this.context.Context ().GetIntByCode (0) > this.context.Context ().GetIntByKey (0); }

    public float Temperature {
      get {
        var temperature = this.context.Context ().GetFloatByKey (0);
        // Readings that fail IsPositiveFloat give 0. Others are rounded to two decimals: scale by
        // 100, add 0.5, truncate, divide. For example, 45.678 becomes 4568.3, then 4568, then
        // 45.68.
        return !this.context.Context ().IsPositiveFloat (temperature) ? 0.0f : (int) (temperature * 100.0 + 0.5) / 100f;
      }
    }

    public string ProcessorRevision => this.context.Context ().GetAnsiLabel (0);

    public string Description => this.description;

    private void SetDescription (string x) { this.description = x; }

    public string VoltageText {
      get {
        var voltage = this.context.Context ().GetFloatByCode (0);
        // Readings that fail IsPositiveFloat give an empty string. Below 0.1 the value is scaled
        // by 1000 and rounded to a whole number with one suffix, so 0.0456 gives 46. From 0.1 up
        // it is printed unscaled with a different suffix.
        return !this.context.Context ().IsPositiveFloat (voltage) ? string.Empty : voltage < 0.1f ? Convert.ToString ((int) (voltage * 1000f + 0.5f)) + StringTable.baa (1344275128U) : Convert.ToString (voltage) + StringTable.baa (1344275122U);
      }
    }

    public string SensorSource => this.context.Context ().GetTextByKey (0);

    public string LoadText {
      get {
        var load = this.context.Context ().GetFloatByOffset (0);
        return this.context.Context ().IsPositiveFloat (load) ? Convert.ToString (load) + StringTable.baa (1344275084U) : string.Empty;
      }
    }

    public float PackagePower => this.context.Context ().GetFloatByWeight (0);

    public float CoreFrequency => this.context.Context ().GetFloatByPair (0, 0);

    public float CoreMultiplier => this.context.Context ().GetFloatByRange (0, 0);

    public float BusSpeed => this.context.Context ().GetFloatState ();

    public float CoreVoltage => this.context.Context ().GetFloatByRatio (0);

    public float CoreLoad => this.context.Context ().GetFloatByScale (0, 0);

    /// <summary>
    /// The three window readings differ only in their first argument. Both ref arguments point at
    /// the same scratch field, and all three properties share it.
    /// </summary>
    public float SensorTemperature => this.context.Context ().GetFloatByWindow (4214784, ref this.scratch, ref this.scratch);

    public float SensorVoltage => this.context.Context ().GetFloatByWindow (4251648, ref this.scratch, ref this.scratch);

    public float SensorPower => this.context.Context ().GetFloatByWindow (4198400, ref this.scratch, ref this.scratch);

    public bool HasAvx => this.hasAvx;

    private void SetHasAvx (bool x) { this.hasAvx = x; }

    public bool HasAvx2 => this.hasAvx2;

    private void SetHasAvx2 (bool x) { this.hasAvx2 = x; }

    public bool HasAvx512 => this.hasAvx512;

    private void SetHasAvx512 (bool x) { this.hasAvx512 = x; }

    public CoolingMode CoolingMode => this.coolingMode;

    private void SetCoolingMode (CoolingMode x) { this.coolingMode = x; }

    public GaugeValue LoadGauge => this.loadGauge;

    public GaugeValue VoltageGauge => this.voltageGauge;

    public GaugeValue PowerGauge => this.powerGauge;

    public GaugeValue TemperatureGauge => this.temperatureGauge;

    public GaugeValue FrequencyGauge => this.frequencyGauge;

    /// <summary>
    /// These readers are what the constructor's gauges call, so changing one of these properties
    /// changes what its gauge reports.
    /// </summary>
    private float ReadLoad () => this.CoreLoad;

    private float ReadSensorVoltage () => this.SensorVoltage;

    private float ReadSensorPower () => this.SensorPower;

    private float ReadSensorTemperature () => this.SensorTemperature;

    private float ReadFrequency () => this.CoreFrequency;
}
