using System;

/// <summary>
/// A gauge whose every reading counts, zero included.
/// </summary>
public sealed class BasicGauge : SensorBase
{
    public BasicGauge(string category, string name, Func<float> valueProvider)
        : base(category, name, valueProvider)
    {
    }

    public override bool IsAboveZero()
    {
        return true;
    }
}
