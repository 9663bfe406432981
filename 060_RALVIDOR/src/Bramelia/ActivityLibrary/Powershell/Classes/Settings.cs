/*
 * Holds a few local flags and a static loader for the common Settings object. The loader looks for
 * a config path in a static SettingsPath property of a type named "App", found by reflection. If
 * that yields nothing, it uses a fixed Settings.config file under the common application-data
 * folder. The file is deserialized with DataContractSerializer. A missing file or a failed read
 * leaves the default-constructed instance.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes
{
    public class Settings
    {
        public bool QBFilterByType { get; set; }
        public bool UseStaticHttpConnection { get; set; } = true;

        public string AIConfiguration { get; set; }

        public static RALVIDOR.Flowster.Common.ActivityLibrary.Classes.Settings GetCommonSettings()
        {
            RALVIDOR.Flowster.Common.ActivityLibrary.Classes.Settings retVal = new RALVIDOR.Flowster.Common.ActivityLibrary.Classes.Settings();
            string configFilePath = null;
            try
            {
                // An unqualified name like this resolves only to a type without a namespace in the
                // calling assembly or the core library; otherwise it is null and the fallback path
                // is used.
                Type type = Type.GetType("App");

                if (type != null)
                {
                    PropertyInfo myPropInfo = type.GetProperty("SettingsPath");
                    if (myPropInfo != null)
                    {
                        configFilePath = myPropInfo.GetValue(null) as string;
                    }
                }
            }
            catch { }
            // Reflection errors are swallowed above, so any lookup failure also ends up here.
            if(string.IsNullOrEmpty(configFilePath))
            {
                // On Windows this is typically under ProgramData, in Flowster Solutions\Flowster
                // Studio\Designer\Settings.config.
                configFilePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "Settings.config");
            }
            if (File.Exists(configFilePath))
            {
                using (FileStream fs = File.Open(configFilePath, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // If the file holds a different root type, the as cast yields null, and
                        // null is what the method returns; a parse exception instead keeps the
                        // default instance.
                        retVal = new DataContractSerializer(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.Classes.Settings)).ReadObject(fs) as RALVIDOR.Flowster.Common.ActivityLibrary.Classes.Settings;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return retVal;
        }
    }
}
