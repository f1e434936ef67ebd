/*
 * Presents display settings to a WPF view as strings: resolution, fullscreen state with its icon,
 * error detection and shader complexity. Every getter reads DisplayInfo afresh and translates
 * labels through ILocalizer. A change on either source raises PropertyChanged with an empty name,
 * which WPF treats as "all properties changed". Each getter then recomputes its text from the
 * current display state and the current language.
 */
using System;
using System.ComponentModel;

public sealed class DisplaySettingsViewModel : IGpu3DSummaryViewModel, System.ComponentModel.INotifyPropertyChanged
{
    private readonly DisplayInfo displayInfo;
    private readonly ILocalizer localizer;
    private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

    public DisplaySettingsViewModel(DisplayInfo displayInfo, ILocalizer localizer)
    {
        this.displayInfo = displayInfo;
        this.localizer = localizer;
        // Both subscriptions are held for the lifetime of this object; nothing in this class
        // removes them.
        this.displayInfo.PropertyChanged += this.OnDisplayInfoPropertyChanged;
        this.localizer.PropertyChanged += this.OnLocalizerPropertyChanged;
    }

    private void OnDisplayInfoPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // An empty name refreshes every bound getter at once, without having to list them.
        this.RaisePropertyChanged(string.Empty);
    }

    /// <summary>
    /// Joins ResX and ResY with a separator taken from the string table; string.Concat formats each
    /// operand with ToString.
    /// </summary>
    public string Resolution => string.Concat(this.displayInfo.ResX, StringTable.baa(1344275326), this.displayInfo.ResY);

    /// <summary>
    /// The icon follows the same IsFullScreen flag as the Fullscreen text, so one notification
    /// updates both.
    /// </summary>
    public MaterialDesignThemes.Wpf.PackIconKind FullscreenIcon => this.displayInfo.IsFullScreen ? MaterialDesignThemes.Wpf.PackIconKind.Fullscreen : MaterialDesignThemes.Wpf.PackIconKind.WindowRestore;

    /// <summary>
    /// Picks one of two localization keys by IsFullScreen; the localizer resolves that key in the
    /// language selected at the moment of the get.
    /// </summary>
    public string Fullscreen => this.displayInfo.IsFullScreen ? this.localizer[StringTable.baa(1344299277)] : this.localizer[StringTable.baa(1344299297)];

    /// <summary>
    /// Same two-key pattern as Fullscreen, driven by IsErrorDetection.
    /// </summary>
    public string ErrorDetection => this.displayInfo.IsErrorDetection ? this.localizer[StringTable.baa(1344299471)] : this.localizer[StringTable.baa(1344299499)];

    public string ShaderComplexity => this.displayInfo.ShaderComplexity.ToString();

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
        // Compare-and-swap subscribe loop; it retries until no other thread has replaced the
        // handler between the read and the exchange.
        add
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler2;
            do
            {
                propertyChangedEventHandler2 = propertyChangedEventHandler;
                System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
                propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
            }
            while ((object)propertyChangedEventHandler != (object)propertyChangedEventHandler2);
        }
        // Unsubscribes with the same retry loop, built on Delegate.Remove.
        remove
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
            System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler2;
            do
            {
                propertyChangedEventHandler2 = propertyChangedEventHandler;
                System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
                propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
            }
            while ((object)propertyChangedEventHandler != (object)propertyChangedEventHandler2);
        }
    }

    protected void RaisePropertyChanged(string name)
    {
        // The local copy guards against the field turning null between the check and the
        // invocation.
        System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
        if (propertyChangedEventHandler == null)
        {
            return;
        }
        propertyChangedEventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }

    private void OnLocalizerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // A language switch changes every label, so all properties are announced at once.
        this.RaisePropertyChanged(string.Empty);
    }
}
