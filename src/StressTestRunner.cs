/*
 * Runs a CPU stress test as a set of StressWorker objects, each handling up to 64 threads, and
 * reports on them as a whole. Start extracts the embedded worker archive into a folder under the
 * temp path, then builds, configures and starts the workers; Stop passes the stop on to each one.
 * IsRunning and Errors are computed from the current worker list, and the three settings raise
 * PropertyChanged when assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using App.Charts;

public sealed class StressTestRunner : CpuTestBase, BenchmarkTest, INotifyPropertyChanged {
    private readonly List<StressWorker> workers;
    private TestMode testMode;
    private int threadCount;
    private AvxSupport instructionSet;

    public StressTestRunner () { this.workers = new List<StressWorker> (); this.instructionSet = AvxSupport.NoAvx; }

    public TestMode TestMode {
      get => this.testMode;
      set {
        this.testMode = value;
        this.OnPropertyChanged (StringTable.baa (1344274722U));
      }
    }

    public int ThreadCount {
      get => this.threadCount;
      set {
        this.threadCount = value;
        this.OnPropertyChanged (StringTable.baa (1344274739U));
      }
    }

    /// <summary>
    /// An empty list counts as not running. Otherwise every worker process must be alive, so one
    /// dead worker makes this false.
    /// </summary>
    public bool IsRunning {
      get {
        if (this.workers.Count == 0)
          return false;
        var allAlive = true;
        foreach (var worker in this.workers)
          allAlive = allAlive && worker.IsProcessAlive ();
        return allAlive;
      }
    }

    public bool IsCrashed => true;

    /// <summary>
    /// A per-thread amount times ThreadCount: 16 threads in LargeData give 16 * 128 = 2048. Power
    /// and any other mode use 224 per thread.
    /// </summary>
    public int Memory {
      get {
        switch (this.TestMode) {
          case TestMode.SmallData:
            return this.ThreadCount * 8;
          case TestMode.LargeData:
            return this.ThreadCount * 128;
          case TestMode.Power:
          default:
                            //ThreadCount = number of threads
            return this.ThreadCount * 224;
        }
      }
    }

    public int Errors {
      get {
        var errors = 0;
        foreach (var worker in this.workers)
          errors += worker.Errors;
        return errors;
      }
    }

    public AvxSupport InstructionSet {
      get => this.instructionSet;
      set {
        this.instructionSet = value;
        this.OnPropertyChanged (StringTable.baa (1344274693U));
      }
    }

    public void Start () {
      // Clearing first means IsRunning and Errors cover only this run's workers.
      this.workers.Clear ();
      var outFilePath = this.PrepareWorkerFiles ();
      var remainingThreads = this.ThreadCount;
      while (remainingThreads > 0) {
        // Threads are split into workers of at most 64 each. For example, 150 threads give workers
        // 0, 1 and 2 with 64, 64 and 22 threads. A ThreadCount of zero or less creates no worker.
        var threads = remainingThreads > 64 ? 64 : remainingThreads;
        var worker = new StressWorker (this.workers.Count , outFilePath );
        worker.ApplyProfile (TestMode);
        worker.ThreadCount = (ushort) threads;
        worker.InstructionSet = this.instructionSet;
        this.workers.Add (worker);
        remainingThreads -= threads;
      }
      // All workers are created and configured before any of them is started.
      foreach (var worker in this.workers)
        worker.Start ();
    }

    public void Stop () {
      foreach (var worker in this.workers)
        worker.Stop ();
    }

    private string PrepareWorkerFiles () {
      var path = Path.Combine(Path.GetTempPath(),
                                        StringTable.baa(1344275428U));
      if (!Directory.Exists (path))
        Directory.CreateDirectory (path);
      var sourcePath = Path.Combine(path, StringTable.baa(1344274920U));
      var workerFilePath = Path.Combine(sourcePath, StringTable.baa(1344274918U));
      // If deleting the previously extracted folder throws, processes with the three names below
      // are killed and awaited. The delete is then retried with any failure ignored, after which
      // the folder is recreated and filled from the archive.
      try {
        if (Directory.Exists (sourcePath))
          Directory.Delete (sourcePath, true);
      } catch {
        foreach (var process in Process.GetProcessesByName (StringTable.baa (1344274890U))
                                   .Concat (Process.GetProcessesByName (StringTable.baa (1344274904U)))
                                   .Concat (Process.GetProcessesByName (StringTable.baa (1344274856U))).ToList ()) {
          try {
            process.Kill ();
            process.WaitForExit ();
          } catch {
          }
        }
        try {
          if (Directory.Exists (sourcePath))
            Directory.Delete (sourcePath, true);
        } catch {
        }
      }
      Directory.CreateDirectory (sourcePath);
      StressTestRunner.ExtractArchive (ResourceAccessor.CpuTestArchive, sourcePath);
      // The returned path names a file inside the freshly extracted folder, and Start hands it to
      // every worker.
      return workerFilePath;
    }

    private static void ExtractArchive (byte[] archive, string directory) {
      using (var archiveStream = new MemoryStream (archive)) {
        using (var zipArchive = new ZipArchive (archiveStream, ZipArchiveMode.Read)) {
          foreach (var entry in zipArchive.Entries) {
            if (!Directory.Exists (directory))
              Directory.CreateDirectory (directory);
            using (var source = entry.Open ())
            using (var destination = File.Create (Path.Combine (directory, entry.FullName)))
              source.CopyTo (destination);
          }
        }
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged (string propertyName) { this.PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName)); }
}
