/*
 * View model for a benchmark test's setup: it offers instruction-set, graphics-card, resolution
 * and full-screen choices, applies each selection to the test object and saves it in the settings
 * store. The constructor builds the choice lists from the system info, then restores the four
 * saved selections, falling back to the store's defaults. Choosing a graphics card replaces the
 * resolution list, and choosing a resolution is parsed into the test's width and height. A
 * language change rebuilds the instruction-set labels and refreshes every binding at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace App.Charts
{
    public sealed class SmbiosReader : IPowerSupplyViewModel, ITestViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the applied settings; ResX, ResY, IsFullScreen and SelectedGraphicCardId read
        /// their values back from it rather than from local fields.
        /// </summary>
        private readonly IThemeProvider test;
        private readonly SystemInfoModel systemInfo;
        private readonly SettingsStore2 settingsStore;
        private readonly ILocalizer Lang;
        /// <summary>
        /// Written only through ResolutionList, which the SelectedGraphicCardId setter replaces.
        /// </summary>
        private List<string> resolutionList;

        [MethodTrace]
        public SmbiosReader(IThemeProvider powerSupplyTest, SystemInfoModel systemInfoModel, SettingsStore2 settings, ILocalizer lang)
        {
            test = powerSupplyTest;
            systemInfo = systemInfoModel;
            settingsStore = settings;
            this.Lang = lang;
            // Must run after Lang is assigned, since every display text in the dictionary is
            // looked up from it.
            InstructionSetList = GetInstructionSetDictionary();
            GraphicCardList = new List<string>();
            // Names are added in GetDevices order, so a position in this list is the card id that
            // SelectedGraphicCardId uses to index the same device list.
            foreach (AdapterBase adapter in systemInfo.DxAdapterSysInfo.GetDevices())
                GraphicCardList.Add(adapter.GpuName);
            // Any failure in the indexer, a failed cast included, restarts all four reads through
            // GetDefaultValue.
            try
            {
                // Each assignment goes through its setter, so restoring also writes the value back
                // to the store and into the test; the card comes last and its setter replaces
                // ResolutionList.
                SelectedInstructionSet = (string)settingsStore["SelectedInstructionSet"];
                IsFullScreen = (bool)settingsStore["IsFullScreen"];
                SelectedResolution = (string)settingsStore["SelectedResolution"];
                SelectedGraphicCardId = (int)settingsStore["SelectedGraphicCardId"];
            }
            catch
            {
                // The fallback uses the same setters, so the defaults are likewise pushed into the
                // test object and saved to the store.
                SelectedInstructionSet = (string)settingsStore.GetDefaultValue("SelectedInstructionSet");
                IsFullScreen = (bool)settingsStore.GetDefaultValue("IsFullScreen");
                SelectedResolution = (string)settingsStore.GetDefaultValue("SelectedResolution");
                SelectedGraphicCardId = (int)settingsStore.GetDefaultValue("SelectedGraphicCardId");
            }
            // From here on, every Lang property change rebuilds the instruction-set list and
            // refreshes all bindings.
            Lang.PropertyChanged += Lang_PropertyChanged;
        }

        #region Test Model
        public BenchmarkTest Test { get { return test; } }
        #endregion

        #region Get Language Properties
        /// <summary>
        /// These labels are looked up from Lang on every read, which is why a language change only
        /// needs one blanket notification to refresh them.
        /// </summary>
        public string GraphicCardLabel { get { return Lang["GraphicCardLabel"]; } }
        public string ResolutionLabel { get { return Lang["ResolutionLabel"]; } }
        public string FullscreenToolTip { get { return Lang["ToolTip_Fullscreen"]; } }
        public string InstructionSetLabel { get { return Lang["InstructionSetLabel"]; } }
        public string InstructionSetToolTip { get { return Lang["ToolTip_InstructionSet"]; } }
        #endregion

        #region Instruction Set
        private string selectedInstructionSet;
        public string SelectedInstructionSet
        {
            get { return selectedInstructionSet; }
            // TestDuration is announced alongside the selection, so bindings on it re-read after
            // every instruction-set change; "auto" is resolved from the CPU at the moment of
            // setting.
            set { selectedInstructionSet = value; settingsStore["SelectedInstructionSet"] = value; test.CpuOcctInstructionSet = GetInstructionSet(value); RaisePropertyChanged("SelectedInstructionSet"); RaisePropertyChanged("TestDuration"); }
        }

        private IDictionary<string, string> instructionSetList;
        public IDictionary<string, string> InstructionSetList { get { return instructionSetList; } private set { instructionSetList = value; } }

        /// <summary>
        /// Maps a dictionary key to an AvxSupport level; any key not matched, "NoAvx" included,
        /// falls to NoAvx.
        /// </summary>
        private AvxSupport GetInstructionSet(string name)
        {
            switch (name)
            {
                case "auto": return GetInstructionSet();
                case "Avx": return AvxSupport.Avx;
                case "Avx2": return AvxSupport.Avx2;
                case "Avx512": return AvxSupport.Avx512;
                default: return AvxSupport.NoAvx;
            }
        }
        /// <summary>
        /// A CPU without AVX gets NoAvx. Otherwise the widest supported level wins: a CPU
        /// with AVX-512 gets Avx512 though Avx2 is also true.
        /// </summary>
        private AvxSupport GetInstructionSet()
        {
            if (!systemInfo.CpuSysInfo.HasAvx)
                return AvxSupport.NoAvx;
            if (systemInfo.CpuSysInfo.HasAvx512)
                return AvxSupport.Avx512;
            if (systemInfo.CpuSysInfo.HasAvx2)
                return AvxSupport.Avx2;
            if (systemInfo.CpuSysInfo.HasAvx)
                return AvxSupport.Avx;
            else
                return AvxSupport.NoAvx;
        }
        /// <summary>
        /// Keys are the names GetInstructionSet(string) accepts and values are localized display
        /// text. "auto" and "NoAvx" are always offered, each AVX level only when the CPU reports
        /// it, e.g. a CPU with AVX and AVX2 but no AVX-512 yields four entries.
        /// </summary>
        private IDictionary<string, string> GetInstructionSetDictionary()
        {
            Dictionary<string, string> instructionSetDictionary = new Dictionary<string, string>()
            {   { "auto", Lang["InstructionSetAuto"]},
                { "NoAvx", Lang["InstructionSetNoAvx"]}
            };
            if (systemInfo.CpuSysInfo.HasAvx)
                instructionSetDictionary.Add("Avx", Lang["InstructionSetAvx"]);
            if (systemInfo.CpuSysInfo.HasAvx2)
                instructionSetDictionary.Add("Avx2", Lang["InstructionSetAvx2"]);
            if (systemInfo.CpuSysInfo.HasAvx512)
                instructionSetDictionary.Add("Avx512", Lang["InstructionSetAvx512"]);
            return instructionSetDictionary;
        }

        /// <summary>
        /// The rebuild fetches fresh display texts; InstructionSetList's setter raises nothing, so
        /// the empty property name, which WPF treats as every property changing, is what updates
        /// the bindings.
        /// </summary>
        void Lang_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            InstructionSetList = GetInstructionSetDictionary();
            RaisePropertyChanged(string.Empty);
        }
        #endregion

        #region Resolution
        private string selectedResolution;
        public List<string> ResolutionList
        {
            get { return resolutionList; }
            // Raises its own notification because a card change replaces the whole list, and
            // bindings must pick up the new instance.
            private set { resolutionList = value; RaisePropertyChanged("ResolutionList"); }
        }
        public string SelectedResolution
        {
            get { return selectedResolution; }
            // The value must be two integers joined by 'x': "1920x1080" splits into ResX 1920 and
            // ResY 1080, each raising its own notification before SelectedResolution does; the
            // store is written before parsing.
            set { selectedResolution = value; settingsStore["SelectedResolution"] = value; string[] res = value.Split('x'); ResX = int.Parse(res[0]); ResY = int.Parse(res[1]); RaisePropertyChanged("SelectedResolution"); }
        }
        public int ResX
        {
            get { return test.ResX; }
            set { test.ResX = value; RaisePropertyChanged("ResX"); }
        }
        public int ResY
        {
            get { return test.ResY; }
            set { test.ResY = value; RaisePropertyChanged("ResY"); }
        }
        public bool IsFullScreen
        {
            get { return test.IsFullScreen; }
            // No backing field: the getter reads test.IsFullScreen, so bindings show whatever the
            // test object holds.
            set { test.IsFullScreen = value; settingsStore["IsFullScreen"] = value; RaisePropertyChanged("IsFullScreen"); }
        }
        public List<string> GraphicCardList { get; set; }
        public int SelectedGraphicCardId
        {
            get { return test.GraphicCardId; }
            set
            {
                // The id indexes GetDevices() directly and must lie within it, e.g. id 1 takes the
                // second adapter's AvailableMonitorResolutions; the store is written before that
                // lookup.
                test.GraphicCardId = value; settingsStore["SelectedGraphicCardId"] = value;
                ResolutionList = systemInfo.DxAdapterSysInfo.GetDevices()[value].AvailableMonitorResolutions;
                RaisePropertyChanged("SelectedGraphicCardId");
            }
        }


        #endregion

        #region Property Changed
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising with no subscribers, as while the
            // constructor sets the selections, do nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
