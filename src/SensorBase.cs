/*
 * Adapts a value-producing delegate into a GaugeValue. Update calls the delegate and caches the
 * result, and Value returns it until the next Update. The id, memory, count, range and TDP queries
 * all return zero.
 */
using System;

public abstract class SensorBase : GaugeValue
{
    private readonly Func<float> _getValue;
    private float _value;

    protected SensorBase(string deviceName, string name, Func<float> getValue)
    {
        _getValue = getValue;

        DeviceName = deviceName;
        Name = name;
    }

    public override int GetId()
    {
        return 0;
    }

    public override int GetMemory()
    {
        return 0;
    }

    public override int GetCount()
    {
        return 0;
    }

    public override float GetMinValue()
    {
        return 0f;
    }

    public override float GetMaxValue()
    {
        return 0f;
    }

    public override int GetTdp()
    {
        return 0;
    }
    
    public override string DeviceName { get; }
    public override string Name { get; }
    public override float Value => _value;

    public override bool Update()
    {
        // Value reads 0 until the first Update.
        _value = _getValue();
        return true;
    }
}
