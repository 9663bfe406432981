using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Snapshot {
    [XmlRoot("snapshot-info")]
    public partial class SnapshotInfo: NaSerializable {
        private long? AccessTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AccessTimeSpecified;
        private bool? BusyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BusySpecified;
        private bool? ContainsLunClonesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContainsLunClonesSpecified;
        private long? CumulativePercentageOfTotalBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CumulativePercentageOfTotalBlocksSpecified;
        private long? CumulativePercentageOfUsedBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CumulativePercentageOfUsedBlocksSpecified;
        private long? CumulativeTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CumulativeTotalSpecified;
        private string DependencyField;
        private bool? Is7ModeSnapshotField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Is7ModeSnapshotSpecified;
        private bool? IsConstituentSnapshotField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConstituentSnapshotSpecified;
        private string NameField;
        private long? PercentageOfTotalBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageOfTotalBlocksSpecified;
        private long? PercentageOfUsedBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageOfUsedBlocksSpecified;
        private string SnapmirrorLabelField;
        private string SnapshotInstanceUuidField;
        private GaldaLor.Filer.Vserver.Snapshot.SnapshotOwner[] SnapshotOwnersListField;
        private string SnapshotVersionUuidField;
        private string StateField;
        private long? TotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalSpecified;
        private string VolumeProvenanceUuidField;
        /// <summary>
        /// Last access time of the snapshot.
        /// </summary>
        [XmlElement("access-time")]
        public long? AccessTime {
            // Raw number as returned, and no time conversion is done here.
            get {
                return this.AccessTimeField;
            }
            set {
                this.AccessTimeField = value;
                // Any assignment, null included, raises the matching Specified flag. The same
                // holds for every nullable value member below.
                this.AccessTimeSpecified = true;
            }
        }

        /// <summary>
        /// If true then the snapshot is locked for writing.
        /// </summary>
        [XmlElement("busy")]
        public bool? Busy {
            get {
                return this.BusyField;
            }
            set {
                this.BusyField = value;
                this.BusySpecified = true;
            }
        }

        /// <summary>
        /// If true then the snapshot might have LUN(s) backed by file.
        /// </summary>
        [XmlElement("contains-lun-clones")]
        public bool? ContainsLunClones {
            get {
                return this.ContainsLunClonesField;
            }
            set {
                this.ContainsLunClonesField = value;
                this.ContainsLunClonesSpecified = true;
            }
        }

        /// <summary>
        /// Cumulative sum of snapshot's percentage of total in this and all the
        /// previous snapshots.
        /// </summary>
        [XmlElement("cumulative-percentage-of-total-blocks")]
        public long? CumulativePercentageOfTotalBlocks {
            // Running sum over this and earlier snapshots. Per-snapshot PercentageOfTotalBlocks of
            // 2, 3 and 5 give 2, 5 and 10 here. Whole numbers only, since the type is long.
            get {
                return this.CumulativePercentageOfTotalBlocksField;
            }
            set {
                this.CumulativePercentageOfTotalBlocksField = value;
                this.CumulativePercentageOfTotalBlocksSpecified = true;
            }
        }

        /// <summary>
        /// Cumulative sum of snapshot's percentage of used in this and all the
        /// previous snapshots.
        /// </summary>
        [XmlElement("cumulative-percentage-of-used-blocks")]
        public long? CumulativePercentageOfUsedBlocks {
            // Same running sum over PercentageOfUsedBlocks. Per-snapshot values 1, 4 and 2 give 1,
            // 5 and 7.
            get {
                return this.CumulativePercentageOfUsedBlocksField;
            }
            set {
                this.CumulativePercentageOfUsedBlocksField = value;
                this.CumulativePercentageOfUsedBlocksSpecified = true;
            }
        }

        /// <summary>
        /// Cumulative sum of snapshot's total in this and all the previous
        /// snapshots.
        /// </summary>
        [XmlElement("cumulative-total")]
        public long? CumulativeTotal {
            // Running sum of Total. Totals of 100, 250 and 50 blocks give 100, 350 and 400.
            get {
                return this.CumulativeTotalField;
            }
            set {
                this.CumulativeTotalField = value;
                this.CumulativeTotalSpecified = true;
            }
        }

        /// <summary>
        /// The dependency of this snapshot.
        /// </summary>
        [XmlElement("dependency")]
        public string Dependency {
            get {
                return this.DependencyField;
            }
            set {
                this.DependencyField = value;
            }
        }

        /// <summary>
        /// If true, the snapshot belongs to 7 Mode volume.
        /// </summary>
        [XmlElement("is-7-mode-snapshot")]
        public bool? Is7ModeSnapshot {
            get {
                return this.Is7ModeSnapshotField;
            }
            set {
                this.Is7ModeSnapshotField = value;
                this.Is7ModeSnapshotSpecified = true;
            }
        }

        /// <summary>
        /// If this value is true, then this snapshot is a consistency point
        /// associated with a constituent of a FlexGroup volume.
        /// </summary>
        [XmlElement("is-constituent-snapshot")]
        public bool? IsConstituentSnapshot {
            get {
                return this.IsConstituentSnapshotField;
            }
            set {
                this.IsConstituentSnapshotField = value;
                this.IsConstituentSnapshotSpecified = true;
            }
        }

        /// <summary>
        /// The unique instance name of a Snapshot™ copy.
        /// </summary>
        [XmlElement("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        /// <summary>
        /// The percentage of blocks used by in the total attribute for this snapshot.
        /// </summary>
        [XmlElement("percentage-of-total-blocks")]
        public long? PercentageOfTotalBlocks {
            // Whole-number percentage, since the type is long.
            get {
                return this.PercentageOfTotalBlocksField;
            }
            set {
                this.PercentageOfTotalBlocksField = value;
                this.PercentageOfTotalBlocksSpecified = true;
            }
        }

        /// <summary>
        /// The percentage of blocks used by the active file system by this Snapshot™ copy.
        /// </summary>
        [XmlElement("percentage-of-used-blocks")]
        public long? PercentageOfUsedBlocks {
            get {
                return this.PercentageOfUsedBlocksField;
            }
            set {
                this.PercentageOfUsedBlocksField = value;
                this.PercentageOfUsedBlocksSpecified = true;
            }
        }

        /// <summary>
        /// The snapmirror-label assigned to this snapshot. This is a term
        /// common across policies and controls properties around
        /// snapmirror-snapshots, like, preservation.
        /// </summary>
        [XmlElement("snapmirror-label")]
        public string SnapmirrorLabel {
            get {
                return this.SnapmirrorLabelField;
            }
            set {
                this.SnapmirrorLabelField = value;
            }
        }

        /// <summary>
        /// The unique instance name of a Snapshot™ copy.
        /// Once a Snapshot™ copy is created the instance-uuid does not change.<br>
        /// The instance-uuid is a concatenation of the constituent instance and
        /// consistency point number.
        /// </summary>
        [XmlElement("snapshot-instance-uuid")]
        public string SnapshotInstanceUuid {
            // Stable for the snapshot's life. Use it rather than SnapshotVersionUuid to match the
            // same copy across restores.
            get {
                return this.SnapshotInstanceUuidField;
            }
            set {
                this.SnapshotInstanceUuidField = value;
            }
        }

        /// <summary>
        /// The list of owners for this snapshot.
        /// </summary>
        [XmlArray("snapshot-owners-list")]
        [XmlArrayItem("snapshot-owner")]
        public GaldaLor.Filer.Vserver.Snapshot.SnapshotOwner[] SnapshotOwnersList {
            // Wrapper snapshot-owners-list holds one snapshot-owner per entry. It is null when
            // absent.
            get {
                return this.SnapshotOwnersListField;
            }
            set {
                this.SnapshotOwnersListField = value;
            }
        }

        /// <summary>
        /// The unique version of the Snapshot™ copy that changes with each
        /// restore operation.<br>
        /// When a Snapshot™ copy is restored this value changes to a unique
        /// name that contains the timestamp.
        /// </summary>
        [XmlElement("snapshot-version-uuid")]
        public string SnapshotVersionUuid {
            // Changes on each restore, so a stored value stops matching once the copy is restored.
            get {
                return this.SnapshotVersionUuidField;
            }
            set {
                this.SnapshotVersionUuidField = value;
            }
        }

        /// <summary>
        /// The state of the snapshot.
        /// </summary>
        [XmlElement("state")]
        public string State {
            // Free text as returned, and no states are enumerated here.
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }

        /// <summary>
        /// The total blocks used by this snapshot.<br>
        /// This only accounts for blocks that are unique to this Snapshot
        /// and has no other snapshot that is using them.
        /// </summary>
        [XmlElement("total")]
        public long? Total {
            // Only blocks unique to this snapshot count. CumulativeTotal is the running sum of
            // this value.
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
                this.TotalSpecified = true;
            }
        }

        /// <summary>
        /// Unique identifier associated with the volume that this snapshot
        /// belongs.
        /// </summary>
        [XmlElement("volume-provenance-uuid")]
        public string VolumeProvenanceUuid {
            get {
                return this.VolumeProvenanceUuidField;
            }
            set {
                this.VolumeProvenanceUuidField = value;
            }
        }
    }
}
