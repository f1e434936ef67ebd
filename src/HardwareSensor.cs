/// <summary>
/// Represents one sensor reading held by a SensorContext, addressed by index, group and sensor
/// type. Update refreshes the name, flags and current, minimum and maximum values from the context;
/// until it is called, those fields keep their defaults of 0 and null. The base-class accessors
/// return these fields: for example, GetMemory returns the flags and GetTdp returns the sensor
/// type.
/// </summary>
public sealed class HardwareSensor : GaugeValue
{
    private readonly SensorContext _context;
    private float _value;
    private float _minimum;
    private float _maximum;
    private int _flags;
    private string _name;
    private readonly int _sensorType;
    private readonly int _index;
    private readonly int _group;
    private readonly string _deviceName;

    [MethodTrace]
    public HardwareSensor(SensorContext context, int index, int group, int sensorType)
    {
        _context = context;
        _index = index;
        _group = group;
        _sensorType = sensorType;
        // The device name is read once here, by index, and is not refreshed by Update.
        _deviceName = _context.Context().GetTextByWindow(Index);
    }

    public int SensorType => _sensorType;

    public int Index => _index;

    public int Group => _group;

    public int Flags => _flags;

    public override string Name => _name;

    public override float Value => _value;

    public float Minimum => _minimum;

    public float Maximum => _maximum;

    public override string DeviceName => _deviceName;

    public override int GetId() => Index;

    public override int GetMemory() => Flags;

    public override int GetCount() => Group;

    public override float GetMinValue() => Minimum;

    public override float GetMaxValue() => Maximum;

    public override int GetTdp() => SensorType;

    public override bool IsAboveZero() => IsValid;

    public bool IsValid
    {
        get
        {
            // Type 8192 marks a missing reading with the value 1e35. Other types count any value
            // above -1 as valid, so -0.5 passes and -1 fails.
            if (SensorType == 8192)
            {
                return _value != 1e35f;
            }

            return _value > -1f;
        }
    }

    public override bool Update()
    {
        int unused = 0;
        // Returns the context's success result; the int passed by reference is discarded.
        return _context.Context().TryReadWindow(Index, Group, SensorType, ref _flags, ref _name, ref unused,
            ref _value, ref _minimum, ref _maximum);
    }
}
