using System;
using System.IO;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.psv7.Classes
{
    /// <summary>
    /// The Designer's user settings as the AI script generator reads them: the same Settings.config
    /// that the common library's Settings is kept in, with the AI configuration (JSON whose tokens
    /// are encrypted; see EncryptionHelper).
    /// </summary>
    [DataContract(Name = "Settings", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Common.ActivityLibrary.Classes")]
    public class Settings
    {
        [DataMember]
        public string AIConfiguration { get; set; }

        public static Settings GetCommonSettings()
        {
            string configFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "Settings.config");
            if (!File.Exists(configFilePath))
                return new Settings();
            try
            {
                using (FileStream fs = File.OpenRead(configFilePath))
                {
                    return (Settings)new DataContractSerializer(typeof(Settings)).ReadObject(fs);
                }
            }
            catch (Exception)
            {
                return new Settings();
            }
        }
    }
}
