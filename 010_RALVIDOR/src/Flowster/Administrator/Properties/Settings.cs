namespace RALVIDOR.Flowster.Administrator.Properties
{
    /// <summary>
    /// The Administrator's user settings: ChooseEngineStartup ("true"/"false") is whether the
    /// engine chooser opens at start, as set on the settings page.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public string ChooseEngineStartup
        {
            get
            {
                return ((string)(this["ChooseEngineStartup"]));
            }
            set
            {
                this["ChooseEngineStartup"] = value;
            }
        }
    }
}
