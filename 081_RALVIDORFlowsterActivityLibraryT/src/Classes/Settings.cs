using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.IO;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes
{
    public class Settings
    {
        public bool UseStaticHttpConnection { get; set; } = true;
        public bool QBFilterByType { get; set; }
        public string AIConfiguration { get; set; }

        /// <summary>
        /// This returns the shared designer settings, or defaults when the file is missing or
        /// unreadable.
        /// </summary>
        public static Common.ActivityLibrary.Classes.Settings GetCommonSettings()
        {
            Flowster.Common.ActivityLibrary.Classes.Settings settings = new Common.ActivityLibrary.Classes.Settings();
            string settingsFile = null;

            try
            {
                // Looks for a static SettingsPath on a type named App, if one resolves. Any
                // reflection failure falls through to the default path.
                Type appType = Type.GetType("App");

                if (appType != null)
                {

                    var prop = appType.GetProperty("SettingsPath");
                    if (prop != null)
                    {
                        settingsFile = prop.GetValue(null) as string;
                    }

                }

            }
            catch { }


            // This is also used when App exists but SettingsPath is null or empty.
            if (string.IsNullOrEmpty(settingsFile))
            {
                settingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "Settings.config");
            }


            // A missing file returns the freshly constructed defaults.
            if (File.Exists(settingsFile))
            {


                using (var fs = File.Open(settingsFile, System.IO.FileMode.Open, FileAccess.Read))
                {

                    try
                    {
                        DataContractSerializer serializer = new DataContractSerializer(typeof(Flowster.Common.ActivityLibrary.Classes.Settings));
                        settings = serializer.ReadObject(fs) as Flowster.Common.ActivityLibrary.Classes.Settings;
                    }
                    catch (Exception)
                    {
                        //Unreadable content, nothing we can do, keep the default values
                    }
                }
            }

            return settings;

        }
    }
}
