using System;
using System.Collections.Specialized;
using System.Configuration;

namespace BRIRORA.Properties
{
    /// <summary>
    /// The program's user settings, stored per user; each default lets the first start work.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized marks this instance for locked access and returns the same object, so the
        /// cast holds.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Declares the settings that the program reads under hidden names, through the same calls
        /// as their readers.
        /// </summary>
        public Settings()
        {
            // Defaults are text that the provider converts to the declared type, e.g. "False"
            // becomes bool false and "60" stays a string.
            Declare(StringTable.Get(1344277483), typeof(StringCollection), null);
            Declare(StringTable.Get(1344277046), typeof(StringCollection), null);
            Declare(StringTable.Get(1344277010), typeof(StringCollection), null);
            Declare(StringTable.Get(1344277242), typeof(StringCollection), null);
            Declare(StringTable.Get(1344277152), typeof(bool), "False");
            Declare(StringTable.Get(1344277188), typeof(string), "60");
            Declare(StringTable.Get(1344277360), typeof(bool), "False");
            Declare(StringTable.Get(1344277127), typeof(string), "60");
            Declare(StringTable.Get(1344277284), typeof(string), "0");
            Declare(StringTable.baa(1344277032), typeof(int), "0");
            Declare(StringTable.baa(1344277715), typeof(string), StringTable.baa(1344301160));
            Declare(StringTable.baa(1344276577), typeof(string), StringTable.baa(1344283121));
            Declare(StringTable.baa(1344277704), typeof(string), StringTable.baa(1344283121));
            Declare(StringTable.baa(1344277689), typeof(string), StringTable.baa(1344302507));
            Declare(StringTable.baa(1344277633), typeof(bool), "False");
            Declare(StringTable.baa(1344277857), typeof(string), "1024");
            Declare(StringTable.baa(1344277769), typeof(bool), "False");
            Declare(StringTable.baa(1344277791), typeof(bool), "False");
            Declare(StringTable.baa(1344277795), typeof(string), "800x600");
            Declare(StringTable.baa(1344278009), typeof(string), StringTable.baa(1344274757));
            Declare(StringTable.baa(1344277848), typeof(int), "0");
            Declare(StringTable.baa(1344277957), typeof(string), "0");
        }

        /// <summary>
        /// Adds a user setting as a copy of a declared one, so the provider and scope come with it;
        /// a name that is already declared keeps its declaration.
        /// </summary>
        private void Declare(string name, Type type, string defaultValue)
        {
            // Properties.Add throws on a name already present, so a hidden name that matches an
            // attributed setting keeps the attribute's type and default.
            if (Properties[name] != null)
                return;
            // CurrentLanguage is the template for every hidden setting; if it is renamed or
            // removed, there is nothing to copy and construction fails. Collections are stored as
            // XML and all other types as their string form.
            Properties.Add(new SettingsProperty(Properties[nameof(CurrentLanguage)])
            {
                Name = name,
                PropertyType = type,
                DefaultValue = defaultValue,
                SerializeAs = type == typeof(StringCollection) ? SettingsSerializeAs.Xml : SettingsSerializeAs.String
            });
        }

        /// <summary>
        /// Each property's name is its stored key, so renaming one loses any value saved under the
        /// old name.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsMonitoringExpanded
        {
            get => (bool)this[nameof(IsMonitoringExpanded)];
            set => this[nameof(IsMonitoringExpanded)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public int Location_Top
        {
            get => (int)this[nameof(Location_Top)];
            set => this[nameof(Location_Top)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public int Location_Left
        {
            get => (int)this[nameof(Location_Left)];
            set => this[nameof(Location_Left)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("570")]
        public int Location_Width
        {
            get => (int)this[nameof(Location_Width)];
            set => this[nameof(Location_Width)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("800")]
        public int Location_Height
        {
            get => (int)this[nameof(Location_Height)];
            set => this[nameof(Location_Height)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Location_IsMaximized
        {
            get => (bool)this[nameof(Location_IsMaximized)];
            set => this[nameof(Location_IsMaximized)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("90")]
        public int TemperatureMonitoring
        {
            get => (int)this[nameof(TemperatureMonitoring)];
            set => this[nameof(TemperatureMonitoring)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsTemperatureMonitoringEnabled
        {
            get => (bool)this[nameof(IsTemperatureMonitoringEnabled)];
            set => this[nameof(IsTemperatureMonitoringEnabled)] = value;
        }

        /// <summary>
        /// Declare copies this property's provider and attributes for every hidden setting.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("en")]
        public string CurrentLanguage
        {
            get => (string)this[nameof(CurrentLanguage)];
            set => this[nameof(CurrentLanguage)] = value;
        }

        /// <summary>
        /// The value is kept as text, not as a schedule kind, so it has to match the kind's name
        /// exactly.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Infinite")]
        public string RadioButton_Type
        {
            get => (string)this[nameof(RadioButton_Type)];
            set => this[nameof(RadioButton_Type)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("CpuLandara")]
        public string LastMode
        {
            get => (string)this[nameof(LastMode)];
            set => this[nameof(LastMode)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("auto")]
        public string SelectedInstructionSet
        {
            get => (string)this[nameof(SelectedInstructionSet)];
            set => this[nameof(SelectedInstructionSet)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsFullScreen
        {
            get => (bool)this[nameof(IsFullScreen)];
            set => this[nameof(IsFullScreen)] = value;
        }

        /// <summary>
        /// Resolutions are stored as width, "x", height text, as in this default and the hidden
        /// 800x600 one.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1920x1080")]
        public string SelectedResolution
        {
            get => (string)this[nameof(SelectedResolution)];
            set => this[nameof(SelectedResolution)] = value;
        }

        /// <summary>
        /// Read back by an int cast, so the stored value must convert to int.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int SelectedGraphicCardId
        {
            get => (int)this[nameof(SelectedGraphicCardId)];
            set => this[nameof(SelectedGraphicCardId)] = value;
        }
    }
}
