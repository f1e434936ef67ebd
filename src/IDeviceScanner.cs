/// <summary>
/// Motherboard and BIOS details.
/// </summary>
public interface IDeviceScanner
{
}
