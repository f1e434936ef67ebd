using System.Configuration;

namespace BRIRORA.Properties
{
    /// <summary>
    /// The program's user settings, stored per user; each default lets the first start work.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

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

        [UserScopedSetting]
        [DefaultSettingValue("en")]
        public string CurrentLanguage
        {
            get => (string)this[nameof(CurrentLanguage)];
            set => this[nameof(CurrentLanguage)] = value;
        }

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

        [UserScopedSetting]
        [DefaultSettingValue("1920x1080")]
        public string SelectedResolution
        {
            get => (string)this[nameof(SelectedResolution)];
            set => this[nameof(SelectedResolution)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int SelectedGraphicCardId
        {
            get => (int)this[nameof(SelectedGraphicCardId)];
            set => this[nameof(SelectedGraphicCardId)] = value;
        }
    }
}
