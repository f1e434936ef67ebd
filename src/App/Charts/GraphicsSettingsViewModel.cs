/*
 * Binds a display test's options to a settings view. Most setters write the value to the
 * DisplayInfo object, persist it in SettingsStore2 and then raise PropertyChanged. The constructor
 * builds the shader and adapter lists first, then loads each stored option through those same
 * setters, falling back to store defaults on any exception. Picking an adapter fills
 * ResolutionList from that adapter. Label and tooltip texts read the localizer on every get, and a
 * localizer change triggers an empty-name refresh of all bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace App.Charts {
#pragma warning disable CS1591
  public sealed class GraphicsSettingsViewModel : IGpu3DViewModel, ITestViewModel, INotifyPropertyChanged {
    /// <summary>
    /// Most option getters read straight from this object, so it holds the current values; only the
    /// selected resolution text and the three lists live in fields here.
    /// </summary>
    private readonly DisplayInfo test;
    private readonly SystemInfoModel systemInfo;
    private readonly ILocalizer localizer;

    /// <summary>
    /// Keeps the chosen text as given, because the test object holds only the parsed width and
    /// height.
    /// </summary>
    private string selectedResolution;
    private List<string> resolutionList;
    private readonly SettingsStore2 settingsStore;

    private List<string> shaderComplexityList;
    private List<string> graphicCardList;

    [MethodTrace]
    public GraphicsSettingsViewModel(DisplayInfo test, SystemInfoModel systemInfo, SettingsStore2 settingsStore, ILocalizer localizer) {
      this.test = test;
      this.systemInfo = systemInfo;
      this.settingsStore = settingsStore;
      this.localizer = localizer;
      // Any entry that gets selected must parse as an integer, because the
      // SelectedShaderComplexity setter runs int.Parse on it.
      ShaderComplexityList = new List<string> { StringTable.baa(1344274757), StringTable.baa(1344301188), StringTable.baa(1344301212), StringTable.baa(1344274730), StringTable.baa(1344301204), StringTable.baa(1344301420), StringTable.baa(1344301412), StringTable.baa(1344301436) };

      GraphicCardList = new List<string>();
      // List positions follow the adapter order from GetDevices, and the SelectedGraphicCardId
      // setter indexes that same order.
      foreach (AdapterBase adapter in this.systemInfo.DxAdapterSysInfo.GetDevices()) {
        GraphicCardList.Add(adapter.GpuName);
      }

      // If any stored value is missing or of the wrong type, every option is reloaded from the
      // declared defaults, including those already read.
      try {
        // The values pass through the setters so they also reach the test object and are written
        // back to the store. An exception thrown by a setter itself, such as a bad resolution text
        // or an out-of-range card id, also lands in the catch.
        IsFullScreen = (bool)this.settingsStore[StringTable.baa(1344277769)];
        IsErrorDetection = (bool)this.settingsStore[StringTable.baa(1344277791)];
        SelectedResolution = (string)this.settingsStore[StringTable.baa(1344277795)];
        SelectedShaderComplexity = (string)this.settingsStore[StringTable.baa(1344278009)];
        // This setter fills ResolutionList from the chosen adapter, and here it runs after
        // SelectedResolution has already been set.
        SelectedGraphicCardId = (int)this.settingsStore[StringTable.baa(1344277848)];
        FpsLimit = (string)this.settingsStore[StringTable.baa(1344277957)];
      } catch {
        IsFullScreen = (bool)this.settingsStore.GetDefaultValue(StringTable.baa(1344277769));
        IsErrorDetection = (bool)this.settingsStore.GetDefaultValue(StringTable.baa(1344277791));
        SelectedResolution = (string)this.settingsStore.GetDefaultValue(StringTable.baa(1344277795));
        SelectedShaderComplexity = (string)this.settingsStore.GetDefaultValue(StringTable.baa(1344278009));
        SelectedGraphicCardId = (int)this.settingsStore.GetDefaultValue(StringTable.baa(1344277848));
        FpsLimit = (string)this.settingsStore.GetDefaultValue(StringTable.baa(1344277957));
      }

      // The label and tooltip properties re-read the localizer only when bindings are told to
      // refresh, which this handler triggers.
      this.localizer.PropertyChanged += OnLocalizerPropertyChanged;
    }

    public BenchmarkTest Test => test;

    /// <summary>
    /// Getter-only texts looked up on each read; they update in the view only through the
    /// empty-name change from OnLocalizerPropertyChanged.
    /// </summary>
    public string ErrorDetectionLabel => localizer[StringTable.baa(1344301428)];

    public string ShaderComplexityLabel => localizer[StringTable.baa(1344301357)];

    public string GraphicCardLabel => localizer[StringTable.baa(1344301316)];

    public string ResolutionLabel => localizer[StringTable.baa(1344301560)];

    public string FpsLimitLabel => localizer[StringTable.baa(1344301533)];

    public string ErrorDetectionToolTip => localizer[StringTable.baa(1344301500)];

    public string ShaderComplexityToolTip => localizer[StringTable.baa(1344301456)];

    public string FullscreenToolTip => localizer[StringTable.baa(1344304758)];

    /// <summary>
    /// Like most options here, the setter updates the test object first, then the store, and then
    /// notifies under a name taken from the string table.
    /// </summary>
    public bool IsFullScreen {
      get => test.IsFullScreen;
      set {
        test.IsFullScreen = value;
        settingsStore[StringTable.baa(1344277769)] = value;
        RaisePropertyChanged(StringTable.baa(1344278247));
      }
    }

    public bool IsErrorDetection {
      get => test.IsErrorDetection;
      set {
        test.IsErrorDetection = value;
        settingsStore[StringTable.baa(1344277791)] = value;
        RaisePropertyChanged(StringTable.baa(1344278216));
      }
    }

    public List<string> ResolutionList {
      get => resolutionList;
      private set {
        resolutionList = value;
        RaisePropertyChanged(StringTable.baa(1344304686));
      }
    }

    public string SelectedResolution {
      get => selectedResolution;
      set {
        selectedResolution = value;
        settingsStore[StringTable.baa(1344277795)] = value;
        // Expects width and height joined by an 'x': for example, 1920x1080 splits into 1920 and
        // 1080. Text without an 'x' or with non-numeric parts throws here, by which point the
        // field and store already hold it.
        var parts = value.Split('x');
        // ResX and ResY each raise their own change notification before the one for
        // SelectedResolution.
        ResX = int.Parse(parts[0]);
        ResY = int.Parse(parts[1]);
        RaisePropertyChanged(StringTable.baa(1344304693));
      }
    }

    public int ResX {
      get => test.ResX;
      set {
        test.ResX = value;
        RaisePropertyChanged(StringTable.baa(1344278225));
      }
    }

    public int ResY {
      get => test.ResY;
      set {
        test.ResY = value;
        RaisePropertyChanged(StringTable.baa(1344278186));
      }
    }

    public List<string> ShaderComplexityList {
      get => shaderComplexityList;
      private set => shaderComplexityList = value;
    }

    public string SelectedShaderComplexity {
      // Round-trips through the integer on the test object, so a selection of "04" would read back
      // as "4".
      get => test.ShaderComplexity.ToString();
      set {
        test.ShaderComplexity = int.Parse(value);
        settingsStore[StringTable.baa(1344278009)] = value;
        RaisePropertyChanged(StringTable.baa(1344304668));
      }
    }

    public List<string> GraphicCardList {
      get => graphicCardList;
      set => graphicCardList = value;
    }

    public int SelectedGraphicCardId {
      get => test.GraphicCardId;
      set {
        test.GraphicCardId = value;
        settingsStore[StringTable.baa(1344277848)] = value;
        // The id is a zero-based index into GetDevices(). An id outside that list throws here,
        // after the test object and store already hold it.
        ResolutionList = systemInfo.DxAdapterSysInfo.GetDevices()[value].AvailableMonitorResolutions;
        RaisePropertyChanged(StringTable.baa(1344278183));
      }
    }

    public bool IsMemoryUsageForced {
      get => test.IsMemoryUsageForced;
      set {
        test.IsMemoryUsageForced = value;
        RaisePropertyChanged(StringTable.baa(1344278147));
      }
    }

    public int? MemoryToUse {
      // A stored 0 reads as null, and a null written back is stored as 0.
      get => test.MemoryToUse == 0 ? (int?)null : test.MemoryToUse;
      set {
        test.MemoryToUse = value ?? 0;
        RaisePropertyChanged(StringTable.baa(1344278381));
      }
    }

    public string FpsLimit {
      // A limit of 0 reads back as null.
      get => test.FpsLimit == 0 ? null : test.FpsLimit.ToString();
      set {
        // Worked example: "abc" or empty text becomes 0, and "1500" is capped to 999. Only the
        // upper bound is clamped.
        if (!int.TryParse(value, out var limit))
          limit = 0;
        if (limit > 999)
          limit = 999;
        test.FpsLimit = limit;
        // The store receives the clamped number as text, not the raw input: "1500" is stored as
        // "999".
        settingsStore[StringTable.baa(1344277957)] = limit.ToString();
        RaisePropertyChanged(StringTable.baa(1344278336));
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e) {
      // An empty property name tells WPF bindings that every property changed, so all labels and
      // tooltips re-read the localizer.
      RaisePropertyChanged(string.Empty);
    }
  }
#pragma warning restore CS1591
}
