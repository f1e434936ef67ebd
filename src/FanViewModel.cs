/// <summary>
/// The fan graph card.
/// </summary>
public sealed class FanViewModel : SensorGraphViewModel, IFanGraphViewModel
{
    public FanViewModel(ISensorTrackersViewModel sensorTrackers, ILocalizer localizer)
        : base(sensorTrackers, localizer, trackers => trackers.FanSensorTrackerCollection)
    {
    }

    public string FanLabel => Localizer[nameof(FanLabel)];

    /// <summary>
    /// Asks bindings to read SensorCollection again through the base selector; IsVisible is not
    /// raised.
    /// </summary>
    public void RefreshFanGraph()
    {
        RaisePropertyChanged(nameof(SensorCollection));
    }
}
