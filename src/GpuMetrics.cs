/*
 * Exposes readings for one graphics device taken from a SensorContext, both through direct getter
 * calls and through five GaugeValue objects. Each gauge's value callback routes back into those
 * getters, so a reading is fetched fresh whenever a gauge asks for it. The constructor first
 * caches the first window index whose integer is 32 in _recordIndex, and only then builds the
 * gauges. The four window-based getters all pass _valueIndex for both of their ref arguments.
 * Whatever the context writes back there therefore carries over into the next of those calls.
 */
using System;

public sealed class GpuMetrics : GpuInfo
{
    #region Fields

    private readonly SensorContext _context;
    /// <summary>
    /// Passed by ref, twice, to every GetFloatByWindow call, so one call can change what the next
    /// call starts from.
    /// </summary>
    private int _valueIndex;
    /// <summary>
    /// Stays at its default 0 when the constructor scan finds no index whose value is 32.
    /// </summary>
    private int _recordIndex;
    private readonly GaugeValue _loadGauge;
    private readonly GaugeValue _secondaryLoadGauge;
    private readonly GaugeValue _powerGauge;
    private readonly GaugeValue _memoryUsageGauge;
    private readonly GaugeValue _temperatureGauge;

    #endregion

    #region Constructor

    [MethodTrace]
    public GpuMetrics(SensorContext context)
    {
        _context = context;

        int count = _context.Context().GetIntExtent();
        // Linear scan that stops at the first match. When count is 0, or nothing matches, the
        // index keeps its default.
        for (int index = 0; index < count; index++)
        {
            if (_context.Context().GetIntByWindow(index) == 32)
            {
                _recordIndex = index;
                break;
            }
        }

        // All five gauges share the same first string. Load uses BasicGauge; the other four use
        // ThresholdGauge, whose IsAboveZero is true only for Value > 0. The method groups are only
        // stored here and are called each time a gauge is read.
        _loadGauge = new BasicGauge(StringTable.baa(1344275259), StringTable.baa(1344275177), GetLoadValue);
        _secondaryLoadGauge = new ThresholdGauge(StringTable.baa(1344275259), StringTable.baa(1344275195), GetSecondaryLoadValue);
        _powerGauge = new ThresholdGauge(StringTable.baa(1344275259), StringTable.baa(1344275191), GetPowerValue);
        _memoryUsageGauge = new ThresholdGauge(StringTable.baa(1344275259), StringTable.baa(1344275160), GetMemoryUsageValue);
        _temperatureGauge = new ThresholdGauge(StringTable.baa(1344275259), StringTable.baa(1344275253), GetTemperatureValue);
    }

    #endregion

    #region Properties

    public string Name
    {
        get { return _context.Context().GetTextByOffset(0); }
    }

    public GaugeValue LoadGauge
    {
        get { return _loadGauge; }
    }

    public GaugeValue SecondaryLoadGauge
    {
        get { return _secondaryLoadGauge; }
    }

    public GaugeValue PowerGauge
    {
        get { return _powerGauge; }
    }

    public GaugeValue MemoryUsageGauge
    {
        get { return _memoryUsageGauge; }
    }

    public GaugeValue TemperatureGauge
    {
        get { return _temperatureGauge; }
    }

    #endregion

    #region Public Methods

    public string GetDescription()
    {
        return _context.Context().GetTextByMark(0);
    }

    public float GetTemperature()
    {
        return _context.Context().GetFloatByTriple(0, 0, 4);
    }

    public float GetFanSpeed()
    {
        return _context.Context().GetFloatByTriple(0, 0, 7);
    }

    public float GetLoad()
    {
        // Matches the other three window getters except for the numeric selector, and it shares
        // _valueIndex with them for both ref parameters.
        return _context.Context().GetFloatByWindow(20979712, ref _valueIndex, ref _valueIndex);
    }

    public float GetMemoryUsage()
    {
        return _context.Context().GetFloatByWindow(25186304, ref _valueIndex, ref _valueIndex);
    }

    public float GetSecondaryLoad()
    {
        return _context.Context().GetFloatByWindow(25223168, ref _valueIndex, ref _valueIndex);
    }

    public float GetPowerDraw()
    {
        return _context.Context().GetFloatByWindow(62918656, ref _valueIndex, ref _valueIndex);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// This wrapper and the four below are the Func&lt;float&gt; callbacks handed to the gauges in
    /// the constructor.
    /// </summary>
    private float GetLoadValue()
    {
        return GetLoad();
    }

    private float GetSecondaryLoadValue()
    {
        return GetSecondaryLoad();
    }

    private float GetPowerValue()
    {
        return GetPowerDraw();
    }

    private float GetMemoryUsageValue()
    {
        return GetMemoryUsage();
    }

    private float GetTemperatureValue()
    {
        return GetTemperature();
    }

    #endregion
}
