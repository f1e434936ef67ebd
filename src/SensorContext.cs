/// <summary>
/// The open session with the device layer.
/// </summary>
public interface SensorContext
{
    NativeBridge Context();
}
