using App.Charts;
using System;
using System.ComponentModel;

/// <summary>
/// ViewModel pour l'affichage des informations du systeme
/// </summary>
public sealed class SystemInfoViewModel : IThreadInfoViewModel, INotifyPropertyChanged {
    /// <summary>
    /// Class qui enregistre les paremetres du programme
    /// </summary>
    private readonly BenchmarkSettings settings;
    /// <summary>
    /// Class qui enregistre les informations du systeme
    /// </summary>
    private readonly SystemInfoModel systemInfo;
    /// <summary>
    /// Class responsable de la localisation
    /// </summary>
    private readonly ILocalizer localizer;

    /// <summary>
    /// Cree un nouveau ViewModel pour les information du systeme
    /// </summary>
    public SystemInfoViewModel(BenchmarkSettings benchmarkSettings, SystemInfoModel info, ILocalizer loc) {
        settings = benchmarkSettings;
        systemInfo = info;
        localizer = loc;
        // A change to any setting refreshes every property, because ThreadCount and Memory both
        // depend on the settings.
        settings.PropertyChanged += OnSettingsPropertyChanged;
        localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }


    /// <summary>
    /// Obtient le texte a afficher pour indique le nombre de thread utilises
    /// </summary>
    public string ThreadLabel {
        get {
            return localizer["TestCpuLabel"];
        }
    }

    private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e) {
        RaisePropertyChanged(string.Empty);
    }

    /// <summary>
    /// Nombre de thread utilise
    /// </summary>
    public string ThreadCount {
        get {
            // With logical cores in use, the count is doubled. For example, a value of 4 is shown
            // as "8".
            if(!settings.UseLogicalCores) {
                return systemInfo.CpuSysInfo.CoreCount.ToString();
            }
            return (systemInfo.CpuSysInfo.CoreCount * 2).ToString();
        }
    }

    /// <summary>
    /// Quantiter de memoire vive intalle
    /// </summary>
    public string Memory {
        get {
            return settings.Memory.ToString();
        }
    }

    /// <summary>
    /// Version de Windows
    /// </summary>
    public string Version {
        get {
            // Only these two targets are mapped explicitly. Every other value is displayed as
            // "Windows 7".
            switch(settings.Version) {
                case RuntimeTarget.AMD64:
                return "Windows 10";
                case RuntimeTarget.v2012:
                return "Windows 8";
                default:
                return "Windows 7";
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void RaisePropertyChanged(string propertyName) {
        if(PropertyChanged != null) {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Methode qui notifie la vue lorsque la localisation change
    /// </summary>
    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e) {
        // An empty property name asks bindings to re-read every property, so that ThreadLabel
        // follows the new language.
        RaisePropertyChanged(string.Empty);
    }
}
