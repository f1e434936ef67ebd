/*
 * Wraps one GaugeValue for charting with two series: a fixed-length rolling window of live
 * readings, and a series stamped with elapsed seconds that records only while the test runner
 * reports a test in progress. UpdateFromSensor copies the sensor's cached Value into CurrentValue.
 * That setter shifts the window, appends to the run series during a test, and raises notifications
 * for the value strings. The constructor subscribes to the runner's PropertyChanged, which resets
 * the run series when a run begins and closes it with a final point when it ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using LiveCharts.Geared;
using LiveCharts.Measure;

public sealed class SensorChartViewModel : INotifyPropertyChanged
{
    private float _currentValue;
    private SeriesCollection _liveValueSeries;
    private SeriesCollection _valueSeries;
    private readonly GaugeValue _sensor;
    private readonly ITestRunner _testViewModel;
    private readonly Func<double, string> _formatter;
    private bool _isEnabled;

    [MethodTrace]
    public SensorChartViewModel(GaugeValue sensor, ITestRunner testViewModel, int liveValueInitialSize, Func<double, string> formatter)
    {
        _sensor = sensor;
        _testViewModel = testViewModel;
        _formatter = formatter;

        RealTimeValueSeries = new SeriesCollection
        {
            new GLineSeries
            {
                Title = Sensor.Name,
                Values = new GearedValues<ObservableValue>()
            }
        };
        
        ValueSeries = new SeriesCollection
        {
            new GLineSeries
            {
                Title = Sensor.Name,
                Values = new GearedValues<ObservablePoint>(),
                PointGeometry = null
            }
        };
        
        // Pre-fills the live window with liveValueInitialSize zeros. Each later reading adds one
        // point and removes the oldest, so 60 zeros stay 60 points after any number of updates.
        for (var i = 0; i < liveValueInitialSize; i++)
            RealTimeValueSeries[0].Values.Add(new ObservableValue(0));

        _testViewModel.PropertyChanged += OnTestViewModelPropertyChanged;
    }
    
    public SeriesCollection RealTimeValueSeries {
        get => _liveValueSeries;
        set => _liveValueSeries = value;
    }
    
    public SeriesCollection ValueSeries {
        get => _valueSeries;
        set => _valueSeries = value;
    }
    
    public GaugeValue Sensor => _sensor;

    /// <summary>
    /// A null sensor reads as 0 here rather than throwing.
    /// </summary>
    public float MinValue => Sensor?.GetMinValue() ?? 0;

    public float MaxValue => Sensor?.GetMaxValue() ?? 0;

    public Func<double, string> ValueFormatter => _formatter;

    public bool AlertValueEnabled { get; set; }
    public double AlertValue { get; set; }

    
    public float CurrentValue
    {
        get => _currentValue;
        set
        {
            _currentValue = value;
            // Adding before removing keeps the length fixed. With an initial size of 0, the point
            // just added is the one removed, so the live chart stays empty.
            RealTimeValueSeries[0].Values.Add(new ObservableValue(CurrentValue));
            RealTimeValueSeries[0].Values.RemoveAt(0);

            if (_testViewModel.IsTestInProgress)
                ValueSeries[0].Values.Add(new ObservablePoint(_testViewModel.ElapsedTime.TotalSeconds, CurrentValue));   
            
            RaisePropertyChanged(nameof(CurrentValue));
            RaisePropertyChanged(nameof(CurrentValueStr));
            // The min and max strings are re-raised on every reading because MinValue and MaxValue
            // query the sensor afresh each time.
            RaisePropertyChanged(nameof(MinValueStr));
            RaisePropertyChanged(nameof(MaxValueStr));
        }
    }
    
    public int DeviceId => Sensor.GetId();
    public string DeviceName => Sensor.DeviceName;

    public string Name => Sensor.Name;

    public string CurrentValueStr => _formatter(CurrentValue);

    public string MinValueStr => _formatter(MinValue);

    public string MaxValueStr => _formatter(MaxValue);

    /// <summary>
    /// Visible when the device reports a reading for the sensor; the CPU and GPU gauges report none.
    /// </summary>
    public System.Windows.Visibility IsValueAvailable => Sensor.GetMemory() > 0 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

    /// <summary>
    /// Whether the device reports a reading for the sensor.
    /// </summary>
    public bool PolledEnabled => Sensor.GetMemory() > 0;

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            _isEnabled = value;
            RaisePropertyChanged(nameof(IsEnabled));
        }
    }
    
    /// <summary>
    /// Only changes of the in-progress flag are handled; they mark a run starting or stopping.
    /// </summary>
    private void OnTestViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The event's property name is compared with one string-table entry, and any other name
        // returns early.
        if (e.PropertyName != StringTable.baa(1344278082U))
            return;

        if (_testViewModel.IsTestInProgress)
        {
            // A starting run drops the previous run's points and seeds the series with the current
            // reading at time 0.
            ValueSeries[0].Values.Clear();
            ValueSeries[0].Values.Add(new ObservablePoint(0, _currentValue));
        }
        else
        {
            // On stop, points stamped later than the final elapsed time are removed from the end
            // backwards, stopping at the first one that is not later. A closing point is then
            // added at that time. For example, points at 9.8 and 10.2 with an end time of 10.0
            // leave 9.8 and add 10.0.
            for (var i = ValueSeries[0].Values.Count - 1; i >= 0; i--)
            {
                var v = (ObservablePoint) ValueSeries[0].Values[i];
                if (v.X > _testViewModel.ElapsedTime.TotalSeconds)
                    ValueSeries[0].Values.RemoveAt(i);
                else
                    break;   
            }
            ValueSeries[0].Values.Add(new ObservablePoint(_testViewModel.ElapsedTime.TotalSeconds, _currentValue));
        }
    }

    /// <summary>
    /// Takes the sensor's reading; the hardware model reads the device on each tick.
    /// </summary>
    public void UpdateFromSensor()
    {
        var id = Sensor.GetId();
        CurrentValue = Sensor.Value;
    }

    public void ClearValueSeries()
    {
        // Clears only the run series; the live window keeps its length.
        this.ValueSeries[0].Values.Clear();
    }

    public bool IsAlertTriggered()
    {
        // The comparison is strict, so a reading equal to AlertValue does not trigger. With
        // AlertValueEnabled false, nothing triggers.
        return AlertValueEnabled && CurrentValue > AlertValue;
    }
    
    public List<KeyValuePair<double, double>> GetChartPoints()
    {
        var res = new List<KeyValuePair<double, double>>();
        return res;
    }

    public event PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string s)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(s));
    }
}
