namespace GaldaLor.Filer.Quota {
    
    /// <summary>
    /// Create or update a quota entry in the /etc/quotas
    /// file.  This API is not recommended for use by
    /// those who want to assign userids that might not
    /// be pure numeration.
    /// 
    /// </summary>
    /// <param name="DiskLimit">
    /// Hard limit of the amount of diskspace allocated
    /// to the specified target.
    /// 
    /// </param>
    /// <param name="FileLimit">
    /// Hard limit of the amount of inodes allocated to the
    /// specified target.
    /// 
    /// </param>
    /// <param name="Qtree">
    /// Qtree to which a quota entry is applied.
    /// 
    /// </param>
    /// <param name="QuotaTarget">
    /// This target is of the form associated with the
    /// quota.type.
    /// <bal>
    /// <strong>user:</strong> A comma separated list of user names and user ids
    /// <strong>group:</strong> A comma separated list of group names and group ids
    /// <strong>qtree:</strong> A directory path and name of a qtree
    /// </bal></param>
    /// <param name="QuotaType">
    /// This parameter can be one of the following
    /// types:
    /// <bal>
    /// <strong>user:</strong> User entry format is "tmV0YXBw"
    /// <strong>group:</strong> Group entry format is "S0YtTlRBUFAvUzAtNS0xLTE"
    /// <strong>tree:</strong> Tree entry format is "42/S0YtTlRBUFA2U"
    /// </bal></param>
    /// <param name="SoftDiskLimit">
    /// Soft limit of the amount of diskspace
    /// allocated to the specified target. When the
    /// target exceeds it, warning message is logged
    /// in to the message file, and a SNMP trap is
    /// sent.
    /// 
    /// </param>
    /// <param name="SoftFileLimit">
    /// Soft limit of the amount of inodes allocated to
    /// the specified target. When the target exceeds it,
    /// warning message is logged to the message file,
    /// and a SNMP trap is sent.
    /// 
    /// </param>
    /// <param name="Threshold">
    /// Threshold of the amount of disk space consumed in
    /// the target.
    /// 
    /// </param>
    /// <param name="Volume">
    /// Volume to which a quota entry is to be added.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("quota-set-entry")]
    public partial class QuotaSetEntry : global::GaldaLor.NaApi<global::GaldaLor.Filer.Quota.QuotaSetEntryResult> {
        private string DiskLimitField;
        private string FileLimitField;
        private string QtreeField;
        private string QuotaTargetField;
        private string QuotaTypeField;
        private string SoftDiskLimitField;
        private string SoftFileLimitField;
        private string ThresholdField;
        private string VolumeField;
        /// <summary>
        /// Hard limits are passed as strings exactly as given. No parsing or unit handling happens
        /// here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("disk-limit")]
        public string DiskLimit {
            get {
                return this.DiskLimitField;
            }
            set {
                this.DiskLimitField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("file-limit")]
        public string FileLimit {
            get {
                return this.FileLimitField;
            }
            set {
                this.FileLimitField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("qtree")]
        public string Qtree {
            get {
                return this.QtreeField;
            }
            set {
                this.QtreeField = value;
            }
        }
        
        /// <summary>
        /// The format follows QuotaType. For user and group entries it is a comma separated list of
        /// names or ids. For a tree entry it is a directory path naming a qtree.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("quota-target")]
        public string QuotaTarget {
            get {
                return this.QuotaTargetField;
            }
            set {
                this.QuotaTargetField = value;
            }
        }
        
        /// <summary>
        /// Selects user, group or tree. It decides how QuotaTarget is interpreted, so the two must
        /// be set consistently.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("quota-type")]
        public string QuotaType {
            get {
                return this.QuotaTypeField;
            }
            set {
                this.QuotaTypeField = value;
            }
        }
        
        /// <summary>
        /// Crossing a soft limit only logs a warning message and sends an SNMP trap. Unlike the
        /// hard limits, it does not block use.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("soft-disk-limit")]
        public string SoftDiskLimit {
            get {
                return this.SoftDiskLimitField;
            }
            set {
                this.SoftDiskLimitField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("soft-file-limit")]
        public string SoftFileLimit {
            get {
                return this.SoftFileLimitField;
            }
            set {
                this.SoftFileLimitField = value;
            }
        }
        
        /// <summary>
        /// Kept as a string like the other limits. No relation to DiskLimit is checked here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("threshold")]
        public string Threshold {
            get {
                return this.ThresholdField;
            }
            set {
                this.ThresholdField = value;
            }
        }
        
        /// <summary>
        /// Together with Qtree, decides which volume's quotas file entry is created or updated.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
}
