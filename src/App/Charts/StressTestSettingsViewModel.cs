/*
 * Presents CPU stress-test options (test mode, instruction set and thread count) as
 * key-to-localized-label dictionaries. The constructor restores the chosen keys from
 * SettingsStore2. Each selection setter writes its raw key back to the store and parses it into
 * the typed setting on the CpuTestBase. The mode and instruction-set setters also raise change
 * notifications. Instruction-set options are filtered, and the automatic choices resolved, against
 * the CPU features reported by SystemInfoModel. When the localizer changes, all three lists are
 * rebuilt and every binding is told to refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace App.Charts
{
    public sealed class StressTestSettingsViewModel : ICpuLandaraViewModel, ITestViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Receives every parsed selection: the mode setter writes TestMode and InstructionSet, the
        /// instruction-set setter writes InstructionSet, and ThreadCount writes ThreadCount.
        /// </summary>
        private readonly CpuTestBase test;
        private readonly SystemInfoModel systemInfo;
        private readonly ILocalizer localizer;
        private string threadCount;
        private string selectedTestMode;
        private string selectedInstructionSet;
        /// <summary>
        /// Holds the persisted selection keys; every selection setter writes its raw key here, so
        /// applying defaults also stores them.
        /// </summary>
        private readonly SettingsStore2 settings;
        /// <summary>
        /// Each list maps a selectable key to its localized display text; the lists are replaced
        /// wholesale, never edited, when the language changes.
        /// </summary>
        private IDictionary<string, string> testModeList;
        private IDictionary<string, string> instructionSetList;
        private IDictionary<string, string> threadCountList;

        [MethodTrace]
        public StressTestSettingsViewModel(CpuTestBase cpuTest, SystemInfoModel systemInfoModel, SettingsStore2 settingsStore, ILocalizer stringLocalizer)
        {
            test = cpuTest;
            systemInfo = systemInfoModel;
            settings = settingsStore;
            localizer = stringLocalizer;
            // The lists are built first, but the selection setters never check a key against them,
            // so a stored key missing from a list is still applied to the test.
            ThreadCountList = CreateThreadCountList();
            TestModeList = CreateTestModeList();
            InstructionSetList = CreateInstructionSetList();
            // If reading or casting any stored value fails, all three selections fall back to the
            // declared defaults of the same keys.
            try
            {
                // Test mode is restored before the instruction set, so its setter first parses the
                // still-null selectedInstructionSet, which matches no key and yields NoAvx; the
                // next line then overwrites test.InstructionSet with the stored choice.
                SelectedTestMode = (string)settings[StringTable.baa(1344277715)];
                SelectedInstructionSet = (string)settings[StringTable.baa(1344276577)];
                // ThreadCount parses with Convert.ToInt32, so a stored value that is neither the
                // special key nor numeric throws FormatException and sends all three selections to
                // the catch block.
                ThreadCount = (string)settings[StringTable.baa(1344277704)];
            }
            catch
            {
                // Each setter also stores the default it receives, replacing the unreadable stored
                // values; an exception thrown here is not caught and leaves the constructor.
                SelectedTestMode = (string)settings.GetDefaultValue(StringTable.baa(1344277715));
                SelectedInstructionSet = (string)settings.GetDefaultValue(StringTable.baa(1344276577));
                ThreadCount = (string)settings.GetDefaultValue(StringTable.baa(1344277704));
            }
            // Subscribed only after lists and selections exist, so a language change can never
            // rebuild half-initialized state.
            localizer.PropertyChanged += OnLocalizerPropertyChanged;
        }

        /// <summary>
        /// Exposes the same CpuTestBase instance that the selection setters configure, typed as
        /// BenchmarkTest.
        /// </summary>
        public BenchmarkTest Test
        {
            get
            {
                return test;
            }
        }

        /// <summary>
        /// Label and tooltip texts are looked up on every read, so the empty-name notification
        /// raised after a language change makes bindings fetch the new text.
        /// </summary>
        public string TestModeLabel
        {
            get
            {
                return localizer[StringTable.baa(1344301759)];
            }
        }

        public string TestModeToolTip
        {
            get
            {
                return localizer[StringTable.baa(1344301724)];
            }
        }

        public string ThreadCountLabel
        {
            get
            {
                return localizer[StringTable.baa(1344301945)];
            }
        }

        public string ThreadCountToolTip
        {
            get
            {
                return localizer[StringTable.baa(1344301919)];
            }
        }

        public string InstructionSetLabel
        {
            get
            {
                return localizer[StringTable.baa(1344301873)];
            }
        }

        public string InstructionSetToolTip
        {
            get
            {
                return localizer[StringTable.baa(1344301845)];
            }
        }

        public string SelectedTestMode
        {
            get
            {
                return selectedTestMode;
            }
            set
            {
                selectedTestMode = value;
                settings[StringTable.baa(1344277715)] = value;
                // The instruction set is re-parsed along with the mode, so test.InstructionSet is
                // reapplied whenever the mode changes, even if the instruction set did not.
                test.TestMode = ParseTestMode(value);
                test.InstructionSet = ParseInstructionSet(selectedInstructionSet);
                // Raises two notifications whose property names come from StringTable.
                RaisePropertyChanged(StringTable.baa(1344274722));
                RaisePropertyChanged(StringTable.baa(1344302027));
            }
        }

        public string SelectedInstructionSet
        {
            get
            {
                return selectedInstructionSet;
            }
            set
            {
                selectedInstructionSet = value;
                settings[StringTable.baa(1344276577)] = value;
                // Unlike the mode setter, this leaves test.TestMode untouched.
                test.InstructionSet = ParseInstructionSet(value);
                RaisePropertyChanged(StringTable.baa(1344274693));
                RaisePropertyChanged(StringTable.baa(1344302032));
            }
        }

        /// <summary>
        /// The list setters are private and raise no notification themselves; the localizer handler
        /// follows them with an all-properties notification.
        /// </summary>
        public IDictionary<string, string> TestModeList
        {
            get
            {
                return testModeList;
            }
            private set
            {
                testModeList = value;
            }
        }

        public IDictionary<string, string> InstructionSetList
        {
            get
            {
                return instructionSetList;
            }
            private set
            {
                instructionSetList = value;
            }
        }

        public string ThreadCount
        {
            get
            {
                return threadCount;
            }
            set
            {
                threadCount = value;
                settings[StringTable.baa(1344277704)] = value;
                // This key is also the first one inserted into ThreadCountList and
                // InstructionSetList; it takes the thread count from SystemInfoModel. Any other
                // value is parsed, e.g. "8" gives 8 and a null string gives 0.
                if (value == StringTable.baa(1344283121))
                {
                    test.ThreadCount = systemInfo.CpuSysInfo.ThreadCount;
                }
                else
                {
                    test.ThreadCount = System.Convert.ToInt32(value);
                }
            }
        }

        public IDictionary<string, string> ThreadCountList
        {
            get
            {
                return threadCountList;
            }
            private set
            {
                threadCountList = value;
            }
        }

        private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // New dictionaries carry the current language's texts under unchanged keys, so the
            // current selections stay valid after the rebuild.
            TestModeList = CreateTestModeList();
            ThreadCountList = CreateThreadCountList();
            InstructionSetList = CreateInstructionSetList();
            // An empty property name tells WPF bindings that every property may have changed,
            // refreshing lists, labels and selections at once.
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Maps the stored mode key to a TestMode; an unknown or null key falls back to Power.
        /// </summary>
        private TestMode ParseTestMode(string mode)
        {
            if (mode == StringTable.baa(1344302015))
            {
                return TestMode.SmallData;
            }
            else if (mode == StringTable.baa(1344301954))
            {
                return TestMode.LargeData;
            }
            else if (mode == StringTable.baa(1344301160))
            {
                return TestMode.Power;
            }
            return TestMode.Power;
        }

        /// <summary>
        /// Maps an instruction-set key to AvxSupport. The key shared with ThreadCount's special
        /// case defers to DetectBestInstructionSet, three keys pick a fixed level, and anything
        /// else, null included, yields NoAvx. A fixed level is returned even when the CPU lacks it,
        /// because only the list, not this parse, is filtered by CPU features.
        /// </summary>
        private AvxSupport ParseInstructionSet(string instructionSet)
        {
            if (instructionSet == StringTable.baa(1344283121))
            {
                return DetectBestInstructionSet();
            }
            else if (instructionSet == StringTable.baa(1344299376))
            {
                return AvxSupport.Avx;
            }
            else if (instructionSet == StringTable.baa(1344299338))
            {
                return AvxSupport.Avx2;
            }
            else if (instructionSet == StringTable.baa(1344299335))
            {
                return AvxSupport.Avx512;
            }
            return AvxSupport.NoAvx;
        }

        /// <summary>
        /// Without AVX this returns NoAvx before any other flag is checked; otherwise AVX-512 beats
        /// AVX2, which beats plain AVX. For example, HasAvx true, HasAvx512 false and HasAvx2 true
        /// gives Avx2.
        /// </summary>
        private AvxSupport DetectBestInstructionSet()
        {
            if (!systemInfo.CpuSysInfo.HasAvx)
            {
                return AvxSupport.NoAvx;
            }
            else if (systemInfo.CpuSysInfo.HasAvx512)
            {
                return AvxSupport.Avx512;
            }
            else if (systemInfo.CpuSysInfo.HasAvx2)
            {
                return AvxSupport.Avx2;
            }
            else if (!systemInfo.CpuSysInfo.HasAvx)
            {
                return AvxSupport.NoAvx;
            }
            else
            {
                return AvxSupport.Avx;
            }
        }

        /// <summary>
        /// All three modes are offered regardless of hardware, and each key is one that
        /// ParseTestMode recognises.
        /// </summary>
        private IDictionary<string, string> CreateTestModeList()
        {
            return new Dictionary<string, string>
            {
                [StringTable.baa(1344301160)] = localizer[StringTable.baa(1344301183)],
                [StringTable.baa(1344301954)] = localizer[StringTable.baa(1344301126)],
                [StringTable.baa(1344302015)] = localizer[StringTable.baa(1344301088)]
            };
        }

        private IDictionary<string, string> CreateInstructionSetList()
        {
            // The two unconditional entries use the indexer; the conditional ones use Add, which
            // throws ArgumentException if the key is already present.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary[StringTable.baa(1344283121)] = localizer[StringTable.baa(1344301067)];
            dictionary[StringTable.baa(1344299346)] = localizer[StringTable.baa(1344301288)];
            // Each optional level is listed only if SystemInfoModel reports it; for example, a CPU
            // with AVX and AVX2 but no AVX-512 gets four entries.
            if (systemInfo.CpuSysInfo.HasAvx)
            {
                dictionary.Add(StringTable.baa(1344299376), localizer[StringTable.baa(1344301311)]);
            }
            if (systemInfo.CpuSysInfo.HasAvx2)
            {
                dictionary.Add(StringTable.baa(1344299338), localizer[StringTable.baa(1344301249)]);
            }
            if (systemInfo.CpuSysInfo.HasAvx512)
            {
                dictionary.Add(StringTable.baa(1344299335), localizer[StringTable.baa(1344301266)]);
            }
            return dictionary;
        }

        /// <summary>
        /// Thread-count choices are the shared special key, the numbers 1 through 16 as both key
        /// and label, then five more fixed entries from StringTable.
        /// </summary>
        private IDictionary<string, string> CreateThreadCountList()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary[StringTable.baa(1344283121)] = localizer[StringTable.baa(1344301067)];
            // count runs from 1 to 16; after "16" is added it becomes 17 and the loop ends, giving
            // 16 numeric entries. Inside checked, an overflow would throw instead of wrapping.
            uint count = 1u;
            checked
            {
                do
                {
                    dictionary.Add(count.ToString(), count.ToString());
                    count += 1;
                }
                while (count <= 16);
                // Add throws if any of these keys equals one already present, such as a number
                // added by the loop.
                dictionary.Add(StringTable.baa(1344301241), StringTable.baa(1344301241));
                dictionary.Add(StringTable.baa(1344283349), StringTable.baa(1344283349));
                dictionary.Add(StringTable.baa(1344284272), StringTable.baa(1344284272));
                dictionary.Add(StringTable.baa(1344301232), StringTable.baa(1344301232));
                dictionary.Add(StringTable.baa(1344301194), StringTable.baa(1344301194));
                return dictionary;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no handler attached, the call does nothing.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
