namespace GaldaLor.Filer.StorageDisk {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element describes the security information of a disk.
    /// </summary>
    [XmlRoot("storage-sed-info")]
    public partial class StorageSedInfo : NaSerializable {
        private string DataKeyIdField;
        private string FipsKeyIdField;
        private bool? IsPowerOnLockEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPowerOnLockEnabledSpecified;
        private bool? IsSedField;
        private string ProtectionModeField;
        
        /// <summary>
        /// The Data Key ID of a disk entry.
        /// </summary>
        [XmlElement("data-key-id", IsNullable=false)]
        public string DataKeyId {
            get {
                return this.DataKeyIdField;
            }
            set {
                // Key ids are opaque strings. Nothing here parses or checks them.
                this.DataKeyIdField = value;
            }
        }

        /// <summary>
        /// The FIPS Key ID of a disk entry.
        /// </summary>
        [XmlElement("fips-key-id", IsNullable=false)]
        public string FipsKeyId {
            get {
                return this.FipsKeyIdField;
            }
            set {
                this.FipsKeyIdField = value;
            }
        }

        /// <summary>
        /// Indicates whether a disk's power-on locking is enabled.
        /// </summary>
        [XmlElement("is-power-on-lock-enabled")]
        public bool? IsPowerOnLockEnabled {
            get {
                return this.IsPowerOnLockEnabledField;
            }
            set {
                this.IsPowerOnLockEnabledField = value;
                // The specified mark is set on every assignment, including null.
                this.IsPowerOnLockEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Indicates whether a disk is a Self-Encrypting Disk (SED).
        /// <ul>
        /// <li> "true": indicates that it is
        /// <li> "false": indicates that it is not </ul>
        /// </summary>
        [XmlElement("is-sed")]
        public bool? IsSed {
            get {
                return this.IsSedField;
            }
            set {
                // Null means the element was absent, which differs from false, a disk reported as
                // not self-encrypting.
                this.IsSedField = value;
            }
        }
        
        /// <summary>
        /// The protection mode value of a disk. A disk's Protection Mode
        /// indicates the operation, if any, that Data ONTAP can use the disk
        /// for. Possible values:
        /// <ul>
        /// <li> "unrestricted": indicates that the disk is indistinguishable
        /// from a non-SED
        /// <li> "data": indicates that the disk is ready for use only in data
        /// aggregate
        /// <li> "maintenance-center": indicates that Data ONTAP has fenced or
        /// is about to fence off the disk, or is testing the disk in the
        /// Maintenance Center
        /// <li> "failed": indicates that Data ONTAP has failed the disk and
        /// the disk is powered off
        /// <li> "unknown": although the disk is a SED, Data ONTAP has not
        /// ascertained its usability
        /// <li> "broken": the disk is broken and requires intervention by
        /// system administrator
        /// <li> "foreign": the disk has been moved through a System
        /// Reconfiguration and Data ONTAP has marked the disk inusable
        /// <li> "spare": the disk is ready for use as a data, root, or parity
        /// disk in a data aggregate </ul>
        /// </summary>
        [XmlElement("protection-mode", IsNullable=false)]
        public string ProtectionMode {
            get {
                return this.ProtectionModeField;
            }
            set {
                // Plain text. "unrestricted" acts like a non-SED, "data" limits the disk to data
                // aggregates, and "spare" is ready for data, root or parity use.
                this.ProtectionModeField = value;
            }
        }
    }
}
