/*
 * Declares a sensor view contract: display label strings, one tracker list per sensor category
 * plus a selected list, and a selected sensor type, with change notification inherited from
 * INotifyPropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;

public interface ISensorView : INotifyPropertyChanged
{
    string PlotLabel { get; }
    string DeviceLabel { get; }
    string NameLabel { get; }
    string ValueLabel { get; }
    List<ISensorTracker> TemperatureSensors { get; }
    List<ISensorTracker> VoltageSensors { get; }
    List<ISensorTracker> FanSensors { get; }
    List<ISensorTracker> PowerSensors { get; }
    List<ISensorTracker> SelectedSensorTrackers { get; }
    /// <summary>
    /// The only member with a setter; every other member is read-only.
    /// </summary>
    SensorType SelectedSensorType { get; set; }
    string TemperatureLabel { get; }
    string VoltageLabel { get; }
    string FanLabel { get; }
    string PowerLabel { get; }
    string ClockLabel { get; }
    string MinValueLabel { get; }
    string MaxValueLabel { get; }
}
