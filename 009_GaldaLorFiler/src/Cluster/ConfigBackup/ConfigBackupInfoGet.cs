using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.ConfigBackup
{
    /// <summary>
    /// Shows information about the previously created config-back up that are stored locally in cluster node.
    /// Requires a diagnostic level or Health privilege.
    /// </summary>
    [XmlRoot("config-backup-info-get")]
    public partial class ConfigBackupInfoGet : NaApi<ConfigBackupInfoGetResult> {
        private string BackupNameField;
        private ConfigBackupInfoType DesiredAttributesField;
        private string NodeField;
        /// <summary>
        /// The configuration backup file name.
        /// </summary>
        
        [XmlElement("backup-name")]
        public string BackupName {
            // BackupName and Node are plain strings with no Specified flags. If left unassigned,
            // one stays null and is left out of the request.
            get { return this.BackupNameField; }
            set { this.BackupNameField = value; }
        }
        /// <summary>
        /// Configuration backup information to be displayed.
        /// </summary>
        [XmlElement("desired-attributes")]
        public ConfigBackupInfoType DesiredAttributes {
            // The same ConfigBackupInfoType serves as the field template here and as the single
            // record in the result's Attributes.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        /// <summary>
        /// Specifies the target for doing configuration backup.
        /// </summary>
        
        [XmlElement("node")]
        public string Node {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }
    }
    
    [XmlRoot("results")]
    public partial class ConfigBackupInfoGetResult : ApiResult
    {
        private ConfigBackupInfoType AttributesField;
        /// <summary>
        /// Information about the configuration backup.
        /// </summary>
        [XmlElement("attributes")]
        public ConfigBackupInfoType Attributes {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
