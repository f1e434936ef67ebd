/*
 * Runs a benchmark executable as a child process and checks that its results stay the same. Start
 * unpacks an embedded zip for the selected Version into a temp folder, writes a configuration file
 * whose size comes from Memory, then starts the executable through ProcessRunner. Each
 * ApplicationState tick calls ProcessOutput. After a marker line it parses one number per output
 * line, keeps the first number as the reference and counts every later mismatch in Errors. Stop
 * ends the process if it is still running, and settings changes are announced through
 * PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using App.Charts;

public sealed partial class BenchmarkRunner : BenchmarkSettings, BenchmarkTest, INotifyPropertyChanged
{
  /// <summary>
  /// Root folder under the user's temp path; extracted files and the configuration file are placed
  /// below it.
  /// </summary>
  private readonly string workingRoot = System.IO.Path.Combine(System.IO.Path.GetTempPath(), StringTable.GetString(1344275428));
  private readonly CultureInfo culture = CultureInfo.CreateSpecificCulture(StringTable.GetString(1344275440));
  private RuntimeTarget version;
  private SystemInfoModel systemInfo;
  private bool useLogicalCores;
  private int memory;
  private ProcessRunner process;
  /// <summary>
  /// First result parsed since Start, or null before any; each later result is compared against it.
  /// </summary>
  private double? referenceResult;
  /// <summary>
  /// Set once the marker line has been seen; lines before it are never parsed as results.
  /// </summary>
  private bool resultsStarted;
  /// <summary>
  /// Number of results that differed from referenceResult; Start resets it to zero.
  /// </summary>
  private int errors;
  private PropertyChangedEventHandler propertyChanged;

  public RuntimeTarget Version
  {
    get
    {
      return this.version;
    }
    set
    {
      this.version = value;
      this.RaisePropertyChanged(StringTable.GetString(1344275363));
    }
  }

  public bool UseLogicalCores
  {
    get
    {
      return this.useLogicalCores;
    }
    set
    {
      this.useLogicalCores = value;
      this.RaisePropertyChanged(StringTable.GetString(1344275377));
    }
  }

  public int Memory
  {
    get
    {
      return this.memory;
    }
    set
    {
      this.memory = value;
      this.RaisePropertyChanged(StringTable.GetString(1344275377));
    }
  }

  /// <summary>
  /// Picks a subfolder for each Version below a fixed folder in the working root; an unrecognised
  /// Version uses the same folder as AMD64.
  /// </summary>
  private string GetBenchmarkDirectory()
  {
    string path = System.IO.Path.Combine(this.GetWorkingRoot(), StringTable.GetString(1344275335));
    switch (this.Version)
    {
      case RuntimeTarget.AMD64:
        return System.IO.Path.Combine(path, StringTable.GetString(1344274537));
      case RuntimeTarget.v2012:
        return System.IO.Path.Combine(path, StringTable.GetString(1344274533));
      case RuntimeTarget.v2019:
        return System.IO.Path.Combine(path, StringTable.GetString(1344274545));
      default:
        return System.IO.Path.Combine(path, StringTable.GetString(1344274537));
    }
  }

  public bool IsRunning
  {
    get
    {
      // Reads the field once so the null check and the call see the same instance; false before
      // Start.
      ProcessRunner process = this.process;
      return process != null && process.IsRunning();
    }
  }

  public bool IsCrashed
  {
    get
    {
      return true;
    }
  }

  public int Errors
  {
    get
    {
      return this.errors;
    }
    private set
    {
      this.errors = value;
    }
  }

  /// <summary>
  /// The tick subscription starts with construction, so ProcessOutput is polled from then on; it
  /// returns at once until a process is running.
  /// </summary>
  public BenchmarkRunner(ApplicationState state, SystemInfoModel systemInfo)
  {
    this.systemInfo = systemInfo;
    state.Subscribe(this.OnTick);
  }

  private string GetWorkingRoot()
  {
    return this.workingRoot;
  }

  private string GetExecutablePath()
  {
    return System.IO.Path.Combine(this.GetBenchmarkDirectory(), StringTable.GetString(1344275404));
  }

  private string GetConfigurationPath()
  {
    return System.IO.Path.Combine(this.GetBenchmarkDirectory(), StringTable.GetString(1344275422));
  }

  ~BenchmarkRunner()
  {
    this.Stop();
  }

  /// <summary>
  /// The steps run in order: files are extracted and the configuration written before the
  /// executable starts, and the error count, marker flag and reference are reset so a new run is
  /// never compared with the previous one.
  /// </summary>
  public void Start()
  {
    this.ExtractBenchmark();
    this.WriteConfiguration();
    this.Errors = 0;
    this.resultsStarted = false;
    // Uses physical cores by default and logical threads when UseLogicalCores is set.
    int threadCount = this.systemInfo.CpuSysInfo.CoreCount;
    if (this.useLogicalCores)
      threadCount = this.systemInfo.CpuSysInfo.ThreadCount;
    // Name and value pairs handed to the process runner; the first pair carries the chosen thread
    // count.
    StringDictionary stringDictionary = new StringDictionary();
    stringDictionary.Add(StringTable.GetString(1344274509), threadCount.ToString());
    stringDictionary.Add(StringTable.GetString(1344274515), StringTable.GetString(1344274489));
    stringDictionary.Add(StringTable.GetString(1344274484), StringTable.GetString(1344274439));
    stringDictionary.Add(StringTable.GetString(1344274451), StringTable.GetString(1344274663));
    stringDictionary.Add(StringTable.GetString(1344274674), StringTable.GetString(1344274628));
    this.process = new ProcessRunner(this.GetExecutablePath(), StringTable.GetString(1344274640), true, true, stringDictionary);
    // Cleared so the first result of this run becomes the new reference.
    this.referenceResult = new double?();
    this.process.Start();
  }

  /// <summary>
  /// Does nothing when no process was started or it has already exited.
  /// </summary>
  public void Stop()
  {
    ProcessRunner process = this.process;
    if (process == null)
      return;
    if (!process.IsRunning())
      return;
    this.process.Stop();
  }

  /// <summary>
  /// Reads every line available on this tick. After the marker, each line is split on spaces, empty
  /// tokens are dropped, and the last token is parsed with the fixed culture; if that fails, the
  /// second-to-last is tried. For tokens a, 1.5, x: x fails, so 1.5 is used. The first value
  /// becomes the reference, and each later value that is not exactly equal adds one to Errors.
  /// </summary>
  private void ProcessOutput()
  {
    if (!this.IsRunning)
      return;
    OutputBuffer output = this.process.GetOutput();
    string text;
    while ((text = output.ReadLine()) != null)
    {
      if (this.resultsStarted)
      {
        List<string> values = text.Split(' ').Where(BenchmarkRunner.LineFilterCache.LineFilter ?? (BenchmarkRunner.LineFilterCache.LineFilter = BenchmarkRunner.LineFilterCache.Instance.IsValueToken)).ToList();
        // A line with no tokens, or with no number in its last two tokens, returns from the method
        // and ends this pass.
        if (values.Count == 0)
          return;
        string token = values[values.Count - 1];
        double result;
        if (!double.TryParse(token, NumberStyles.Any, this.culture, out result))
        {
          if (values.Count < 2)
            return;
          token = values[values.Count - 2];
          if (!double.TryParse(token, NumberStyles.Any, this.culture, out result))
            return;
        }
        double? previous = this.referenceResult;
        if (!previous.HasValue)
        {
          this.referenceResult = result;
        }
        else if (previous.Value != result)
        {
          ++this.Errors;
        }
      }
      // The marker is checked after parsing, so the marker line itself is never treated as a
      // result.
      if (text.Contains(StringTable.GetString(1344274599)))
        this.resultsStarted = true;
    }
  }

  /// <summary>
  /// Solves 8n² + 20n + (4096 − bytes) = 0 for n, the largest n whose 8n² + 20n + 4096 bytes fit in
  /// Memory megabytes. For Memory = 1: bytes = 1048576, discriminant = 400 + 1044480 × 32 =
  /// 33423760, root ≈ 5781.3, and (−20 + 5781.3) / 16 ≈ 360.1, which floors to 360.
  /// </summary>
  private int ComputeProblemSize()
  {
    double bytes = this.Memory * 1048576.0;
    // Abs keeps Sqrt from getting a negative value when bytes is below about 4096, so the result
    // is never NaN.
    double discriminant = Math.Abs(400.0 - (4096.0 - bytes) * 32.0);
    double number1 = (-20.0 - Math.Sqrt(discriminant)) / 16.0;
    double number2 = (-20.0 + Math.Sqrt(discriminant)) / 16.0;
    if (number1 > 0.0)
      return (int) Math.Floor(number1);
    return (int) Math.Floor(number2);
  }

  /// <summary>
  /// Replaces any existing configuration file with fixed lines around the computed size, which is
  /// written on two consecutive lines.
  /// </summary>
  private void WriteConfiguration()
  {
    int memoryValue = this.ComputeProblemSize();
    if (System.IO.File.Exists(this.GetConfigurationPath()))
      System.IO.File.Delete(this.GetConfigurationPath());
    StreamWriter streamWriter = new StreamWriter(this.GetConfigurationPath());
    streamWriter.WriteLine(StringTable.GetString(1344274570));
    streamWriter.WriteLine(StringTable.GetString(1344274784));
    streamWriter.WriteLine(StringTable.GetString(1344274757));
    streamWriter.WriteLine(memoryValue.ToString());
    streamWriter.WriteLine(memoryValue.ToString());
    streamWriter.WriteLine(StringTable.GetString(1344274781));
    streamWriter.WriteLine(StringTable.GetString(1344274730));
    streamWriter.Close();
  }

  private void ExtractBenchmark()
  {
    // The target folder must exist before ExtractArchive creates files in it.
    System.IO.Directory.CreateDirectory(this.GetBenchmarkDirectory());
    switch (this.Version)
    {
      case RuntimeTarget.AMD64:
        this.ExtractArchive(ResourceAccessor.LinpackAmd64Archive, this.GetBenchmarkDirectory());
        break;
      case RuntimeTarget.v2012:
        this.ExtractArchive(ResourceAccessor.LinpackV2012Archive, this.GetBenchmarkDirectory());
        break;
      case RuntimeTarget.v2019:
        this.ExtractArchive(ResourceAccessor.LinpackV2019Archive, this.GetBenchmarkDirectory());
        break;
      default:
        this.ExtractArchive(ResourceAccessor.LinpackV2019Archive, this.GetBenchmarkDirectory());
        break;
    }
  }

  /// <summary>
  /// Reads the archive from memory and writes each entry under targetDirectory by its full name;
  /// File.Create overwrites files left by an earlier run.
  /// </summary>
  private void ExtractArchive(byte[] archive, string targetDirectory)
  {
    using (ZipArchive zipArchive = new ZipArchive(new MemoryStream(archive)))
    foreach (ZipArchiveEntry zipArchiveEntry in zipArchive.Entries)
    {
      using (Stream stream = zipArchiveEntry.Open())
      using (FileStream fileStream = File.Create(Path.Combine(targetDirectory, zipArchiveEntry.FullName)))
        stream.CopyTo(fileStream);
    }
  }

  /// <summary>
  /// Tick handler registered with ApplicationState; all output handling happens here.
  /// </summary>
  private void OnTick(object sender, EmptyEventArgs e)
  {
    this.ProcessOutput();
  }

  public event PropertyChangedEventHandler PropertyChanged
  {
    // Adds the handler without a lock: it combines the handler with the current list and retries
    // if another thread changed the field before the exchange.
    add
    {
      PropertyChangedEventHandler eventHandler1 = this.propertyChanged;
      PropertyChangedEventHandler eventHandler2;
      do
      {
        eventHandler2 = eventHandler1;
        PropertyChangedEventHandler eventHandler3 = (PropertyChangedEventHandler)Delegate.Combine(eventHandler2, value);
        eventHandler1 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, eventHandler3, eventHandler2);
      }
      while (eventHandler1 != eventHandler2);
    }
    remove
    {
      PropertyChangedEventHandler eventHandler1 = this.propertyChanged;
      PropertyChangedEventHandler eventHandler2;
      do
      {
        eventHandler2 = eventHandler1;
        PropertyChangedEventHandler eventHandler3 = (PropertyChangedEventHandler)Delegate.Remove(eventHandler2, value);
        eventHandler1 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, eventHandler3, eventHandler2);
      }
      while (eventHandler1 != eventHandler2);
    }
  }

  protected void RaisePropertyChanged(string propertyName)
  {
    // Copies the delegate first so an unsubscribe between the check and the call cannot lead to
    // invoking null.
    PropertyChangedEventHandler changedEventHandler = this.propertyChanged;
    if (changedEventHandler == null)
      return;
    changedEventHandler(this, new PropertyChangedEventArgs(propertyName));
  }

  [Serializable]
  private sealed partial class LineFilterCache
  {
    /// <summary>
    /// Filter delegate created on first use and reused for every later split.
    /// </summary>
    public static Func<string, bool> LineFilter;
    public static readonly BenchmarkRunner.LineFilterCache Instance = new BenchmarkRunner.LineFilterCache();

    /// <summary>
    /// Splitting on single spaces leaves empty tokens between repeated spaces; only the others are
    /// kept.
    /// </summary>
    internal bool IsValueToken(string token) => !string.IsNullOrWhiteSpace(token);
  }
}
