/*
 * Controls one stress-test process and the shared block through which that process is configured
 * and reports its errors. Callers set the profile, thread count and instruction set in the block.
 * Start then writes the remaining settings and launches the executable with the block's name as
 * its only argument. Errors adds up the per-entry counters the block exposes.
 */
using App.Charts;

public sealed class StressWorker
{
    public string ExecutablePath;
    private ProcessRunner _process;
    private readonly int _order;
    private TestMode _type;
    private readonly SharedSensorBlock _sharedBlock;
    private bool _isRunning;

    public StressWorker(int order, string executablePath)
    {
        _order = order;
        // Block names follow the order number, so order 3 gives "Thread-3".
        _sharedBlock = new SharedSensorBlock("Thread-" + order.ToString());
        ExecutablePath = executablePath;
        SetRunning(false);
    }

    public SharedSensorBlock GetHandle()
    {
        return _sharedBlock;
    }

    private bool IsRunning()
    {
        return _isRunning;
    }

    private void SetRunning(bool running)
    {
        _isRunning = running;
    }

    public TestMode GetProfile()
    {
        return _type;
    }

    public void ApplyProfile(TestMode type)
    {
        _type = type;
        // Each profile writes an interval, a threshold and a capacity into the block; any mode not
        // listed gets the same values as Power.
        switch (_type)
        {
            case TestMode.SmallData:
                GetHandle().WriteInterval(4);
                GetHandle().WriteThreshold(8);
                GetHandle().WriteCapacity(64);
                return;

            case TestMode.LargeData:
                GetHandle().WriteInterval(0x800);
                GetHandle().WriteThreshold(0x2000);
                GetHandle().WriteCapacity(128);
                return;

            case TestMode.Power:
                GetHandle().WriteInterval(0x1000);
                GetHandle().WriteThreshold(0x4000);
                GetHandle().WriteCapacity(224);
                return;
            default:
                // fallback 
                GetHandle().WriteInterval(0x1000);
                GetHandle().WriteThreshold(0x4000);
                GetHandle().WriteCapacity(224);
                return;
        }
    }

    /// <summary>
    /// The count is stored in the block rather than in this object, so reading it returns whatever
    /// the block currently holds.
    /// </summary>
    public ushort ThreadCount
    {
        get
        {
            return GetHandle().ReadLength();
        }
        set
        {
            GetHandle().WriteLength(value);
        }
    }

    public bool IsProcessAlive()
    {
        // Valid only after Start has created the process runner.
        return _process.IsRunning();
    }

    public int Errors
    {
        get
        {
            // Reports 0 until Start has marked the worker as running.
            if (!IsRunning())
            {
                return 0;
            }

            ushort[] errors = GetHandle().Errors;
            // The counters are summed in an int, so the total can exceed a single ushort: 65535 +
            // 1 gives 65536.
            int total = 0;
            foreach (ushort error in errors)
            {
                total += error;
            }

            return total;
        }
    }

    public AvxSupport InstructionSet
    {
        get
        {
            return GetHandle().InstructionSet;
        }
        set
        {
            GetHandle().InstructionSet = value;
        }
    }

    public int GetAffinityMask()
    {
        // The mask is the base read from the block plus four per order step, so base 0 with order
        // 3 gives 12.
        return GetHandle().ReadAffinityBase() + _order * 4;
    }

    public bool Start()
    {
        GetHandle().WriteDataOffset(2);
        GetHandle().InstructionSet = InstructionSet;
        GetHandle().WriteMode(GetProfile());
        // A process that is still running is reused, so calling Start again does not launch a
        // second copy.
        if (_process == null || !_process.IsRunning())
        {
            // The block name is the process's only argument.
            _process = new ProcessRunner(ExecutablePath, GetHandle().Name, true, false);
            _process.Start();
        }

        SetRunning(true);
        return true;
    }

    public bool Stop()
    {
        if (_process != null && _process.IsRunning())
        {
            // Stop returns true whether or not a process was running.
            _process.Stop();
        }

        return true;
    }
}
