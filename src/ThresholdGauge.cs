/*
 * A gauge that reports itself as above zero only when its current Value is strictly greater than
 * 0.
 */
using System;

public sealed class ThresholdGauge : SensorBase
{
    public ThresholdGauge(string category, string name, Func<float> valueProvider)
        : base(category, name, valueProvider)
    {
    }

    public override bool IsAboveZero()
    {
        return Value > 0f;
    }
}
