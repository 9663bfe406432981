/*
 * Looks up one appSettings value by key in the designer's mapped configuration file, opening that
 * file afresh on each read.
 */
using System.Configuration;
using System.Linq;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class ConfigManagerValueSetting
    {
        public string this[string key]
        {
            get
            {
                // Get the value of the key
                ExeConfigurationFileMap fileMap = App.DesignerConfigurationFileMap;
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                KeyValueConfigurationCollection settings = config.AppSettings.Settings;
                // A missing key yields an empty string, not null; GlobalData stores this result
                // directly as PlatformGuid.
                if (settings.AllKeys.Contains(key))
                    return settings[key].Value;

                return "";
            }
        }
    }
}
