using System;
using System.ComponentModel;

/// <summary>
/// Licence and trial state that gates the program's features.
/// </summary>
public interface AutoStartService : INotifyPropertyChanged
{
    DateTime GetLicenseDate();

    bool IsTokenValid(string output);

    bool HasValidLicense();

    bool IsTrialExpired();
}
