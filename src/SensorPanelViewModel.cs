/*
 * Exposes four sensor lists taken from the injected tracker collections, plus one selected list
 * that a sensor table binds to, chosen by SelectedSensorType. Labels are read from the localizer
 * on every get, so a localizer change is passed on as a PropertyChanged for the whole object. The
 * constructor fills the four lists before setting the selected type, because the setter reads
 * them.
 */
using App.Charts;
using System.Collections.Generic;
using System.ComponentModel;

public sealed class SensorPanelViewModel : ISensorTableViewModel, INotifyPropertyChanged
{
    private readonly ISensorTrackersViewModel _sensorTrackers;
    /// <summary>
    /// Backing value for SelectedSensorType. It is written only through the setter, so
    /// SelectedSensorTrackers stays in step with it.
    /// </summary>
    private SensorKind _selectedSensorType;
    private readonly ILocalizer _localizer;

    public SensorPanelViewModel(ISensorTrackersViewModel sensorTrackers, ILocalizer localizer)
    {
        _sensorTrackers = sensorTrackers;
        _localizer = localizer;

        TemperatureSensors = _sensorTrackers.TemperatureSensorTrackerCollection.Trackers;
        VoltageSensors = _sensorTrackers.VoltageSensorTrackerCollection.Trackers;
        FanSensors = _sensorTrackers.FanSensorTrackerCollection.Trackers;
        PowerSensors = _sensorTrackers.PowerSensorTrackerCollection.Trackers;

        // Must come after the four list assignments, since the setter assigns one of them to
        // SelectedSensorTrackers. No handler can be attached yet, so the notifications raised here
        // reach no one.
        SelectedSensorType = SensorKind.Temperature;

        _localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Each label is looked up by its own property name on every read and is never cached, so a
    /// change notification is enough for bindings to pick up new text.
    /// </summary>
    public string TemperatureLabel => _localizer[nameof(TemperatureLabel)];
    public string VoltageLabel => _localizer[nameof(VoltageLabel)];
    public string FanLabel => _localizer[nameof(FanLabel)];
    public string PowerLabel => _localizer[nameof(PowerLabel)];
    public string ClockLabel => _localizer[nameof(ClockLabel)];
    public string SensorConfigurationLabel => _localizer[nameof(SensorConfigurationLabel)];
    public string PlotLabel => _localizer[nameof(PlotLabel)];
    public string DeviceLabel => _localizer[nameof(DeviceLabel)];
    public string NameLabel => _localizer[nameof(NameLabel)];
    public string ValueLabel => _localizer[nameof(ValueLabel)];
    public string MinValueLabel => _localizer[nameof(MinValueLabel)];
    public string MaxValueLabel => _localizer[nameof(MaxValueLabel)];

    public List<SensorChartViewModel> TemperatureSensors { get; private set; }
    public List<SensorChartViewModel> VoltageSensors { get; private set; }
    public List<SensorChartViewModel> FanSensors { get; private set; }
    public List<SensorChartViewModel> PowerSensors { get; private set; }

    public List<SensorChartViewModel> SelectedSensorTrackers { get; private set; }

    public SensorKind SelectedSensorType
    {
        get => _selectedSensorType;
        // Raises both notifications on every set, even when the value is unchanged.
        set
        {
            _selectedSensorType = value;

            switch (value)
            {
                case SensorKind.Power:
                    SelectedSensorTrackers = PowerSensors;
                    break;
                case SensorKind.Voltage:
                    SelectedSensorTrackers = VoltageSensors;
                    break;
                case SensorKind.Fan:
                    SelectedSensorTrackers = FanSensors;
                    break;
                // Temperature, and any kind not matched above, falls back to the temperature list.
                default:
                    SelectedSensorTrackers = TemperatureSensors;
                    break;
            }

            // The list is announced before the type, so a handler reacting to SelectedSensorType
            // already sees the matching list.
            RaisePropertyChanged(nameof(SelectedSensorTrackers));
            RaisePropertyChanged(nameof(SelectedSensorType));
        }
    }

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // By INotifyPropertyChanged convention an empty property name means all properties
        // changed, so every label binding reads its text again.
        RaisePropertyChanged(string.Empty);
    }
}
