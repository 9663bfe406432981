namespace GaldaLor.Filer.Cluster.ConfigBackup {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Copies backup files from one node to another.
    /// </summary>
    [XmlRoot("config-backup-copy")]
    public partial class ConfigBackupCopy : NaApi<ConfigBackupCopyResult> {
        private string BackupNameField;
        private string FromNodeField;
        private string ToNodeField;
        /// <summary>
        /// Specifies the name of the config backup file to copy.  If
        /// the backup is on the remote server this parameter should
        /// contains the complete URI.
        /// </summary>
        [XmlElement("backup-name")]
        public string BackupName {
            get {
                // For a backup on a remote server this must hold the complete URI, and FromNode
                // must then be "local".
                return this.BackupNameField;
            }
            set {
                this.BackupNameField = value;
            }
        }

        /// <summary>
        /// Specifies the name of the node from which config backup
        /// file should be copied.  Available values are "local" or
        /// the node name.  If the backup file is on the remote server
        /// or in job files this parameters should be set to "local"
        /// </summary>
        [XmlElement("from-node")]
        public string FromNode {
            get {
                // Either the literal "local" or a node name. It is also "local" for job files and
                // remote backups.
                return this.FromNodeField;
            }
            set {
                this.FromNodeField = value;
            }
        }

        /// <summary>
        /// Specifies the name of the node to which config backup file
        /// should be copied. Available values are "local" or the node
        /// name.
        /// </summary>
        [XmlElement("to-node")]
        public string ToNode {
            get {
                // Either "local" or the name of the receiving node.
                return this.ToNodeField;
            }
            set {
                this.ToNodeField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class ConfigBackupCopyResult : ApiResult {
        private long? ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        private decimal? ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultStatusField;
        /// <summary>
        /// Specifies the reason for failure.
        /// </summary>
        [XmlElement("result-error-code")]
        public long? ResultErrorCode {
            get {
                // ResultErrorCode and ResultErrorMessage explain a failure; read them alongside
                // ResultJobid to tell a rejected copy from an accepted one.
                return this.ResultErrorCodeField;
            }
            set {
                this.ResultErrorCodeField = value;
                this.ResultErrorCodeSpecified = true;
            }
        }

        /// <summary>
        /// Specifies the reason for failure.
        /// </summary>
        [XmlElement("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.ResultErrorMessageField;
            }
            set {
                this.ResultErrorMessageField = value;
            }
        }

        /// <summary>
        /// If the copy operation is accepted by the system for
        /// execution, this argument specifies the job id. The caller
        /// must then use "job-watch-progress" API or "job show" CLI
        /// to check for the status and the result of the copy
        /// operation. If the copy operation is not accepted by the
        /// system for execution, this argument is not returned in the
        /// output.
        /// </summary>
        [XmlElement("result-jobid")]
        public decimal? ResultJobid {
            get {
                // Present only when the copy was accepted. The outcome must then be polled with
                // job-watch-progress using this id; null means no job was queued.
                return this.ResultJobidField;
            }
            set {
                this.ResultJobidField = value;
                this.ResultJobidSpecified = true;
            }
        }

        /// <summary>
        /// If the copy operation is accepted by the system for
        /// execution, this specifies the status of the copy
        /// operation. Otherwise, it specifies the reason copy
        /// operation was rejected.
        /// </summary>
        [XmlElement("result-status")]
        public string ResultStatus {
            get {
                // Holds the job status when a job id came back, otherwise the reason the copy was
                // rejected.
                return this.ResultStatusField;
            }
            set {
                this.ResultStatusField = value;
            }
        }
    }
}
