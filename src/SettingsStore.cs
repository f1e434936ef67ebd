using System.Configuration;

public sealed class SettingsStore : SettingsStore2
{
    /// <summary>
    /// Opening the per-user configuration up front detects a damaged user settings file; deleting
    /// it lets the settings load from defaults.
    /// </summary>
    public SettingsStore()
    {
        try
        {
            ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
        }
        catch (ConfigurationErrorsException e)
        {
            System.IO.File.Delete(e.Filename);
        }
    }
    
    public object this[string name]
    {
        get => BRIRORA.Properties.Settings.Default[name];
        set => BRIRORA.Properties.Settings.Default[name] = value;
    }
    
    public object GetDefaultValue(string name)
    {
        // Returns null for a name that is not a declared setting instead of throwing.
        // The declared default is text ("True", "42"); it is converted to the setting's type.
        var property = BRIRORA.Properties.Settings.Default.Properties[name];
        return property == null ? null : new SettingsPropertyValue(property).PropertyValue;
    }
    
    public void SaveSettings()
    {
        BRIRORA.Properties.Settings.Default.Save();
    }
}
