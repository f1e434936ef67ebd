/*
 * Describes a sensor table: sensor chart view models split into temperature, voltage, fan and
 * power lists, a selected-trackers list and a settable SensorKind selection from App.Charts, along
 * with column and category label strings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using App.Charts;

public interface ISensorTableViewModel : INotifyPropertyChanged
{
    string SensorConfigurationLabel { get; }

    string PlotLabel { get; }

    string DeviceLabel { get; }

    string NameLabel { get; }

    string ValueLabel { get; }

    List<SensorChartViewModel> TemperatureSensors { get; }

    List<SensorChartViewModel> VoltageSensors { get; }

    List<SensorChartViewModel> FanSensors { get; }

    List<SensorChartViewModel> PowerSensors { get; }

    /// <summary>
    /// SelectedSensorTrackers has no setter; SelectedSensorType is the settable member beside it,
    /// and the type does not fix how the two relate.
    /// </summary>
    List<SensorChartViewModel> SelectedSensorTrackers { get; }

    SensorKind SelectedSensorType { get; set; }

    string TemperatureLabel { get; }

    string VoltageLabel { get; }

    string FanLabel { get; }

    string PowerLabel { get; }

    string ClockLabel { get; }

    string MinValueLabel { get; }

    string MaxValueLabel { get; }
}
