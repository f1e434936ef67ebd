/*
 * Holds the settings of a display benchmark in plain fields behind properties. Start, Stop and
 * SetDisplayDevices have empty bodies. The setters store values without raising PropertyChanged,
 * so a binding sees a change only when it re-reads.
 */
using System.Collections.Generic;
using System.ComponentModel;

public sealed class FileStore : DisplayInfo, BenchmarkTest, INotifyPropertyChanged
{
    private bool mIsFullScreen;
    private bool mIsErrorDetection;
    private int mResX;
    private int mResY;
    private int mGraphicCardId;
    private bool mIsMemoryUsageForced;
    private int mMemoryToUse;
    private bool mIsFpsLimited;
    private int mFpsLimit;
    private int mShaderComplexity;
    private int mErrors;
    /// <summary>
    /// These read-only fields are set in no constructor, so IsRunning and IsCrashed both report
    /// false.
    /// </summary>
    private readonly bool mIsRunning;
    private readonly bool mIsCrashed;

    public FileStore()
    {
    }

    public bool IsFullScreen
    {
        get => mIsFullScreen;
        set => mIsFullScreen = value;
    }

    public bool IsErrorDetection
    {
        get => mIsErrorDetection;
        set => mIsErrorDetection = value;
    }

    /// <summary>
    /// No range check is done, so any int, including zero or a negative one, is stored as given.
    /// </summary>
    public int ResX
    {
        get => mResX;
        set => mResX = value;
    }

    public int ResY
    {
        get => mResY;
        set => mResY = value;
    }

    public int GraphicCardId
    {
        get => mGraphicCardId;
        set => mGraphicCardId = value;
    }

    public bool IsMemoryUsageForced
    {
        get => mIsMemoryUsageForced;
        set => mIsMemoryUsageForced = value;
    }

    public int MemoryToUse
    {
        get => mMemoryToUse;
        set => mMemoryToUse = value;
    }

    public bool IsFpsLimited
    {
        get => mIsFpsLimited;
        set => mIsFpsLimited = value;
    }

    public int FpsLimit
    {
        get => mFpsLimit;
        set => mFpsLimit = value;
    }

    public int ShaderComplexity
    {
        get => mShaderComplexity;
        set => mShaderComplexity = value;
    }

    /// <summary>
    /// Plain storage, unlike the runner-driven count in DisplayFormatter.
    /// </summary>
    public int Errors
    {
        get => mErrors;
        set => mErrors = value;
    }

    public void Start()
    {
    }

    public void Stop()
    {
    }

    public void SetDisplayDevices(List<SensorReading> graphicCards)
    {
    }

    /// <summary>
    /// Forwards to SetDisplayDevices, whose body is empty, so the readings are neither stored nor
    /// read.
    /// </summary>
    public void SetSensorValues(List<SensorReading> readings) => SetDisplayDevices(readings);

    public bool IsRunning => mIsRunning;

    public bool IsCrashed => mIsCrashed;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
