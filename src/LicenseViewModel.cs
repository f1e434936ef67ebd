using System;
using System.ComponentModel;

/// <summary>
/// ViewModel pour l'affichage des informations au sujet de la licence
/// </summary>
public sealed class LicenseViewModel : IAboutTexts {
    /// <summary>
    /// Class responsable du parsing de la license
    /// </summary>
    private readonly AutoStartService autoStartService;
    /// <summary>
    /// Class responsable de la localisation du programme
    /// </summary>
    private readonly ILocalizer localizer;

    /// <summary>
    /// Cree une nouvelle instance du ViewModel pour la vue d'affichage des informations de licence
    /// </summary>
    [MethodTrace]
    public LicenseViewModel(AutoStartService service, ILocalizer loc) {
        // The subscription below ties this instance's lifetime to the localizer's. Any language
        // change raises a refresh of every text here.
        autoStartService = service;
        localizer = loc;
        localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    /// <summary>
    /// Texte a afficher au sujet de la licence
    /// </summary>
    public string LicenseStr {
        get {
            // The date is read on each get, so the text follows the service without any caching
            // here.
            DateTime dt = autoStartService.GetLicenseDate();
            if(dt == DateTime.MinValue) {
                return localizer["Licence_Unknown"];
            }
            else if(dt == DateTime.Parse("01/01/1970")) {
                return localizer["Licence_Unlimited"];
            }
            else if(dt < DateTime.Now) {
                // A date earlier than the local clock is reported as expired, with the date
                // appended in the current culture's format.
                return localizer["Licence_Expired"] + " " + dt.ToString();
            }
            return localizer["Licence_Expiration"] + " " + dt.ToString();
        }
    }

    /// <summary>
    /// Texte avec les remerciements
    /// </summary>
    public string SpecialThanksStr {
        get {
            return localizer["DevNotes"];
        }
    }

    /// <summary>
    /// Ajoute le callback pour lorsque la vue est modifiee
    /// </summary>
    /// <param name="handler">Callback a ajouter.</param>
    public void AddPropertyChangedHandler(PropertyChangedEventHandler handler) {
        // Handlers are kept in a private delegate rather than a public event, so callers can
        // subscribe only through these two methods.
        propertyChanged += handler;
    }

    /// <summary>
    /// Enleve le callback pour lorsque la vue est modifiee
    /// </summary>
    /// <param name="handler">Callback a enlever.</param>
    public void RemovePropertyChangedHandler(PropertyChangedEventHandler handler) {
        propertyChanged -= handler;
    }

    private void RaisePropertyChanged(string propertyName) {
        if(propertyChanged != null) {
            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Methode qui notifie la vue lorsque la localisation change
    /// </summary>
    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e) {
        // An empty property name tells WPF bindings that every property may have changed. That way
        // LicenseStr and SpecialThanksStr are both re-read in the new language.
        RaisePropertyChanged(string.Empty);
    }
    private PropertyChangedEventHandler propertyChanged;
}
