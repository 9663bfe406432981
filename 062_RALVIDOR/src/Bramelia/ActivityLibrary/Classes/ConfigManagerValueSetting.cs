using System;
using System.Configuration;
using System.IO;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes
{
    /// <summary>
    /// This class is used to read user's settings from the configuration file of Designer.exe
    /// </summary>
    public class ConfigManagerValueSetting
    {
        /// <summary>
        /// Map the designer's configuration file to a specific directory accessible by the designer
        /// </summary>
        public static ExeConfigurationFileMap DesignerConfigurationFileMap
        {
            get
            {
                var ConfigurationFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "Designer.exe.config");

                if (File.Exists(ConfigurationFilePath) == false)
                {
                    var currentConfigurationFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                    if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer")) == false)
                        Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer"));

                    File.Copy(currentConfigurationFile.FilePath, ConfigurationFilePath);
                }


                return new ExeConfigurationFileMap
                {
                    ExeConfigFilename = ConfigurationFilePath
                };
            }
        }

        /// <summary>
        /// Get configuration setting from Designer's configuration file by key
        /// </summary>
        /// <param name="key">name of the setting to get</param>
        /// <returns>Value of the specified key. Returns "" if key not found</returns>
        public string this[string key]
        {
            get
            {
                var configuration = ConfigurationManager.OpenMappedExeConfiguration(DesignerConfigurationFileMap, ConfigurationUserLevel.None);

                var appSettingsKeys = configuration.AppSettings.Settings;

                if (appSettingsKeys.AllKeys.Contains(key))
                {
                    return appSettingsKeys[key].Value;
                }
                return "";
            }
        }
    }
}
