using System;
using System.ComponentModel;
using System.Windows;
using LiveCharts;

/// <summary>
/// A graph card over one of the trackers' sensor collections, shown while the collection plots a
/// sensor; the voltage and fan cards are built on it.
/// </summary>
public abstract class SensorGraphViewModel : INotifyPropertyChanged
{
    private readonly ISensorTrackersViewModel sensorTrackers;
    private readonly Func<ISensorTrackersViewModel, TrackerChartViewModel> selectCollection;
    private UpdaterState chartUpdaterState;

    protected SensorGraphViewModel(ISensorTrackersViewModel sensorTrackers, ILocalizer localizer,
        Func<ISensorTrackersViewModel, TrackerChartViewModel> selectCollection)
    {
        this.sensorTrackers = sensorTrackers;
        this.selectCollection = selectCollection;
        Localizer = localizer;
        sensorTrackers.PropertyChanged += OnSensorTrackersChanged;
        // An empty name marks every property changed, so the subclasses' localized labels are read
        // again.
        localizer.PropertyChanged += (sender, e) => RaisePropertyChanged(string.Empty);
    }

    protected ILocalizer Localizer { get; }

    /// <summary>
    /// Read through the selector on each access, so a collection replaced on the trackers is picked
    /// up.
    /// </summary>
    public TrackerChartViewModel SensorCollection => selectCollection(sensorTrackers);

    public Visibility IsVisible => SensorCollection.IsActive ? Visibility.Visible : Visibility.Collapsed;

    public UpdaterState ChartUpdaterState
    {
        get => chartUpdaterState;
        set
        {
            chartUpdaterState = value;
            RaisePropertyChanged(nameof(ChartUpdaterState));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Any tracker change may swap the selected collection or its IsActive, so both dependents are
    /// raised whatever property changed.
    /// </summary>
    private void OnSensorTrackersChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(nameof(SensorCollection));
        RaisePropertyChanged(nameof(IsVisible));
    }
}
