namespace GaldaLor.Filer.Cluster.Aggr
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Attributes of Aggregate Snapshot Set.
    /// </summary>
    [XmlRoot("aggr-snapshot-attributes")]
    public partial class AggrSnapshotAttributes : GaldaLor.NaSerializable
    {
        private decimal? FilesTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesTotalSpecified;
        private decimal? FilesUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesUsedSpecified;
        private bool? IsSnapshotAutoCreateEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSnapshotAutoCreateEnabledSpecified;
        private bool? IsSnapshotAutoDeleteEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSnapshotAutoDeleteEnabledSpecified;
        private decimal? MaxfilesAvailableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxfilesAvailableSpecified;
        private decimal? MaxfilesPossibleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxfilesPossibleSpecified;
        private decimal? MaxfilesUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxfilesUsedSpecified;
        private int? PercentInodeUsedCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentInodeUsedCapacitySpecified;
        private int? PercentUsedCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentUsedCapacitySpecified;
        private decimal? SizeAvailableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeAvailableSpecified;
        private decimal? SizeTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeTotalSpecified;
        private decimal? SizeUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeUsedSpecified;
        private int? SnapshotReservePercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotReservePercentSpecified;
        /// <summary>
        /// Total number of files in the file system.
        /// </summary>
        [XmlElement("files-total")]
        public decimal? FilesTotal
        {
            // Counts and byte sizes use decimal?, which holds any 64-bit value exactly. An int
            // would overflow past 2,147,483,647.
            get
            {
                return this.FilesTotalField;
            }
            set
            {
                this.FilesTotalField = value;
                // Each setter in this class sets its matching Specified flag on any assignment,
                // including null, and never clears it. This holds for every member below as well.
                this.FilesTotalSpecified = true;
            }
        }
        
        /// <summary>
        /// Total number of files used in the file system.
        /// </summary>
        [XmlElement("files-used")]
        public decimal? FilesUsed
        {
            get
            {
                return this.FilesUsedField;
            }
            set
            {
                this.FilesUsedField = value;
                this.FilesUsedSpecified = true;
            }
        }
        
        /// <summary>
        /// Option to indicate if the aggregate can automatically create a snapshot.
        /// </summary>
        [XmlElement("is-snapshot-auto-create-enabled")]
        public bool? IsSnapshotAutoCreateEnabled
        {
            get
            {
                return this.IsSnapshotAutoCreateEnabledField;
            }
            set
            {
                this.IsSnapshotAutoCreateEnabledField = value;
                this.IsSnapshotAutoCreateEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Option to indicate if the aggregate can automatically delete a snapshot.
        /// </summary>
        [XmlElement("is-snapshot-auto-delete-enabled")]
        public bool? IsSnapshotAutoDeleteEnabled
        {
            get
            {
                return this.IsSnapshotAutoDeleteEnabledField;
            }
            set
            {
                this.IsSnapshotAutoDeleteEnabledField = value;
                this.IsSnapshotAutoDeleteEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// The number of additional files that can be created in the file system.
        /// </summary>
        [XmlElement("maxfiles-available")]
        public decimal? MaxfilesAvailable
        {
            // Availability and limits are separate elements. Nothing here checks that
            // maxfiles-used plus maxfiles-available equals maxfiles-possible.
            get
            {
                return this.MaxfilesAvailableField;
            }
            set
            {
                this.MaxfilesAvailableField = value;
                this.MaxfilesAvailableSpecified = true;
            }
        }
        
        /// <summary>
        /// The maximum possible number of files in file system.
        /// </summary>
        [XmlElement("maxfiles-possible")]
        public decimal? MaxfilesPossible
        {
            get
            {
                return this.MaxfilesPossibleField;
            }
            set
            {
                this.MaxfilesPossibleField = value;
                this.MaxfilesPossibleSpecified = true;
            }
        }
        
        /// <summary>
        /// The number of files in the file system.
        /// </summary>
        [XmlElement("maxfiles-used")]
        public decimal? MaxfilesUsed
        {
            get
            {
                return this.MaxfilesUsedField;
            }
            set
            {
                this.MaxfilesUsedField = value;
                this.MaxfilesUsedSpecified = true;
            }
        }
        
        /// <summary>
        /// The percentage of inode capacity used by file system
        /// </summary>
        [XmlElement("percent-inode-used-capacity")]
        public int? PercentInodeUsedCapacity
        {
            // The percentages are int? rather than decimal, so they carry whole numbers only.
            get
            {
                return this.PercentInodeUsedCapacityField;
            }
            set
            {
                this.PercentInodeUsedCapacityField = value;
                this.PercentInodeUsedCapacitySpecified = true;
            }
        }
        
        /// <summary>
        /// The percentage of disk space used by file system
        /// </summary>
        [XmlElement("percent-used-capacity")]
        public int? PercentUsedCapacity
        {
            // This value is stored as reported; nothing here derives it from size-used and
            // size-total. For 30 of 120 bytes used, the 25 must come from the system itself.
            get
            {
                return this.PercentUsedCapacityField;
            }
            set
            {
                this.PercentUsedCapacityField = value;
                this.PercentUsedCapacitySpecified = true;
            }
        }
        
        /// <summary>
        /// Free disk space in bytes left for use.
        /// </summary>
        [XmlElement("size-available")]
        public decimal? SizeAvailable
        {
            // Sizes are bytes held as decimal. For example, a 2 TiB aggregate (2,199,023,255,552
            // bytes) fits here, where an int would not.
            get
            {
                return this.SizeAvailableField;
            }
            set
            {
                this.SizeAvailableField = value;
                this.SizeAvailableSpecified = true;
            }
        }
        
        /// <summary>
        /// Total amount of disk space (free and used) in bytes
        /// </summary>
        [XmlElement("size-total")]
        public decimal? SizeTotal
        {
            get
            {
                return this.SizeTotalField;
            }
            set
            {
                this.SizeTotalField = value;
                this.SizeTotalSpecified = true;
            }
        }
        
        /// <summary>
        /// Disk space used by file system in bytes
        /// </summary>
        [XmlElement("size-used")]
        public decimal? SizeUsed
        {
            get
            {
                return this.SizeUsedField;
            }
            set
            {
                this.SizeUsedField = value;
                this.SizeUsedSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the aggregate reserved for snapshots.
        /// </summary>
        [XmlElement("snapshot-reserve-percent")]
        public int? SnapshotReservePercent
        {
            // The reserve percent is a whole number with no range check, so a value outside 0 to
            // 100 is accepted as given.
            get
            {
                return this.SnapshotReservePercentField;
            }
            set
            {
                this.SnapshotReservePercentField = value;
                this.SnapshotReservePercentSpecified = true;
            }
        }
    }
}
