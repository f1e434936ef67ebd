/// <summary>
/// The voltage graph card.
/// </summary>
public sealed class VoltageViewModel : SensorGraphViewModel, IVoltageGraphViewModel
{
    public VoltageViewModel(ISensorTrackersViewModel sensorTrackers, ILocalizer localizer)
        : base(sensorTrackers, localizer, trackers => trackers.VoltageSensorTrackerCollection)
    {
    }

    public string VoltageLabel => Localizer[nameof(VoltageLabel)];

    public void RefreshVoltageGraph()
    {
        // Makes bindings fetch the voltage collection again; visibility changes only when the
        // trackers raise a change.
        RaisePropertyChanged(nameof(SensorCollection));
    }
}
