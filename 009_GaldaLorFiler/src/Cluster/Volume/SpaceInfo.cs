namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Example for space-info: <br />     <space-info><br />       <physical-used-percent>9</physical-used-percent><br />       <snapshot-spill>1855488</snapshot-spill><br />       <performance-metadata>8388608</performance-metadata><br />       <volume>Main</volume><br />       <snapshot-spill-percent>9</snapshot-spill-percent><br />       <snapshot-reserve-percent>5</snapshot-reserve-percent><br />       <total-used>10530210</total-used><br />       <inodes>14183</inodes><br />       <quota-metafiles>1835008</quota-metafiles><br />       <performance-metadata-percent>40</performance-metadata-percent><br />       <tape-backup-metadata>0</tape-backup-metadata><br />       <filesystem-metadata>860132</filesystem-metadata><br />       <physical-used>2147917824</physical-used><br />       <snapshot-reserve>31457280</snapshot-reserve><br />       <quota-metafiles-percent>9</quota-metafiles-percent><br />       <user-data>1590792440</user-data><br />       <dedupe-metafiles-percent>4</dedupe-metafiles-percent><br />       <snapshot-reserve-unusable>0</snapshot-reserve-unusable><br />       <total-used-percent>77</total-used-percent><br />       <filesystem-metadata-percent>4</filesystem-metadata-percent><br />       <tape-backup-metadata-percent>0</tape-backup-metadata-percent><br />       <snapmirror-metadata>0</snapmirror-metadata><br />       <dedupe-metafiles>884736</dedupe-metafiles><br />       <snapmirror-metadata-percent>0</snapmirror-metadata-percent><br />       <vserver>svm04</vserver><br />       <actual-used-percent>77</actual-used-percent><br />       <entity-volume-type>rw</entity-volume-type><br />     </space-info>
    /// </summary>
    [XmlRootAttribute("space-info")]
    public partial class SpaceInfo : GaldaLor.NaSerializable {
        private decimal? DedupeMetafilesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesSpecified;
        private int? DedupeMetafilesPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesPercentSpecified;
        private decimal? DedupeMetafilesTemporaryField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesTemporarySpecified;
        private int? DedupeMetafilesTemporaryPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesTemporaryPercentSpecified;
        private decimal? FilesystemMetadataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesystemMetadataSpecified;
        private int? FilesystemMetadataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesystemMetadataPercentSpecified;
        private decimal? InodesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodesSpecified;
        private int? InodesPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodesPercentSpecified;
        private decimal? PerformanceMetadataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformanceMetadataSpecified;
        private int? PerformanceMetadataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformanceMetadataPercentSpecified;
        private decimal? PhysicalUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalUsedSpecified;
        private long? PhysicalUsedPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalUsedPercentSpecified;
        private decimal? QuotaMetafilesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuotaMetafilesSpecified;
        private int? QuotaMetafilesPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuotaMetafilesPercentSpecified;
        private decimal? SnapmirrorMetadataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapmirrorMetadataSpecified;
        private int? SnapmirrorMetadataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapmirrorMetadataPercentSpecified;
        private decimal? SnapshotReserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotReserveSpecified;
        private int? SnapshotReservePercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotReservePercentSpecified;
        private decimal? SnapshotReserveUnusableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotReserveUnusableSpecified;
        private int? SnapshotReserveUnusablePercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotReserveUnusablePercentSpecified;
        private decimal? SnapshotSpillField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotSpillSpecified;
        private int? SnapshotSpillPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotSpillPercentSpecified;
        private decimal? TapeBackupMetadataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TapeBackupMetadataSpecified;
        private int? TapeBackupMetadataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TapeBackupMetadataPercentSpecified;
        private decimal? TotalUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalUsedSpecified;
        private long? TotalUsedPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalUsedPercentSpecified;
        private decimal? UserDataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserDataSpecified;
        private long? UserDataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserDataPercentSpecified;
        private string VolumeField;
        private string VserverField;
        #region properties
        /// <summary>
        /// Space used by the deduplication metafiles.
        /// </summary>
        [XmlElementAttribute("dedupe-metafiles")]
        public decimal? DedupeMetafiles {
            // Sizes are decimal so that any unsigned 64-bit count fits; long would overflow above
            // 2^63-1. The same holds for every size field below.
            get { return this.DedupeMetafilesField; }
            set {
                this.DedupeMetafilesField = value;
                // Deserialization goes through this setter too, so the flag ends up true for each
                // element present in the response.
                this.DedupeMetafilesSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the total volume size that has been used by deduplication.
        /// </summary>
        [XmlElementAttribute("dedupe-metafiles-percent")]
        public int? DedupeMetafilesPercent {
            // A whole-number percentage. The percent fields mix int and long, so combining them
            // needs care with the wider type.
            get { return this.DedupeMetafilesPercentField; }
            set {
                this.DedupeMetafilesPercentField = value;
                this.DedupeMetafilesPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space used by deduplication temporary metafiles.
        /// </summary>
        [XmlElementAttribute("dedupe-metafiles-temporary")]
        public decimal? DedupeMetafilesTemporary {
            get { return this.DedupeMetafilesTemporaryField; }
            set {
                this.DedupeMetafilesTemporaryField = value;
                this.DedupeMetafilesTemporarySpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the total volume size that is used by deduplication<br />temporary metafiles.
        /// </summary>
        [XmlElementAttribute("dedupe-metafiles-temporary-percent")]
        public int? DedupeMetafilesTemporaryPercent {
            get { return this.DedupeMetafilesTemporaryPercentField; }
            set {
                this.DedupeMetafilesTemporaryPercentField = value;
                this.DedupeMetafilesTemporaryPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Size of the file system metadata consumed in this volume.
        /// </summary>
        [XmlElementAttribute("filesystem-metadata")]
        public decimal? FilesystemMetadata {
            get { return this.FilesystemMetadataField; }
            set {
                this.FilesystemMetadataField = value;
                this.FilesystemMetadataSpecified = true;
            }
        }
        
        /// <summary>
        /// This is the percentage of total volume size that is used by the file system metadata. This is not shown in the output if it is 0.
        /// </summary>
        [XmlElementAttribute("filesystem-metadata-percent")]
        public int? FilesystemMetadataPercent {
            // Per the summary, zero is not shown. A missing element leaves this null, so null here
            // may stand for 0.
            get { return this.FilesystemMetadataPercentField; }
            set {
                this.FilesystemMetadataPercentField = value;
                this.FilesystemMetadataPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Number of the inodes used in this volume.
        /// </summary>
        [XmlElementAttribute("inodes")]
        public decimal? Inodes {
            // A count of inodes, not a size, even though it shares the decimal type.
            get { return this.InodesField; }
            set {
                this.InodesField = value;
                this.InodesSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the total file system metadata used by the inodes in this volume. This is not shown in the output if it is 0.
        /// </summary>
        [XmlElementAttribute("inodes-percent")]
        public int? InodesPercent {
            // Per the summary, zero is not shown, so null here may stand for 0.
            get { return this.InodesPercentField; }
            set {
                this.InodesPercentField = value;
                this.InodesPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Size of the performance metadata consumed in this volume.
        /// </summary>
        [XmlElementAttribute("performance-metadata")]
        public decimal? PerformanceMetadata {
            get { return this.PerformanceMetadataField; }
            set {
                this.PerformanceMetadataField = value;
                this.PerformanceMetadataSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the total volume size that is used by the performance metadata.
        /// </summary>
        [XmlElementAttribute("performance-metadata-percent")]
        public int? PerformanceMetadataPercent {
            get { return this.PerformanceMetadataPercentField; }
            set {
                this.PerformanceMetadataPercentField = value;
                this.PerformanceMetadataPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// The amount of the aggregate space that is physically used for the volume including volume guarantees.
        /// </summary>
        [XmlElementAttribute("physical-used")]
        public decimal? PhysicalUsed {
            // Measured against the aggregate and including volume guarantees, unlike the
            // per-volume sizes around it.
            get { return this.PhysicalUsedField; }
            set {
                this.PhysicalUsedField = value;
                this.PhysicalUsedSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the aggregate space that is physically used for the volume including volume guarantees.
        /// </summary>
        [XmlElementAttribute("physical-used-percent")]
        public long? PhysicalUsedPercent {
            // The base is aggregate space, not volume size, so this does not add up with the other
            // percentages. The example shows 9.
            get { return this.PhysicalUsedPercentField; }
            set {
                this.PhysicalUsedPercentField = value;
                this.PhysicalUsedPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Size of the Quota metadata consumed in this volume.
        /// </summary>
        [XmlElementAttribute("quota-metafiles")]
        public decimal? QuotaMetafiles {
            get { return this.QuotaMetafilesField; }
            set {
                this.QuotaMetafilesField = value;
                this.QuotaMetafilesSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the total volume size that is used by the Quota metadata.
        /// </summary>
        [XmlElementAttribute("quota-metafiles-percent")]
        public int? QuotaMetafilesPercent {
            get { return this.QuotaMetafilesPercentField; }
            set {
                this.QuotaMetafilesPercentField = value;
                this.QuotaMetafilesPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Size of the SnapMirror metadata consumed in this volume.
        /// </summary>
        [XmlElementAttribute("snapmirror-metadata")]
        public decimal? SnapmirrorMetadata {
            get { return this.SnapmirrorMetadataField; }
            set {
                this.SnapmirrorMetadataField = value;
                this.SnapmirrorMetadataSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the total volume size that is used by the SnapMirror<br />metadata.
        /// </summary>
        [XmlElementAttribute("snapmirror-metadata-percent")]
        public int? SnapmirrorMetadataPercent {
            get { return this.SnapmirrorMetadataPercentField; }
            set {
                this.SnapmirrorMetadataPercentField = value;
                this.SnapmirrorMetadataPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Amount of space allocated for the Snapshot copy reserve in this volume.
        /// </summary>
        [XmlElementAttribute("snapshot-reserve")]
        public decimal? SnapshotReserve {
            // For example, a 629145600-unit volume with a 5 percent reserve gives 629145600 × 5 /
            // 100 = 31457280, as in the example above.
            get { return this.SnapshotReserveField; }
            set {
                this.SnapshotReserveField = value;
                this.SnapshotReserveSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the total volume set aside for the Snapshot copy reserve in this volume.
        /// </summary>
        [XmlElementAttribute("snapshot-reserve-percent")]
        public int? SnapshotReservePercent {
            // The percentage that pairs with SnapshotReserve; 5 in the example.
            get { return this.SnapshotReservePercentField; }
            set {
                this.SnapshotReservePercentField = value;
                this.SnapshotReservePercentSpecified = true;
            }
        }
        
        /// <summary>
        /// If the space reserved for snapshot copies is filled up, this parameter refers to the overflow space that is now used by the volume. The filled space can be because of either the volume guarantee parameter is set to none,  or the volume guarantee is set to volume with the fractional reserve less than 100% and the volume becomes filled.
        /// </summary>
        [XmlElementAttribute("snapshot-reserve-unusable")]
        public decimal? SnapshotReserveUnusable {
            // Non-zero only once the reserve has overflowed into volume space, for the guarantee
            // cases the summary lists.
            get { return this.SnapshotReserveUnusableField; }
            set {
                this.SnapshotReserveUnusableField = value;
                this.SnapshotReserveUnusableSpecified = true;
            }
        }
        
        /// <summary>
        /// When the volume has exhausted its snapshot reserve, this parameter refers to the usage of data space to store snapshot copies.  It is usually calculated as <br /> snapshot-reserve-used-percent - 100.  If snapshot-reserve-used is less than 100 percent, this is zero and is hidden in the output.<br /> Otherwise, this is the percentage of the snapshot copy stored in the active filesystem over the available snapshot spill space.
        /// </summary>
        [XmlElementAttribute("snapshot-reserve-unusable-percent")]
        public int? SnapshotReserveUnusablePercent {
            // Usually snapshot-reserve-used-percent minus 100. For example, 130 percent used gives
            // 30, and anything under 100 gives 0.
            get { return this.SnapshotReserveUnusablePercentField; }
            set {
                this.SnapshotReserveUnusablePercentField = value;
                this.SnapshotReserveUnusablePercentSpecified = true;
            }
        }
        
        /// <summary>
        /// The data space usage "spilling" out of the Snapshot reserve space.
        /// </summary>
        [XmlElementAttribute("snapshot-spill")]
        public decimal? SnapshotSpill {
            // The example shows 1855488 spilled beyond the reserve.
            get { return this.SnapshotSpillField; }
            set {
                this.SnapshotSpillField = value;
                this.SnapshotSpillSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the total volume occupied by data outside of the Snapshot copy reserve.
        /// </summary>
        [XmlElementAttribute("snapshot-spill-percent")]
        public int? SnapshotSpillPercent {
            get { return this.SnapshotSpillPercentField; }
            set {
                this.SnapshotSpillPercentField = value;
                this.SnapshotSpillPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Size of the Tape backup metadata consumed in this volume.
        /// </summary>
        [XmlElementAttribute("tape-backup-metadata")]
        public decimal? TapeBackupMetadata {
            get { return this.TapeBackupMetadataField; }
            set {
                this.TapeBackupMetadataField = value;
                this.TapeBackupMetadataSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the total volume size that is used by the Tape backup<br />metadata.This is not shown in the output if it is 0.
        /// </summary>
        [XmlElementAttribute("tape-backup-metadata-percent")]
        public int? TapeBackupMetadataPercent {
            // Per the summary, zero is not shown, so null here may stand for 0.
            get { return this.TapeBackupMetadataPercentField; }
            set {
                this.TapeBackupMetadataPercentField = value;
                this.TapeBackupMetadataPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Total of all space used in the volume.
        /// </summary>
        [XmlElementAttribute("total-used")]
        public decimal? TotalUsed {
            get { return this.TotalUsedField; }
            set {
                this.TotalUsedField = value;
                this.TotalUsedSpecified = true;
            }
        }
        
        /// <summary>
        /// Total percentage of allocated space used on this volume.
        /// </summary>
        [XmlElementAttribute("total-used-percent")]
        public long? TotalUsedPercent {
            // Held as a long, unlike most of the percent fields.
            get { return this.TotalUsedPercentField; }
            set {
                this.TotalUsedPercentField = value;
                this.TotalUsedPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Size of the user data consumed in this volume.
        /// </summary>
        [XmlElementAttribute("user-data")]
        public decimal? UserData {
            get { return this.UserDataField; }
            set {
                this.UserDataField = value;
                this.UserDataSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of the total volume size that is used by the user data.
        /// </summary>
        [XmlElementAttribute("user-data-percent")]
        public long? UserDataPercent {
            // Held as a long, like TotalUsedPercent.
            get { return this.UserDataPercentField; }
            set {
                this.UserDataPercentField = value;
                this.UserDataPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Name of the volume the space information represents.
        /// </summary>
        [XmlElementAttribute("volume")]
        public string Volume {
            // Together with Vserver this names the volume the record describes.
            get { return this.VolumeField; }
            set { this.VolumeField = value; }
        }
        
        /// <summary>
        /// Name of the Vserver.
        /// </summary>
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
        #endregion properties
    }
}
