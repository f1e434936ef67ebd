using System;

/// <summary>
/// Wraps a value delegate; the metadata getters all return zero regardless of the sensor.
/// </summary>
public abstract class SensorBase : GaugeValue
{
    private readonly Func<float> _getValue;

    protected SensorBase(string deviceName, string name, Func<float> getValue)
    {
        _getValue = getValue;

        DeviceName = deviceName;
        Name = name;
    }

    public int GetId()
    {
        return 0;
    }

    public int GetMemory()
    {
        return 0;
    }

    public int GetCount()
    {
        return 0;
    }

    public float GetMinValue()
    {
        return 0f;
    }

    public float GetMaxValue()
    {
        return 0f;
    }

    public int GetTdp()
    {
        return 0;
    }
    
    public string DeviceName { get; }
    public string Name { get; }
    public float Value { get; private set; }

    /// <summary>
    /// Always returns true; an exception from the delegate propagates to the caller.
    /// </summary>
    public bool Update()
    {
        Value = _getValue();
        return true;
    }
}
