/// <summary>
/// One sensor: its names, its last reading and range, and the numbers that identify it on its
/// device. Update reads it again.
/// </summary>
public abstract class GaugeValue
{
    public abstract string DeviceName { get; }

    public abstract string Name { get; }

    public abstract float Value { get; }

    public abstract bool Update();

    /// <summary>
    /// The device that the sensor belongs to.
    /// </summary>
    public abstract int GetId();

    /// <summary>
    /// Above zero when the device reports a reading for the sensor.
    /// </summary>
    public abstract int GetMemory();

    /// <summary>
    /// The sensor's place on its device.
    /// </summary>
    public abstract int GetCount();

    public abstract float GetMinValue();

    public abstract float GetMaxValue();

    /// <summary>
    /// The sensor's kind code.
    /// </summary>
    public abstract int GetTdp();

    /// <summary>
    /// Whether the reading counts; such sensors are plotted when no choice is stored.
    /// </summary>
    public abstract bool IsAboveZero();
}
