/*
 * Configures and launches an external GPU stress program. Its settings are kept as notifying
 * properties and copied into a SharedMemoryConfig at Start. Start then unpacks the program from an
 * embedded zip archive into a temp subfolder and launches it through a ProcessRunner. While that
 * process runs, SetSensorValues pushes a list of sensor readings into the same shared memory
 * object. Until Start has created a process, IsRunning and IsCrashed both report false and Stop
 * does nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;

public sealed class GpuStressTest : DisplayInfo, BenchmarkTest, INotifyPropertyChanged
{
    private ProcessRunner _process;
    private bool _isFullScreen;
    private bool _isErrorDetection;
    private int _resX;
    private int _resY;
    private int _graphicCardId;
    private bool _isMemoryUsageForced;
    private int _memoryToUse;
    private bool _isFpsLimited;
    private int _fpsLimit;
    private int _shaderComplexity;
    /// <summary>
    /// Created once per instance and reused by every Start and every sensor update.
    /// </summary>
    private readonly SharedMemoryConfig _sharedMemory;

    public event PropertyChangedEventHandler PropertyChanged;

    public GpuStressTest()
    {
        _sharedMemory = new SharedMemoryConfig();
    }

    ~GpuStressTest()
    {
    }

    /// <summary>
    /// The paths nest: the temp subfolder, then the extract folder inside it, then the executable
    /// inside that.
    /// </summary>
    private string GetTempFolder()
    {
        return Path.Combine(Path.GetTempPath(), StringTable.baa(1344275428));
    }

    private string GetExtractFolder()
    {
        return Path.Combine(GetTempFolder(), StringTable.baa(1344278020));
    }

    private string GetExecutablePath()
    {
        return Path.Combine(GetExtractFolder(), StringTable.baa(1344278033));
    }

    public bool IsFullScreen
    {
        get { return _isFullScreen; }
        set
        {
            _isFullScreen = value;
            // Every setter raises PropertyChanged, even when the new value equals the old one.
            RaisePropertyChanged(StringTable.baa(1344278247));
        }
    }

    public bool IsErrorDetection
    {
        get { return _isErrorDetection; }
        set
        {
            _isErrorDetection = value;
            RaisePropertyChanged(StringTable.baa(1344278216));
        }
    }

    public int ResX
    {
        get { return _resX; }
        set
        {
            _resX = value;
            RaisePropertyChanged(StringTable.baa(1344278225));
        }
    }

    public int ResY
    {
        get { return _resY; }
        set
        {
            _resY = value;
            RaisePropertyChanged(StringTable.baa(1344278186));
        }
    }

    public int GraphicCardId
    {
        get { return _graphicCardId; }
        set
        {
            _graphicCardId = value;
            RaisePropertyChanged(StringTable.baa(1344278183));
        }
    }

    public bool IsMemoryUsageForced
    {
        get { return _isMemoryUsageForced; }
        set
        {
            _isMemoryUsageForced = value;
            RaisePropertyChanged(StringTable.baa(1344278147));
        }
    }

    public int MemoryToUse
    {
        get { return _memoryToUse; }
        set
        {
            _memoryToUse = value;
            RaisePropertyChanged(StringTable.baa(1344278381));
        }
    }

    public bool IsFpsLimited
    {
        get { return _isFpsLimited; }
        set
        {
            _isFpsLimited = value;
            RaisePropertyChanged(StringTable.baa(1344278399));
        }
    }

    public int FpsLimit
    {
        get { return _fpsLimit; }
        set
        {
            _fpsLimit = value;
            RaisePropertyChanged(StringTable.baa(1344278336));
        }
    }

    public int ShaderComplexity
    {
        get { return _shaderComplexity; }
        set
        {
            _shaderComplexity = value;
            RaisePropertyChanged(StringTable.baa(1344278353));
        }
    }

    public int Errors { get; private set; }

    public bool IsRunning
    {
        // Before the first Start, _process is null and the null-conditional chain yields false.
        get { return _process?.IsRunning() ?? false; }
    }

    public bool IsCrashed
    {
        // Only an exit code of exactly 122 counts as a crash. With no process, the lifted
        // comparison is null == 122, which is false.
        get { return _process?.GetExitCode() == 122; }
    }

    public void Start()
    {
        // The int settings are cast to ushort without a range check, so in the default unchecked
        // context they wrap. For example, 70000 becomes 4464.
        _sharedMemory.SetResolutionX((ushort)ResX);
        _sharedMemory.SetResolutionY((ushort)ResY);
        // Booleans are written as 1 or 0.
        _sharedMemory.SetErrorDetection((ushort)(IsErrorDetection ? 1 : 0));
        _sharedMemory.SetFullScreen((ushort)(IsFullScreen ? 1 : 0));
        _sharedMemory.SetShaderComplexity((ushort)ShaderComplexity);
        _sharedMemory.SetGraphicCardId((ushort)GraphicCardId);
        _sharedMemory.FpsLimit = (ushort)FpsLimit;
        // The settings are already written before the program is extracted and launched, so they
        // are in place when it starts.
        ExtractResources();
        // Each Start creates a new ProcessRunner and replaces the reference to the previous one.
        // The previous runner is not stopped here.
        _process = new ProcessRunner(GetExecutablePath(), string.Empty, false, false);
        _process.Start();
    }

    public void Stop()
    {
        // Does nothing if Start was never called.
        _process?.Stop();
    }

    public void SetSensorValues(List<SensorReading> readings)
    {
        // All readings are ignored while no process is running.
        if (!IsRunning)
            return;

        for (int index = 0; index < readings.Count; index++)
        {
            SensorReading reading = readings[index];
            // The name, component and value of a reading all go to the same slot index. The count
            // is written only after every slot is filled.
            _sharedMemory.WriteSensor(index, reading.Name);
            _sharedMemory.WriteSensor(index, reading.GetComponent());
            _sharedMemory.WriteSensor(index, reading.Value);
        }

        _sharedMemory.SetSensorCount((ushort)readings.Count);
    }

    private void ExtractResources()
    {
        // CreateDirectory also creates the parent temp subfolder, and it does nothing if the
        // folder already exists.
        Directory.CreateDirectory(GetExtractFolder());
        ExtractZip(ResourceAccessor.GpuTestArchive, GetExtractFolder());
    }

    private void ExtractZip(byte[] data, string targetFolder)
    {
        // Each entry is written by its FullName directly under the target folder. File.Create
        // overwrites existing files, so every Start replaces the previously extracted copy.
        using (var memoryStream = new MemoryStream(data))
        using (var archive = new ZipArchive(memoryStream))
        foreach (ZipArchiveEntry entry in archive.Entries)
        {
            using (Stream entryStream = entry.Open())
            using (FileStream file = File.Create(Path.Combine(targetFolder, entry.FullName)))
            {
                entryStream.CopyTo(file);
            }
        }
    }

    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
