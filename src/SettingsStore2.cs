/// <summary>
/// The program's stored settings, read and written by name.
/// </summary>
public interface SettingsStore2
{
    object this[string name] { get; set; }

    /// <summary>
    /// The declared default of a setting, typed as the setting, or null for an unknown name.
    /// </summary>
    object GetDefaultValue(string name);

    void SaveSettings();
}
