/*
 * Defines the config-backup-delete request, which carries a backup name and a node as optional
 * string elements. It also defines the empty results reply that the request is tied to through
 * NaApi. Either string is left out of the XML while it is null.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ConfigBackup {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("config-backup-delete")]
public partial class ConfigBackupDelete : GaldaLor.NaApi<ConfigBackupDeleteResult> {
        /// <summary>
        /// Written as backup-name and omitted while null.
        /// </summary>
        private string BackupNameField;
        /// <summary>
        /// Written as node and omitted while null.
        /// </summary>
        private string NodeField;
        [System.Xml.Serialization.XmlElementAttribute("backup-name")]
        public string BackupName {
            get {
                return this.BackupNameField;
            }
            set {
                this.BackupNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public ConfigBackupDelete() { }
		#endregion
	}

	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class ConfigBackupDeleteResult : GaldaLor.ApiResult {
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public ConfigBackupDeleteResult() { }
		#endregion
	}
}
