namespace TelraNix.Properties
{
    // User settings of the window (plain values, as the names say).
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string last_used_directory
        {
            get { return (string)this["last_used_directory"]; }
            set { this["last_used_directory"] = value; }
        }
    }
}
