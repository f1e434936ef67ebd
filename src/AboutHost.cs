/*
 * Exposes the power-sensor chart and its translated label to a bound view, and passes on change
 * notifications from the sensor trackers and the localizer. The constructor subscribes to both
 * sources. When the trackers report the matched property, IsVisible and SensorCollection are
 * raised again. Any translation change raises an empty name so every binding re-reads.
 * RefreshPowerGraph raises ChartUpdaterState again without changing it.
 */
using System.ComponentModel;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Wpf;
using MaterialDesignThemes.Wpf;
using Visibility = System.Windows.Visibility;

public sealed class AboutHost : IPowerGraphViewModel, INotifyPropertyChanged
{
    private readonly SystemInfoModel m_systemInfoModel;
    private readonly ISensorTrackersViewModel m_sensorTrackers;
    private readonly ILocalizer m_translationService;
    private UpdaterState m_chartUpdaterState;

    public AboutHost(SystemInfoModel systemInfoModel, ISensorTrackersViewModel sensorTrackers,
        ILocalizer translationService)
    {
        m_systemInfoModel = systemInfoModel;
        m_sensorTrackers = sensorTrackers;
        m_translationService = translationService;
        m_sensorTrackers.PropertyChanged += OnSensorTrackersChanged;
        m_translationService.PropertyChanged += OnTranslationChanged;
    }

    public string PowerLabel => m_translationService[LanguageKeys.POWER];

    public TrackerChartViewModel SensorCollection => m_sensorTrackers.PowerSensorTrackerCollection;

    /// <summary>
    /// Collapsed rather than Hidden, so an inactive chart takes no layout space at all.
    /// </summary>
    public Visibility IsVisible
    {
        get
        {
            if (!SensorCollection.IsActive)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public UpdaterState ChartUpdaterState
    {
        get => m_chartUpdaterState;
        set
        {
            // There is no equality check, so every assignment raises a notification even when the
            // value is unchanged.
            m_chartUpdaterState = value;
            RaisePropertyChanged(nameof(ChartUpdaterState));
        }
    }

    private void OnSensorTrackersChanged(object sender, PropertyChangedEventArgs e)
    {
        // Compared with the same call that the trackers raise the power collection's change through.
        if (e.PropertyName == StringTable.Get(1344300110))
        {
            RaisePropertyChanged(nameof(IsVisible));
            RaisePropertyChanged(nameof(SensorCollection));
        }
    }

    /// <summary>
    /// Lets callers make bound chart code re-read the current state without assigning a new one.
    /// </summary>
    public void RefreshPowerGraph()
    {
        RaisePropertyChanged(nameof(ChartUpdaterState));
    }

    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;
    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void OnTranslationChanged(object sender, PropertyChangedEventArgs e)
    {
        // Translation might be updated, so update everything.
        RaisePropertyChanged(string.Empty);
    }

    #endregion
}
