namespace GaldaLor.Filer.Cluster.ConfigBackup {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Renames an existing configuration backup file on the specified cluster node.
    /// </summary>

    [XmlRoot("config-backup-rename")]
    public partial class ConfigBackupRename : global::GaldaLor.NaApi<ConfigBackupRenameResult>
    {
        private string BackupNameField;
        private string NewBackupNameField;
        private string NodeField;

        /// <summary>
        /// The name of the configuration backup file that needs to be renamed.
        /// </summary>
        
        [XmlElement("backup-name")]
        public string BackupName {
            get { return BackupNameField; }
            // Both names are plain strings with no checks in this class. The same value in both is
            // sent unchanged.
            set { BackupNameField = value; }
        }
        
        /// <summary>
        /// The new name of the configuration backup that replaces the current name of the configuration backup.
        /// </summary>
        
        [XmlElement("new-backup-name")]
        public string NewBackupName {
            get { return NewBackupNameField; }
            set { NewBackupNameField = value; }
        }
        
        /// <summary>
        /// The cluster node on which the configuration backup exists.
        /// </summary>
        
        [XmlElement("node")]
        public string Node {
            get { return NodeField; }
            // Names the node that holds the file. A null value leaves the element out of the
            // request.
            set { NodeField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="ConfigBackupRename"/> API.
    /// </summary>

    [XmlRoot("results")]
    public class ConfigBackupRenameResult : global::GaldaLor.ApiResult
    {
    }
}
