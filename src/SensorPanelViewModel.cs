using App.Charts;
using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// Holds the four tracker lists and exposes the one matching SelectedSensorType, so a single table
/// can show any sensor kind.
/// </summary>
public sealed class SensorPanelViewModel : ISensorTableViewModel, INotifyPropertyChanged
{
    private readonly ISensorTrackersViewModel _monitoringLogic;
    private SensorKind _selectedSensorType;
    private readonly ILocalizer _localizationLogic;

    public SensorPanelViewModel(ISensorTrackersViewModel monitoringLogic, ILocalizer localizationLogic)
    {
        _monitoringLogic = monitoringLogic;
        _localizationLogic = localizationLogic;

        // The lists are captured once here. If a collection later replaces its Trackers list,
        // these properties keep the old reference and raise no change.
        TemperatureSensors = _monitoringLogic.TemperatureSensorTrackerCollection.Trackers;
        VoltageSensors = _monitoringLogic.VoltageSensorTrackerCollection.Trackers;
        FanSensors = _monitoringLogic.FanSensorTrackerCollection.Trackers;
        PowerSensors = _monitoringLogic.PowerSensorTrackerCollection.Trackers;

        // Set through the property so SelectedSensorTrackers is filled after construction. It must
        // follow the four assignments above, or it would pick a null list.
        SelectedSensorType = SensorKind.Temperature;

        _localizationLogic.PropertyChanged += _localizationLogic_PropertyChanged;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Each property's own name is its localization key, so renaming a label property changes the
    /// key it looks up.
    /// </summary>
    public string TemperatureLabel => _localizationLogic[nameof(TemperatureLabel)];
    public string VoltageLabel => _localizationLogic[nameof(VoltageLabel)];
    public string FanLabel => _localizationLogic[nameof(FanLabel)];
    public string PowerLabel => _localizationLogic[nameof(PowerLabel)];
    public string ClockLabel => _localizationLogic[nameof(ClockLabel)];
    public string SensorConfigurationLabel => _localizationLogic[nameof(SensorConfigurationLabel)];
    public string PlotLabel => _localizationLogic[nameof(PlotLabel)];
    public string DeviceLabel => _localizationLogic[nameof(DeviceLabel)];
    public string NameLabel => _localizationLogic[nameof(NameLabel)];
    public string ValueLabel => _localizationLogic[nameof(ValueLabel)];
    public string MinValueLabel => _localizationLogic[nameof(MinValueLabel)];
    public string MaxValueLabel => _localizationLogic[nameof(MaxValueLabel)];

    public List<SensorChartViewModel> TemperatureSensors { get; private set; }
    public List<SensorChartViewModel> VoltageSensors { get; private set; }
    public List<SensorChartViewModel> FanSensors { get; private set; }
    public List<SensorChartViewModel> PowerSensors { get; private set; }

    public List<SensorChartViewModel> SelectedSensorTrackers { get; private set; }

    public SensorKind SelectedSensorType
    {
        get => _selectedSensorType;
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
                // Temperature and any kind not listed above fall back to the temperature sensors.
                default:
                    SelectedSensorTrackers = TemperatureSensors;
                    break;
            }

            // The list is raised before the kind, so a handler reacting to the kind already sees
            // the matching list. There is no equality check, so setting the same kind again still
            // raises both.
            RaisePropertyChanged(nameof(SelectedSensorTrackers));
            RaisePropertyChanged(nameof(SelectedSensorType));
        }
    }

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void _localizationLogic_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty name refreshes every label at once when the language changes.
        RaisePropertyChanged(string.Empty);
    }
}
