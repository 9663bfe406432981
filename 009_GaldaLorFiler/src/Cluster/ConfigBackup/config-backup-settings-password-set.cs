/*
 * Defines the config-backup-settings-password-set request, carrying one string element, and an
 * empty result. A null password omits password-for-destination-url from the request.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ConfigBackup {
	[XmlRoot("config-backup-settings-password-set")]
	public partial class ConfigBackupSettingsPasswordSet : NaApi<ConfigBackupSettingsPasswordSetResult> {
		private string PasswordForDestinationUrlField;

		[XmlElement("password-for-destination-url", typeof(string))]
		public string PasswordForDestinationUrl {
			get { return this.PasswordForDestinationUrlField; } 
			set { this.PasswordForDestinationUrlField = value; }
		}
	}

	[XmlRoot("results")]
	public class ConfigBackupSettingsPasswordSetResult : ApiResult {

	}

}
