/// <summary>
/// The processor's thermal state as the device reports it.
/// </summary>
public enum CoolingMode
{
    None,
    Overheat,
    Crash
}
