/*
 * Maps a space-info element reporting how the space in one volume of a vserver is divided among
 * user data, snapshot reserve, several kinds of metadata and totals. Each category is a pair of an
 * absolute amount, stored as a nullable decimal, and a percentage, stored as a nullable int or,
 * for physical-used, total-used and user-data, a nullable long. Every numeric property pairs with
 * a public Specified flag that XmlSerializer sets while reading and consults while writing, and
 * each setter also raises that flag. The class only carries values; it does not add, compare or
 * recompute any of them.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.Volume {
    [XmlRoot("space-info")]
    public partial class SpaceInfo : NaSerializable
    {
        /// <summary>
        /// Amounts are decimal rather than long, so an amount above long.MaxValue, about 9.2e18,
        /// still parses; a non-numeric element makes deserialization fail.
        /// </summary>
        private global::System.Nullable<decimal> DedupeMetafilesField;
        /// <summary>
        /// Specified flags are public so that XmlSerializer finds them by the
        /// property-name-plus-Specified convention, and XmlIgnore keeps them from being written as
        /// elements of their own.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesSpecified;
        /// <summary>
        /// Most percentages are int, so a reply value outside the int range raises an error when
        /// this element is read.
        /// </summary>
        private global::System.Nullable<int> DedupeMetafilesPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesPercentSpecified;
        private global::System.Nullable<decimal> DedupeMetafilesTemporaryField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesTemporarySpecified;
        private global::System.Nullable<int> DedupeMetafilesTemporaryPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesTemporaryPercentSpecified;
        /// <summary>
        /// Filesystem, performance, quota, SnapMirror and tape backup metadata each get an amount
        /// and percent pair, laid out the same way as the dedupe fields above.
        /// </summary>
        private global::System.Nullable<decimal> FilesystemMetadataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesystemMetadataSpecified;
        private global::System.Nullable<int> FilesystemMetadataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesystemMetadataPercentSpecified;
        private global::System.Nullable<decimal> InodesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodesSpecified;
        private global::System.Nullable<int> InodesPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodesPercentSpecified;
        private global::System.Nullable<decimal> PerformanceMetadataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformanceMetadataSpecified;
        private global::System.Nullable<int> PerformanceMetadataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformanceMetadataPercentSpecified;
        private global::System.Nullable<decimal> PhysicalUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalUsedSpecified;
        /// <summary>
        /// The physical-used, total-used and user-data percentages are long while the other eleven
        /// are int, so code that handles them together cannot assume one numeric type.
        /// </summary>
        private global::System.Nullable<long> PhysicalUsedPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalUsedPercentSpecified;
        private global::System.Nullable<decimal> QuotaMetafilesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuotaMetafilesSpecified;
        private global::System.Nullable<int> QuotaMetafilesPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuotaMetafilesPercentSpecified;
        private global::System.Nullable<decimal> SnapmirrorMetadataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapmirrorMetadataSpecified;
        private global::System.Nullable<int> SnapmirrorMetadataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapmirrorMetadataPercentSpecified;
        /// <summary>
        /// Snapshot reserve, its unusable part and spill each have their own amount, percent and
        /// two flags, giving four members per category.
        /// </summary>
        private global::System.Nullable<decimal> SnapshotReserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotReserveSpecified;
        private global::System.Nullable<int> SnapshotReservePercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotReservePercentSpecified;
        private global::System.Nullable<decimal> SnapshotReserveUnusableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotReserveUnusableSpecified;
        private global::System.Nullable<int> SnapshotReserveUnusablePercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotReserveUnusablePercentSpecified;
        private global::System.Nullable<decimal> SnapshotSpillField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotSpillSpecified;
        private global::System.Nullable<int> SnapshotSpillPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotSpillPercentSpecified;
        private global::System.Nullable<decimal> TapeBackupMetadataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TapeBackupMetadataSpecified;
        private global::System.Nullable<int> TapeBackupMetadataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TapeBackupMetadataPercentSpecified;
        private global::System.Nullable<decimal> TotalUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalUsedSpecified;
        private global::System.Nullable<long> TotalUsedPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalUsedPercentSpecified;
        private global::System.Nullable<decimal> UserDataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserDataSpecified;
        private global::System.Nullable<long> UserDataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserDataPercentSpecified;
        /// <summary>
        /// Volume and vserver are the only string members and have no flags; each is null when
        /// absent from the reply and omitted on write when null.
        /// </summary>
        private string VolumeField;
        private string VserverField;
        /// <summary>
        /// Space used by deduplication metafiles
        /// </summary>
        [XmlElement("dedupe-metafiles")]
        
        public global::System.Nullable<decimal> DedupeMetafiles {
            get {
                return this.DedupeMetafilesField;
            }
            // Assigning marks DedupeMetafilesSpecified true, even for null. For example,
            // DedupeMetafiles = 4096 writes dedupe-metafiles with 4096, while a never-assigned
            // amount is left out, and nothing in the class clears the flag.
            set {
                this.DedupeMetafilesField = value;
                this.DedupeMetafilesSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of space used by deduplication metafiles
        /// </summary>
        [XmlElement("dedupe-metafiles-percent")]
        
        public global::System.Nullable<int> DedupeMetafilesPercent {
            // Reading never touches the flag, so a getter returning null can mean either that the
            // reply lacked the element or that null was assigned afterwards; the flag tells the
            // two apart.
            get {
                return this.DedupeMetafilesPercentField;
            }
            set {
                this.DedupeMetafilesPercentField = value;
                this.DedupeMetafilesPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space used by temporary deduplication
        /// </summary>
        [XmlElement("dedupe-metafiles-temporary")]
        
        public global::System.Nullable<decimal> DedupeMetafilesTemporary {
            // Temporary deduplication space is a separate amount from DedupeMetafiles, and nothing
            // here adds one into the other.
            get {
                return this.DedupeMetafilesTemporaryField;
            }
            set {
                this.DedupeMetafilesTemporaryField = value;
                this.DedupeMetafilesTemporarySpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of metadata space used by temporary
        /// </summary>
        [XmlElement("dedupe-metafiles-temporary-percent")]
        
        public global::System.Nullable<int> DedupeMetafilesTemporaryPercent {
            get {
                return this.DedupeMetafilesTemporaryPercentField;
            }
            // The percentage is held independently of the amount. Setting one does not set or
            // recompute the other, so both must be assigned when building a space-info by hand.
            set {
                this.DedupeMetafilesTemporaryPercentField = value;
                this.DedupeMetafilesTemporaryPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space used for file system metadata include
        /// </summary>
        [XmlElement("filesystem-metadata")]
        
        public global::System.Nullable<decimal> FilesystemMetadata {
            get {
                return this.FilesystemMetadataField;
            }
            // FilesystemMetadata's setter sets its flag on every assignment, so reassigning the
            // same value is harmless and keeps the element in the output.
            set {
                this.FilesystemMetadataField = value;
                this.FilesystemMetadataSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of space used for file system metadat
        /// </summary>
        [XmlElement("filesystem-metadata-percent")]
        
        public global::System.Nullable<int> FilesystemMetadataPercent {
            // Percent values are whole numbers; XML such as 12.5 in this element cannot parse into
            // an int and fails the read.
            get {
                return this.FilesystemMetadataPercentField;
            }
            set {
                this.FilesystemMetadataPercentField = value;
                this.FilesystemMetadataPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space used by storing inode files. Also known a
        /// </summary>
        [XmlElement("inodes")]
        
        public global::System.Nullable<decimal> Inodes {
            get {
                return this.InodesField;
            }
            // As with the other amounts, setting Inodes raises InodesSpecified. For example,
            // reading inodes 1024 from a reply yields Inodes 1024 with the flag true, while a
            // reply without inodes keeps null and false.
            set {
                this.InodesField = value;
                this.InodesSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of space used by storing inode files
        /// </summary>
        [XmlElement("inodes-percent")]
        
        public global::System.Nullable<int> InodesPercent {
            get {
                return this.InodesPercentField;
            }
            set {
                this.InodesPercentField = value;
                this.InodesPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space used by performance metadata files
        /// </summary>
        [XmlElement("performance-metadata")]
        
        public global::System.Nullable<decimal> PerformanceMetadata {
            get {
                return this.PerformanceMetadataField;
            }
            // PerformanceMetadata's setter raises only PerformanceMetadataSpecified; the matching
            // percent stays unspecified until it too is assigned.
            set {
                this.PerformanceMetadataField = value;
                this.PerformanceMetadataSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of space used by performance metadata
        /// </summary>
        [XmlElement("performance-metadata-percent")]
        
        public global::System.Nullable<int> PerformanceMetadataPercent {
            get {
                return this.PerformanceMetadataPercentField;
            }
            // For an int percentage such as 15, assigning 15 sets both the value and
            // PerformanceMetadataPercentSpecified, producing performance-metadata-percent with 15
            // on write.
            set {
                this.PerformanceMetadataPercentField = value;
                this.PerformanceMetadataPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Actual amount of total physical norm-level block
        /// </summary>
        [XmlElement("physical-used")]
        
        public global::System.Nullable<decimal> PhysicalUsed {
            // Physical used is an amount alongside TotalUsed. The class keeps both as received and
            // does not check either against the sum of the category amounts.
            get {
                return this.PhysicalUsedField;
            }
            set {
                this.PhysicalUsedField = value;
                this.PhysicalUsedSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of actual total physical norm-level bl
        /// </summary>
        [XmlElement("physical-used-percent")]
        
        public global::System.Nullable<long> PhysicalUsedPercent {
            get {
                return this.PhysicalUsedPercentField;
            }
            // This is a long percentage, so values up to long.MaxValue parse here, unlike the int
            // percentages; the setter raises PhysicalUsedPercentSpecified the same way as the
            // others.
            set {
                this.PhysicalUsedPercentField = value;
                this.PhysicalUsedPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space used by Quotas metadata files
        /// </summary>
        [XmlElement("quota-metafiles")]
        
        public global::System.Nullable<decimal> QuotaMetafiles {
            get {
                return this.QuotaMetafilesField;
            }
            // Quota metafile space follows the same amount-and-flag rule, so assigning it in code
            // before serializing is what makes quota-metafiles appear in the output.
            set {
                this.QuotaMetafilesField = value;
                this.QuotaMetafilesSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of metadata space used by Quotas Meta
        /// </summary>
        [XmlElement("quota-metafiles-percent")]
        
        public global::System.Nullable<int> QuotaMetafilesPercent {
            get {
                return this.QuotaMetafilesPercentField;
            }
            set {
                this.QuotaMetafilesPercentField = value;
                this.QuotaMetafilesPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space used by SnapMirror metadata files
        /// </summary>
        [XmlElement("snapmirror-metadata")]
        
        public global::System.Nullable<decimal> SnapmirrorMetadata {
            get {
                return this.SnapmirrorMetadataField;
            }
            // SnapmirrorMetadata's setter sets only its own flag, and the percentages and totals
            // keep their earlier state.
            set {
                this.SnapmirrorMetadataField = value;
                this.SnapmirrorMetadataSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of space used by SnapMirror metadata files
        /// </summary>
        [XmlElement("snapmirror-metadata-percent")]
        
        public global::System.Nullable<int> SnapmirrorMetadataPercent {
            get {
                return this.SnapmirrorMetadataPercentField;
            }
            set {
                this.SnapmirrorMetadataPercentField = value;
                this.SnapmirrorMetadataPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space saved for the snapshots of the FlexVol. T
        /// </summary>
        [XmlElement("snapshot-reserve")]
        
        public global::System.Nullable<decimal> SnapshotReserve {
            // The reserve amount, its unusable part and the spill beyond it are three separate
            // elements. No relation among them is enforced, so one may be present while the others
            // are null.
            get {
                return this.SnapshotReserveField;
            }
            set {
                this.SnapshotReserveField = value;
                this.SnapshotReserveSpecified = true;
            }
        }
        
        /// <summary>
        /// Percent of space saved for Snapshot(tm) copies
        /// </summary>
        [XmlElement("snapshot-reserve-percent")]
        
        public global::System.Nullable<int> SnapshotReservePercent {
            get {
                return this.SnapshotReservePercentField;
            }
            // Snapshot reserve percent is a whole-number int, and the reported value is stored as
            // is, with no clamp to 0 through 100.
            set {
                this.SnapshotReservePercentField = value;
                this.SnapshotReservePercentSpecified = true;
            }
        }
        
        /// <summary>
        /// The space from the Snapshot(tm) reserve that is
        /// </summary>
        [XmlElement("snapshot-reserve-unusable")]
        
        public global::System.Nullable<decimal> SnapshotReserveUnusable {
            get {
                return this.SnapshotReserveUnusableField;
            }
            set {
                this.SnapshotReserveUnusableField = value;
                this.SnapshotReserveUnusableSpecified = true;
            }
        }
        
        /// <summary>
        /// The percentage of the Snapshot(tm) reserve that 
        /// </summary>
        [XmlElement("snapshot-reserve-unusable-percent")]
        
        public global::System.Nullable<int> SnapshotReserveUnusablePercent {
            get {
                return this.SnapshotReserveUnusablePercentField;
            }
            // The unusable reserve percent is independent of SnapshotReservePercent, and neither
            // limits the other in this class.
            set {
                this.SnapshotReserveUnusablePercentField = value;
                this.SnapshotReserveUnusablePercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space used by the active file system that is bey
        /// </summary>
        [XmlElement("snapshot-spill")]
        
        public global::System.Nullable<decimal> SnapshotSpill {
            get {
                return this.SnapshotSpillField;
            }
            set {
                // The spill setter raises SnapshotSpillSpecified, so a value of 0 assigned in code
                // is still written, since the flag rather than the value decides.
                this.SnapshotSpillField = value;
                this.SnapshotSpillSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of space used by the active file syst
        /// </summary>
        [XmlElement("snapshot-spill-percent")]
        
        public global::System.Nullable<int> SnapshotSpillPercent {
            get {
                return this.SnapshotSpillPercentField;
            }
            set {
                this.SnapshotSpillPercentField = value;
                this.SnapshotSpillPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space used by the files that control backups to
        /// </summary>
        [XmlElement("tape-backup-metadata")]
        
        public global::System.Nullable<decimal> TapeBackupMetadata {
            get {
                return this.TapeBackupMetadataField;
            }
            // Tape backup metadata follows the same pattern. Its element name is fixed by the
            // attribute, so renaming the property leaves the XML unchanged.
            set {
                this.TapeBackupMetadataField = value;
                this.TapeBackupMetadataSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of metadata space used by the files t
        /// </summary>
        [XmlElement("tape-backup-metadata-percent")]
        
        public global::System.Nullable<int> TapeBackupMetadataPercent {
            get {
                return this.TapeBackupMetadataPercentField;
            }
            // Once assigned, TapeBackupMetadataPercentSpecified stays true; to drop the element
            // from a later write, set the public flag to false directly.
            set {
                this.TapeBackupMetadataPercentField = value;
                this.TapeBackupMetadataPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Total space used in the volume
        /// </summary>
        [XmlElement("total-used")]
        
        public global::System.Nullable<decimal> TotalUsed {
            // TotalUsed is taken from the XML, not computed from the category fields here. For
            // example, user-data 700 and snapshot-reserve 300 do not make TotalUsed 1000 unless
            // total-used says so.
            get {
                return this.TotalUsedField;
            }
            set {
                this.TotalUsedField = value;
                this.TotalUsedSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of total space used in the volume
        /// </summary>
        [XmlElement("total-used-percent")]
        
        public global::System.Nullable<long> TotalUsedPercent {
            get {
                return this.TotalUsedPercentField;
            }
            // Setting TotalUsedPercent marks its flag. Because it is a long it can take a long
            // directly, while the int percentages need values within the int range.
            set {
                this.TotalUsedPercentField = value;
                this.TotalUsedPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Space used by the user data for this volume
        /// </summary>
        [XmlElement("user-data")]
        
        public global::System.Nullable<decimal> UserData {
            get {
                return this.UserDataField;
            }
            // UserData's setter raises UserDataSpecified, so code copying values between SpaceInfo
            // objects carries the specified state only for the properties it actually assigns.
            set {
                this.UserDataField = value;
                this.UserDataSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of space used by the user data for th
        /// </summary>
        [XmlElement("user-data-percent")]
        
        public global::System.Nullable<long> UserDataPercent {
            get {
                return this.UserDataPercentField;
            }
            set {
                this.UserDataPercentField = value;
                this.UserDataPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Volume name
        /// </summary>
        [XmlElement("volume")]
        
        
        public string Volume {
            get {
                return this.VolumeField;
            }
            // Vserver and volume together name the volume the figures belong to. They are strings
            // with no flag and are written only when non-null.
            set {
                this.VolumeField = value;
            }
        }
        
        /// <summary>
        /// Vserver name
        /// </summary>
        [XmlElement("vserver")]
        
        
        public string Vserver {
            get {
                return this.VserverField;
            }
            // An empty vserver string still writes an empty vserver element, unlike null, which
            // omits it.
            set {
                this.VserverField = value;
            }
        }
    }
}
