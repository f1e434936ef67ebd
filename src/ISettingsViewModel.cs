/*
 * Exposes settings: an int critical temperature with an enable flag, a language chosen by string
 * from a list, and label and tool tip strings.
 */
using System.Collections.Generic;
using System.ComponentModel;

public interface ISettingsViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Typed int, unlike the double TemperatureAlertValue in ISensorTrackersViewModel.
    /// </summary>
    int TemperatureAlertValue { get; set; }

    List<string> LanguageList { get; }

    string SelectedLanguage { get; set; }

    string LanguageLabel { get; }

    string CriticalTemperatureLabel { get; }

    string TitleLabel { get; }

    string GeneralLabel { get; }

    string SecurityLabel { get; }

    string CriticalTemperatureToolTip { get; }

    bool IsTemperatureAlertValueEnabled { get; set; }
}
