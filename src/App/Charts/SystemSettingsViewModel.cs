/*
 * Binds a benchmark test's version, logical-core and memory options to a settings view. Each
 * setter writes the BenchmarkSettings object, persists the value in SettingsStore2 and raises
 * PropertyChanged. The constructor loads the three stored values through those setters and falls
 * back to store defaults on any exception. SelectedVersion turns its text into a RuntimeTarget
 * through ToRuntimeTarget. Label and tooltip texts read the localizer on each get and refresh
 * through an empty-name change whenever the localizer changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace App.Charts {
#pragma warning disable CS1591
  public sealed class SystemSettingsViewModel : ICpuLinpackViewModel, ITestViewModel, INotifyPropertyChanged {
    /// <summary>
    /// UseLogicalCores reads straight from this object; version and memory keep their text in
    /// fields because this object holds only converted values.
    /// </summary>
    private readonly BenchmarkSettings test;
    private readonly SystemInfoModel systemInfo;
    private readonly SettingsStore2 settingsStore;
    private ILocalizer localizer;
    private readonly List<string> versionList;
    private string memoryMb;
    private string selectedVersion;

    [MethodTrace]
    public SystemSettingsViewModel(BenchmarkSettings test, SettingsStore2 settingsStore, SystemInfoModel systemInfo, ILocalizer localizer) {
      this.test = test;
      this.settingsStore = settingsStore;
      this.systemInfo = systemInfo;
      this.localizer = localizer;
      // Holds the same three table strings ToRuntimeTarget compares against, so each entry maps to
      // a distinct target.
      versionList = new List<string> { StringTable.baa(1344302507), StringTable.baa(1344299370), StringTable.baa(1344299367) };
      // If any stored value is missing or of the wrong type, all three options are reloaded from
      // the declared defaults.
      try {
        // Values pass through the setters so the test object and store receive them too. A
        // setter's own exception, such as int.Parse in MemoryMb, also lands in the catch.
        SelectedVersion = (string)this.settingsStore[StringTable.baa(1344277689)];
        UseLogicalCores =
          (bool)this.settingsStore[StringTable.baa(1344277633)];
        MemoryMb = (string)this.settingsStore[StringTable.baa(1344277857)];
      } catch {
        SelectedVersion = (string)this.settingsStore.GetDefaultValue(StringTable.baa(1344277689));
        UseLogicalCores =
          (bool)this.settingsStore.GetDefaultValue(StringTable.baa(1344277633));
        MemoryMb = (string)this.settingsStore.GetDefaultValue(StringTable.baa(1344277857));
      }

      this.localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    public BenchmarkTest Test => test;

    public List<string> VersionList => versionList;

    public string VersionLabel => localizer[StringTable.baa(1344302500)];

    public string UseLogicalCoresLabel => localizer[StringTable.baa(1344302491)];

    public string MemoryMbLabel => localizer[StringTable.baa(1344301686)];

    public string VersionToolTip => localizer[StringTable.baa(1344301615)];

    public string UseLogicalCoresToolTip => localizer[StringTable.baa(1344301582)];

    public string MemoryToolTip => localizer[StringTable.baa(1344301799)];

    public string SelectedVersion {
      get => selectedVersion;
      set {
        selectedVersion = value;
        settingsStore[StringTable.baa(1344277689)] = value;
        // Text outside VersionList is still stored as given, but it maps to AMD64.
        test.Version = ToRuntimeTarget(value);
        RaisePropertyChanged(StringTable.baa(1344301784));
      }
    }

    public bool UseLogicalCores {
      get => test.UseLogicalCores;
      set {
        test.UseLogicalCores = value;
        settingsStore[StringTable.baa(1344277633)] = value;
        RaisePropertyChanged(StringTable.baa(1344275377));
      }
    }

    public string MemoryMb {
      get => memoryMb;
      set {
        // Non-numeric or empty text throws here before anything is set, so field, test and store
        // stay in step.
        test.Memory = int.Parse(value);
        memoryMb = value;
        settingsStore[StringTable.baa(1344277857)] = memoryMb;
        RaisePropertyChanged(StringTable.baa(1344301742));
      }
    }

    /// <summary>
    /// Compares with ordinal string equality; any unknown text, including null, falls back to
    /// AMD64.
    /// </summary>
    private RuntimeTarget ToRuntimeTarget(string version) {
      if (version == StringTable.baa(1344302507))
        return RuntimeTarget.AMD64;
      if (version == StringTable.baa(1344299370))
        return RuntimeTarget.v2012;
      if (version == StringTable.baa(1344299367))
        return RuntimeTarget.v2019;
      return RuntimeTarget.AMD64;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    /// <summary>
    /// An empty property name refreshes every binding, so all labels and tooltips re-read the
    /// localizer after a language change.
    /// </summary>
    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e) {
      RaisePropertyChanged(string.Empty);
    }
  }
#pragma warning restore CS1591
}
