namespace RALVIDOR.Flowster.Administration.Database.Properties
{
    /// <summary>
    /// Application settings of the database part: the connection string FlowsterDBMLDataContext's
    /// default constructor reads (connectionStrings entry
    /// "RALVIDOR.Flowster.Administration.Database.Properties.Settings.Flowster4679ConnectionString"
    /// in the host's configuration file).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.;Initial Catalog=Flowster4679;Integrated Security=True")]
        public string Flowster4679ConnectionString
        {
            get
            {
                return ((string)(this["Flowster4679ConnectionString"]));
            }
        }
    }
}
