using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// Texts of the selected language by key; a change of language raises PropertyChanged with an empty name.
/// </summary>
public interface ILocalizer : INotifyPropertyChanged
{
    string this[string key] { get; }

    List<string> Languages { get; }

    void SetLanguage(string language);
}
