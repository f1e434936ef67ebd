/*
 * Runs the GPU stress test and a CPU stress test side by side as one combined test. Display
 * settings are forwarded to the GPU part, and the instruction set to the CPU part. Start and Stop
 * act on the GPU part first, then the CPU part, and then set IsRunning, which notifies listeners.
 * The handler subscribed on ApplicationState works as a watchdog: once either part stops running,
 * it stops both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

public sealed class StressTestRunner2 : IThemeProvider, BenchmarkTest, INotifyPropertyChanged
{
    private readonly ApplicationState _appState;
    private readonly SystemInfoModel _systemInfo;
    private readonly DisplayInfo _gpuTest;
    private readonly CpuTestBase _cpuTest;
    private bool _isRunning;

    public event PropertyChangedEventHandler PropertyChanged;

    public StressTestRunner2(ApplicationState appState, SystemInfoModel systemInfo)
    {
        _appState = appState;
        _systemInfo = systemInfo;
        _gpuTest = new GpuStressTest();
        // The CPU part uses the default TestMode and as many threads as the CPU information
        // reports.
        _cpuTest = new StressTestRunner
        {
            TestMode = default(TestMode),
            ThreadCount = _systemInfo.CpuSysInfo.ThreadCount
        };
        // OnTestEvent runs each time the application state raises this event. It is the only place
        // that ends the combined run automatically.
        _appState.Subscribe(OnTestEvent);
    }

    public bool IsRunning
    {
        get { return _isRunning; }
        set
        {
            _isRunning = value;
            RaisePropertyChanged(StringTable.baa(1344274828));
        }
    }

    public bool IsCrashed
    {
        get { return _gpuTest.IsCrashed; }
    }

    public int Errors
    {
        // The sum of the error counts of both parts.
        get { return _gpuTest.Errors + _cpuTest.Errors; }
    }

    public bool IsFullScreen
    {
        get { return _gpuTest.IsFullScreen; }
        set { _gpuTest.IsFullScreen = value; }
    }

    public int ResX
    {
        get { return _gpuTest.ResX; }
        set { _gpuTest.ResX = value; }
    }

    public int ResY
    {
        get { return _gpuTest.ResY; }
        set { _gpuTest.ResY = value; }
    }

    public int GraphicCardId
    {
        get { return _gpuTest.GraphicCardId; }
        set { _gpuTest.GraphicCardId = value; }
    }

    public App.Charts.AvxSupport CpuOcctInstructionSet
    {
        get { return _cpuTest.InstructionSet; }
        set { _cpuTest.InstructionSet = value; }
    }

    public void Start()
    {
        _gpuTest.Start();
        _cpuTest.Start();
        IsRunning = true;
    }

    public void Stop()
    {
        _gpuTest.Stop();
        _cpuTest.Stop();
        IsRunning = false;
    }

    public void UpdateSensors(List<SensorReading> readings)
    {
        if (!IsRunning)
            return;

        // Sensor readings go only to the GPU part, which in turn ignores them when its own process
        // is not running.
        _gpuTest.SetSensorValues(readings);
    }

    private void OnTestEvent(object sender, EmptyEventArgs e)
    {
        if (!IsRunning)
            return;

        // Returns early only while both parts are still running. If either one has stopped or
        // crashed, both are stopped and IsRunning becomes false.
        if (_cpuTest.IsRunning && _gpuTest.IsRunning)
            return;

        _gpuTest.Stop();
        _cpuTest.Stop();
        IsRunning = false;
    }

    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
