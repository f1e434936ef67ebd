/*
 * Keeps a list of sensor chart view models and builds two LiveCharts series collections from the
 * enabled ones: one for the real-time chart and one for the data table. Construction enables an
 * initial set of trackers, either from saved "tdp,count,id" entries or by a default rule, then
 * builds the series. The gauge-based constructor also listens for IsEnabled changes so it can
 * rewrite EnabledTrackers. Alert settings set here are pushed down to every tracker. StartTrackers
 * and StopTrackers hand each tracker its refresh or clear call.
 */
using LiveCharts;
using LiveCharts.Geared;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

/// <summary>
/// ViewModel qui stocke les capteurs et les series de donnes pour les graphiques
/// </summary>
public sealed class TrackerChartViewModel : INotifyPropertyChanged {
    /// <summary>
    /// Cree un nouveau viewmodel vide
    /// </summary>
    /// <param name="offset">Decalage a afficher sur le graphique.</param>
    /// <param name="formatter">Valeur du formatter.</param>
    [MethodTrace]
    private TrackerChartViewModel(int offset, Func<double, string> formatter) {
        // Eleven opaque stroke colours. Series pick one by their position among enabled trackers,
        // wrapping around once more than eleven are enabled.
        strokeBrushes = new List<SolidColorBrush>() { new SolidColorBrush(Color.FromRgb(33, 149, 242)), new SolidColorBrush(Color.FromRgb(243, 67, 54)), new SolidColorBrush(Color.FromRgb(254, 192, 7)), new SolidColorBrush(Color.FromRgb(96, 125, 138)), new SolidColorBrush(Color.FromRgb(76, 174, 80)), new SolidColorBrush(Color.FromRgb(0, 187, 211)), new SolidColorBrush(Color.FromRgb(232, 30, 99)), new SolidColorBrush(Color.FromRgb(254, 87, 34)), new SolidColorBrush(Color.FromRgb(63, 81, 180)), new SolidColorBrush(Color.FromRgb(204, 219, 57)), new SolidColorBrush(Color.FromRgb(0, 149, 135)) };
        // The same eleven colours at alpha 35, so real-time area fills stay see-through and the
        // line drawn over them remains visible.
        fillBrushes = new List<SolidColorBrush>() { new SolidColorBrush(Color.FromArgb(35, 33, 149, 242)), new SolidColorBrush(Color.FromArgb(35, 243, 67, 54)), new SolidColorBrush(Color.FromArgb(35, 254, 192, 7)), new SolidColorBrush(Color.FromArgb(35, 96, 125, 138)), new SolidColorBrush(Color.FromArgb(35, 76, 174, 80)), new SolidColorBrush(Color.FromArgb(35, 0, 187, 211)), new SolidColorBrush(Color.FromArgb(35, 232, 30, 99)), new SolidColorBrush(Color.FromArgb(35, 254, 87, 34)), new SolidColorBrush(Color.FromArgb(35, 63, 81, 180)), new SolidColorBrush(Color.FromArgb(35, 204, 219, 57)), new SolidColorBrush(Color.FromArgb(35, 0, 149, 135)) };
        // Alpha 0 makes this brush invisible; table series use it so they draw a line with no
        // filled area.
        transparentBrush = new SolidColorBrush(Color.FromArgb(0, 0, 149, 135));
        trackers = new List<SensorChartViewModel>();
        SeriesCollection = new SeriesCollection();
        RealTimeSeriesCollection = new SeriesCollection();
        valueFormatter = formatter;
    }

    /// <summary>
    /// Cree un nouveau viewmodel
    /// </summary>
    /// <param name="runner">System.</param>
    /// <param name="gauges">Trackers.</param>
    /// <param name="offset">Decalage.</param>
    /// <param name="formatter">Valeur du formatter.</param>
    /// <param name="enabled">Enabled.</param>
    /// <param name="useDefaultSelection">Limite la selection initiale aux capteurs par defaut.</param>
    public TrackerChartViewModel(ITestRunner runner, List<GaugeValue> gauges, int offset, Func<double, string> formatter, StringCollection enabled, bool useDefaultSelection) : this(offset, formatter) {
        // Subscription happens only after the initial selection is applied. That way the IsEnabled
        // changes made during setup neither rewrite enabledTrackers nor raise the selection
        // change.
        enabledTrackers = new StringCollection();
        // One tracker per gauge, all sharing the same runner, offset and formatter, in gauge
        // order, which later drives colour order.
        foreach(GaugeValue item in gauges) {
            Trackers.Add(new SensorChartViewModel(item, runner, offset, formatter));
        }
        // EnabledTrackers is still empty at this point even when trackers get enabled, and it
        // stays empty until the first later IsEnabled change.
        EnableInitialTrackers(enabled, useDefaultSelection);
        foreach(SensorChartViewModel item in Trackers) {
            item.PropertyChanged += OnTrackerPropertyChanged;
        }
        // No one can have subscribed to PropertyChanged yet, so the notifications raised by
        // UpdateSeries have no listeners here.
        UpdateSeries();
    }

    /// <summary>
    /// Cree un nouveau viewmodel
    /// </summary>
    /// <param name="sensors">Capteurs.</param>
    /// <param name="offset">Decalage.</param>
    /// <param name="formatter">Valeur du formatter.</param>
    /// <param name="enabled">Enabled trackers.</param>
    /// <param name="useDefaultSelection">Limite la selection initiale aux capteurs par defaut.</param>
    public TrackerChartViewModel(List<SensorChartViewModel> sensors, int offset, Func<double, string> formatter, StringCollection enabled, bool useDefaultSelection) : this(offset, formatter) {
        // The caller's list becomes Trackers itself. This constructor attaches no IsEnabled
        // handlers and never assigns enabledTrackers, so EnabledTrackers returns null for such an
        // instance.
        trackers = sensors;
        EnableInitialTrackers(enabled, useDefaultSelection);
        UpdateSeries();
    }

    /// <summary>
    /// Contenu a afficher sur le graphique
    /// </summary>
    public SeriesCollection RealTimeSeriesCollection {
        get {
            return realTimeSeriesCollection;
        } private set {
            realTimeSeriesCollection = value;
        }
    }

    /// <summary>
    /// Contenu a afficher dans le tableau de donnees
    /// </summary>
    public SeriesCollection SeriesCollection {
        get {
            return seriesCollection;
        } private set {
            seriesCollection = value;
        }
    }

    /// <summary>
    /// Obtient la function qui retourne la string en fonction de la valeur du graphique
    /// </summary>
    public Func<double, string> ValueFormatter {
        get {
            return valueFormatter;
        }
    }

    /// <summary>
    /// Capteurs dans le viewmodel
    /// </summary>
    public List<SensorChartViewModel> Trackers {
        get {
            return trackers;
        }
    }

    /// <summary>
    /// Statements des capteurs pour la sauvegarde locale
    /// </summary>
    public StringCollection EnabledTrackers {
        get {
            return enabledTrackers;
        }
    }

    /// <summary>
    /// Indique si l'alerte est active ou non
    /// </summary>
    public bool AlertValueEnabled {
        get {
            return alertValueEnabled;
        }
        // The setter stores the flag and copies it to every current tracker. The getter returns
        // the stored value, not the trackers' own state.
        set {
            alertValueEnabled = value;
            foreach(SensorChartViewModel item in Trackers) {
                item.AlertValueEnabled = value;
            }
        }
    }

    /// <summary>
    /// Obtient ou definit la valeur qui declencehra une alerte
    /// </summary>
    public double AlertValue {
        get {
            return alertValue;
        }
        // Same pattern as AlertValueEnabled: the threshold is kept here and copied to each
        // tracker.
        set {
            alertValue = value;
            foreach(SensorChartViewModel item in Trackers) {
                item.AlertValue = value;
            }
        }
    }

    /// <summary>
    /// Indique si le teste est actif ou non
    /// </summary>
    public bool IsActive {
        get {
            // True once the last UpdateSeries found at least one enabled tracker.
            return RealTimeSeriesCollection.Count > 0;
        }
    }

    private void OnTrackerPropertyChanged(object sender, PropertyChangedEventArgs e) {
        // The list is rebuilt from every enabled tracker, not patched from the sender, so entries
        // follow Trackers order. Series are not rebuilt here; UpdateSeries has to run before the
        // charts show the change.
        if(e.PropertyName == "IsEnabled") {
            IEnumerable<SensorChartViewModel> enabled = Trackers.Where(t => t.IsEnabled);
            enabledTrackers.Clear();
            foreach(SensorChartViewModel item in enabled) {
                enabledTrackers.Add(item.Sensor.GetTdp() + "," + item.Sensor.GetCount() + "," + item.Sensor.GetId());
            }
            RaisePropertyChanged(StringTable.Get(1344301003));
        }
    }

    private void EnableInitialTrackers(StringCollection enabled, bool useDefaultSelection) {
        // With no saved entries a default set is chosen. With useDefaultSelection, only trackers
        // whose sensor IsAboveZero are candidates.
        if(enabled == null || enabled.Count == 0) {
            List<SensorChartViewModel> candidates = Trackers;
            if(useDefaultSelection) {
                candidates = Trackers.Where(t => t.Sensor.IsAboveZero()).ToList();
            }
            // Fewer than seven candidates are all enabled; larger sets get one pass per sensor id
            // group.
            if(candidates.Count() < 7) {
                foreach(SensorChartViewModel item in candidates) {
                    item.IsEnabled = true;
                }
            }
            else {
                // For each distinct GetId value, default selection enables the group's polled
                // trackers, or the first tracker in the group if none is polled. Otherwise only
                // the group's first tracker is enabled.
                List<int> groupIds = candidates.Select(t => t.Sensor.GetId()).Distinct().ToList();
                foreach(int groupId in groupIds) {
                    List<SensorChartViewModel> groupTrackers = candidates.Where(t => t.Sensor.GetId() == groupId).ToList();
                    if(useDefaultSelection) {
                        List<SensorChartViewModel> polledTrackers = groupTrackers.Where(t => t.PolledEnabled).ToList();
                        if(polledTrackers.Any()) {
                            foreach(SensorChartViewModel polledTracker in polledTrackers) {
                                polledTracker.IsEnabled = true;
                            }
                        }
                        else {
                            groupTrackers.First().IsEnabled = true;
                        }
                    }
                    else {
                        groupTrackers.First().IsEnabled = true;
                    }
                }
                // defaultCount counts the candidates whose sensor is above zero. Under
                // useDefaultSelection every candidate is above zero, so remaining is empty and
                // defaultCount is at least seven, which returns early. Without it, 10 candidates
                // with 3 above zero give 7 remaining, and remaining[0] and remaining[1] are
                // enabled.
                List<SensorChartViewModel> remaining = candidates.Where(t => t.Sensor.IsAboveZero() == false).ToList();
                int defaultCount = candidates.Count() - remaining.Count();
                if(defaultCount >= 5) {
                    return;
                }
                int j;
                // Enables the first 5 − defaultCount entries of remaining in list order; some may
                // already be enabled from the group pass.
                for(j = 0; j < 5 - defaultCount; j++) {
                    remaining[j].IsEnabled = true;
                }
            }
        }
        else {
            // Each saved entry holds three comma-separated integers matched against GetTdp,
            // GetCount and GetId in that order. Entries without exactly three fields are skipped.
            foreach(string entry in enabled) {
                string[] fields = entry.Split(',');
                if(fields.Length != 3) {
                    continue;
                }
                // A non-numeric field, or a triple with no matching tracker (Find then returns
                // null), throws here; the exception is swallowed and only that entry is ignored.
                try {
                    int group = int.Parse(fields[0]);
                    int index = int.Parse(fields[1]);
                    int slot = int.Parse(fields[2]);
                    SensorChartViewModel tracker = Trackers.Find((SensorChartViewModel t) => t.Sensor.GetTdp() == group && t.Sensor.GetCount() == index && t.Sensor.GetId() == slot);
                    tracker.IsEnabled = true;
                }
                catch {
                }
            }
        }
    }

    /// <summary>
    /// New collections are assigned rather than cleared, and announced once they are filled.
    /// </summary>
    public void UpdateSeries() {
        SeriesCollection = new SeriesCollection();
        RealTimeSeriesCollection = new SeriesCollection();
        // Both counts grow together, so each enabled tracker gets the same colour index in both
        // charts. The first enabled tracker reads index 1 after its Add, and the eleventh wraps to
        // index 0. Disabling a tracker shifts the colours of every later one.
        foreach(SensorChartViewModel item in Trackers) {
            if(item.IsEnabled) {
                RealTimeSeriesCollection.Add(item.RealTimeValueSeries[0]);
                ((GLineSeries)item.RealTimeValueSeries[0]).Stroke = strokeBrushes[RealTimeSeriesCollection.Count % strokeBrushes.Count];
                ((GLineSeries)item.RealTimeValueSeries[0]).Fill = fillBrushes[RealTimeSeriesCollection.Count % fillBrushes.Count];
                SeriesCollection.Add(item.ValueSeries[0]);
                ((GLineSeries)item.ValueSeries[0]).Stroke = strokeBrushes[SeriesCollection.Count % strokeBrushes.Count];
                ((GLineSeries)item.ValueSeries[0]).StrokeThickness = 3.0;
                ((GLineSeries)item.ValueSeries[0]).Fill = transparentBrush;
            }
        }
        // Raised once, after both collections are filled, so bound charts pick up complete
        // collections.
        RaisePropertyChanged(nameof(SeriesCollection));
        RaisePropertyChanged(nameof(RealTimeSeriesCollection));
    }

    /// <summary>
    /// Every tracker refreshes from its sensor, enabled or not.
    /// </summary>
    public void StartTrackers() {
        foreach(SensorChartViewModel item in Trackers) {
            item.UpdateFromSensor();
        }
    }

    /// <summary>
    /// Clears the value series of all trackers, including disabled ones.
    /// </summary>
    public void StopTrackers() {
        foreach(SensorChartViewModel item in Trackers) {
            item.ClearValueSeries();
        }
    }

    /// <summary>
    /// Returns the name of the first enabled tracker, in list order, whose alert is triggered, or
    /// null when none is.
    /// </summary>
    public string FindFirstActiveTrackerName() {
        foreach(SensorChartViewModel item in Trackers) {
            if(item.IsEnabled && item.IsAlertTriggered()) {
                return item.Name;
            }
        }
        return null;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void RaisePropertyChanged(string propertyName) {
        if(PropertyChanged != null) {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    private readonly List<SolidColorBrush> strokeBrushes;
    private readonly List<SolidColorBrush> fillBrushes;
    private readonly SolidColorBrush transparentBrush;
    /// <summary>
    /// Last values set through AlertValueEnabled and AlertValue; they are not re-applied to
    /// trackers added afterwards.
    /// </summary>
    private bool alertValueEnabled;
    private double alertValue;
    private readonly StringCollection enabledTrackers;
    private SeriesCollection realTimeSeriesCollection;
    private SeriesCollection seriesCollection;
    private readonly Func<double, string> valueFormatter;
    private readonly List<SensorChartViewModel> trackers;
}
