/*
 * Backs the settings screen: localized labels, the temperature alert switch and limit, and the UI
 * language. Each setter writes through to the sensor trackers or the localizer and also to the
 * settings store. Because of that, loading the stored values in the constructor also pushes them
 * into the trackers and the localizer. A property change from the localizer re-raises every
 * property under an empty name, so bound labels refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

public sealed class SettingsViewModel : ISettingsViewModel, INotifyPropertyChanged
{
    private readonly ISensorTrackersViewModel _sensorTrackers;
    private readonly SettingsStore2 _configurationService;
    private readonly ILocalizer _languageService;
    private string _selectedLanguage;
    private bool _isTemperatureAlertValueEnabled;

    public SettingsViewModel(ISensorTrackersViewModel sensorTrackers, SettingsStore2 configurationService, ILocalizer languageService)
    {
        _sensorTrackers = sensorTrackers;
        _configurationService = configurationService;
        _languageService = languageService;
        
        // These casts need an int stored under this key and a bool under the next. They sit
        // outside the try below, so a failure here ends construction.
        TemperatureAlertValue = (int)_configurationService["TemperatureMonitoring"];
        IsTemperatureAlertValueEnabled = (bool)_configurationService["IsTemperatureMonitoringEnabled"];
        
        // Subscribed before SelectedLanguage is set, so any notification the localizer raises
        // during the SetLanguage call below already reaches this instance.
        _languageService.PropertyChanged += OnLanguageServicePropertyChanged;
        
        try
        {
            SelectedLanguage = (string) _configurationService["CurrentLanguage"];
        }
        catch (Exception)
        {
            // A failure reading the stored language, or applying it through SetLanguage, falls
            // back to "en". That runs the setter again and stores "en".
            SelectedLanguage = "en";
        }
    }
    
    public string TitleLabel => _languageService["SettingsUserControlLabel"] ;
    
    public string GeneralLabel => _languageService["GeneralLabel"];

    public string LanguageLabel => _languageService["LanguageLabel"];

    public string SecurityLabel => _languageService["SecurityLabel"];

    public string CriticalTemperatureLabel => _languageService["CriticalTemperatureLabel"] ;
    public string CriticalTemperatureToolTip => _languageService["CriticalTemperatureToolTip"];

    public bool IsTemperatureAlertValueEnabled {
        get => _isTemperatureAlertValueEnabled;
        set
        {
            _isTemperatureAlertValueEnabled = value;
            _sensorTrackers.IsTemperatureAlertValueEnabled = value;
            _configurationService["IsTemperatureMonitoringEnabled"] = value;
            RaisePropertyChanged(nameof(IsTemperatureAlertValueEnabled));
        }
    }

    public int TemperatureAlertValue {
        // Reads the trackers' value rather than a local field, cast to int, so the shown limit
        // follows the trackers.
        get => (int)_sensorTrackers.TemperatureAlertValue;
        set
        {
            _sensorTrackers.TemperatureAlertValue = value;
            _configurationService["TemperatureMonitoring"] = value;
            RaisePropertyChanged(nameof(TemperatureAlertValue));
        }
    }

    public List<string> LanguageList => _languageService.Languages;
    
    public string SelectedLanguage
    {
        get => _selectedLanguage;
        set
        {
            _selectedLanguage = value;
            _languageService.SetLanguage(value);
            _configurationService["CurrentLanguage"] = value;
            RaisePropertyChanged(nameof(SelectedLanguage));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected void RaisePropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    private void OnLanguageServicePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(string.Empty);
    }
}
