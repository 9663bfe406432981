namespace GaldaLor.Filer.Snapshot {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Some information about a snapshot.
    /// </summary>
    [XmlRoot("snapshot-info")]
    public partial class SnapshotInfo : NaSerializable {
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
        private string NameField;
        private long? PercentageOfTotalBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageOfTotalBlocksSpecified;
        private long? PercentageOfUsedBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageOfUsedBlocksSpecified;
        private string SnapmirrorLabelField;
        private string SnapshotInstanceUuidField;
        private SnapshotOwner[] SnapshotOwnersListField;
        private string SnapshotVersionUuidField;
        private string StateField;
        private long? TotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalSpecified;
        private string VolumeProvenanceUuidField;
        
        /// <summary>
        /// Creation time.
        /// </summary>
        [XmlElement("access-time")]
        public long? AccessTime {
            get {
                return this.AccessTimeField;
            }
            set {
                this.AccessTimeField = value;
                // Creation time as a raw long. No conversion to a date is done here.
                this.AccessTimeSpecified = true;
            }
        }
        
        /// <summary>
        /// Indicates whether the snapshot is currently being used.
        /// <ul>
        /// <li>If set to 'true', snapshot cannot be deleted.
        /// <li>If set to 'false', snapshot can be deleted. </ul>
        /// </summary>
        [XmlElement("busy")]
        public bool? Busy {
            get {
                return this.BusyField;
            }
            set {
                this.BusyField = value;
                // True blocks deletion. The reasons are in SnapshotOwnersList, and State reports
                // the same as "busy".
                this.BusySpecified = true;
            }
        }
        
        /// <summary>
        /// Indicates whether the snapshot contains inodes related to the LUN(s)
        /// in the Snapshot copy. This indicator is required when the volume on
        /// which the snapshot has been taken is moved to a different aggregate
        /// or reverted to different snapshot.
        /// </summary>
        [XmlElement("contains-lun-clones")]
        public bool? ContainsLunClones {
            get {
                return this.ContainsLunClonesField;
            }
            set {
                this.ContainsLunClonesField = value;
                // Checked when the volume is moved to another aggregate or reverted to a different
                // snapshot.
                this.ContainsLunClonesSpecified = true;
            }
        }
        
        /// <summary>
        /// Cumulative percentage of volume's or aggregate's total blocks used
        /// by this snapshot and all previous snapshots with respect to the
        /// volume or aggregate total. If the cumulative-total for all
        /// snapshots is greater than one hundred (due to the indirect use of
        /// blocks by the snapshots), the percentage of volume's or aggregate's
        /// total blocks taken by the snapshots is shown as "&gt;%100".
        /// </summary>
        [XmlElement("cumulative-percentage-of-total-blocks")]
        public long? CumulativePercentageOfTotalBlocks {
            get {
                return this.CumulativePercentageOfTotalBlocksField;
            }
            set {
                this.CumulativePercentageOfTotalBlocksField = value;
                // Sums this snapshot and all older ones, for example 5, 3 and 2 percent give 10
                // for the third. Indirect block use can push it above 100.
                this.CumulativePercentageOfTotalBlocksSpecified = true;
            }
        }
        
        /// <summary>
        /// Cummulative percentage of volume's or aggregate's used blocks used
        /// by this snapshot and all previous snapshots with respect to the
        /// volume or aggregate used blocks. If the cumulative-total for all
        /// snapshots is greater than one hundred (due to the indirect use of
        /// blocks by the snapshots), the percentage of volume's or aggregate's
        /// used blocks taken by the snapshots is shown as "&gt;%100".
        /// </summary>
        [XmlElement("cumulative-percentage-of-used-blocks")]
        public long? CumulativePercentageOfUsedBlocks {
            get {
                return this.CumulativePercentageOfUsedBlocksField;
            }
            set {
                this.CumulativePercentageOfUsedBlocksField = value;
                // Same running sum as the total-blocks figure, but measured against used blocks.
                // It can also exceed 100.
                this.CumulativePercentageOfUsedBlocksSpecified = true;
            }
        }
        
        /// <summary>
        /// Cumulative sum of this snapshot's blocks and all previous snapshots
        /// blocks. In short, blocks referenced by this snapshot and all older
        /// snapshots.
        /// </summary>
        [XmlElement("cumulative-total")]
        public long? CumulativeTotal {
            get {
                return this.CumulativeTotalField;
            }
            set {
                this.CumulativeTotalField = value;
                // Blocks referenced by this snapshot and every older one. For example, 400 older
                // blocks plus 250 here give 650.
                this.CumulativeTotalSpecified = true;
            }
        }
        
        /// <summary>
        /// Non-empty if other activities depend on snapshot.
        /// </summary>
        [XmlElement("dependency", IsNullable=false)]
        public string Dependency {
            get {
                return this.DependencyField;
            }
            set {
                // Non-empty text means other activities depend on the snapshot. Null or empty
                // means none.
                this.DependencyField = value;
            }
        }
        
        /// <summary>
        /// True if the snapshot was taken prior to a 7-to-cDOT transition.
        /// </summary>
        [XmlElement("is-7-mode-snapshot")]
        public bool? Is7ModeSnapshot {
            get {
                return this.Is7ModeSnapshotField;
            }
            set {
                this.Is7ModeSnapshotField = value;
                // True only for snapshots taken before a 7-to-cDOT transition.
                this.Is7ModeSnapshotSpecified = true;
            }
        }
        
        /// <summary>
        /// Snapshot name.
        /// </summary>
        [XmlElement("name", IsNullable=false)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                // The name that SnapshotDelete.Snapshot takes.
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Percentage of volume's or aggregate's total blocks used by this
        /// snapshot. If the snapshot uses greater than one hundred percent of
        /// total blocks due to indirect block use, the volume's or
        /// aggregate's total blocks taken by the snapshot is shown as
        /// "&gt;%100".
        /// </summary>
        [XmlElement("percentage-of-total-blocks")]
        public long? PercentageOfTotalBlocks {
            get {
                return this.PercentageOfTotalBlocksField;
            }
            set {
                this.PercentageOfTotalBlocksField = value;
                // This snapshot alone, unlike the cumulative figures. It can still exceed 100
                // through indirect block use.
                this.PercentageOfTotalBlocksSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of volume's or aggregate's used space occupied by this
        /// snapshot. If the snapshot uses greater than one hundred percent of
        /// used space due to indirect block use, the volume's or aggregate's
        /// used space taken by the snapshot is shown as "&gt;%100".
        /// </summary>
        [XmlElement("percentage-of-used-blocks")]
        public long? PercentageOfUsedBlocks {
            get {
                return this.PercentageOfUsedBlocksField;
            }
            set {
                this.PercentageOfUsedBlocksField = value;
                // This snapshot's share of used space alone. It can exceed 100 through indirect
                // block use.
                this.PercentageOfUsedBlocksSpecified = true;
            }
        }
        
        /// <summary>
        /// The label defined by 'snapmirror.label' at the time of
        /// snapshot-create is attached to the Snapshot and stays with this
        /// Snapshot until it is deleted. This attribute is null if there is no
        /// SnapMirror label.
        /// </summary>
        [XmlElement("snapmirror-label", IsNullable=false)]
        public string SnapmirrorLabel {
            get {
                return this.SnapmirrorLabelField;
            }
            set {
                // Null when the snapshot carries no SnapMirror label.
                this.SnapmirrorLabelField = value;
            }
        }
        
        /// <summary>
        /// The instance UUID of the snapshot; assigned to every physically
        /// distinct Snapshot. `Instance' applies to snapshots. This does not
        /// apply to Snapshots restored to the active file system through
        /// sfsr. They have the same UUID as the old Snapshot.
        /// </summary>
        [XmlElement("snapshot-instance-uuid", IsNullable=false)]
        public string SnapshotInstanceUuid {
            get {
                return this.SnapshotInstanceUuidField;
            }
            set {
                // Snapshots restored to the active file system through sfsr keep the old
                // snapshot's value. This is the value SnapshotDelete.SnapshotInstanceUuid takes.
                this.SnapshotInstanceUuidField = value;
            }
        }
        
        /// <summary>
        /// If there are any entities which are blocking the deletion of a
        /// snapshot, the list of the entities' names is returned here. 
        /// <br>
        /// Possible values:
        /// <ul>
        /// <li> "busy,vol_clone_dependency" - Dependent volume clone(s): 
        /// <ol start="1" >
        /// <li> Volume name
        /// <li> Snapshot instance UUID
        /// <li> Snapshot version UUID
        /// <li> Snapshot name
        /// <li> Volume clone dependency instance UUID, if applicable
        /// <li> Volume clone dependency instance UUID busy reason, if
        /// applicable </ol>
        /// </li>
        /// <li> "busy,ss_clone_dependency" - Dependent deleted active volume
        /// snapshot
        /// <li> "busy,lun_clone" - LUN clone dependency
        /// <li> "busy,snapmirror" - SnapMirror is currently using this
        /// snapshot for replication or destination is not up-to-date with
        /// mirroring source
        /// <li> "busy,destination_qtree_snapmirror" - SnapMirror destination
        /// qtree is currently using this base snapshot for replication
        /// <li> "busy,qtree_snapmirror" - SnapMirror source qtree
        /// <li> "busy,tdlvc_clone" - Multiple FlexClone files or FlexClone
        /// LUNs
        /// <li> "busy,indep_flexclone" - Unsplit FlexClone files or FlexClone
        /// LUNs
        /// <li> "busy,destination_snapmirror" - This snapshot is associated
        /// with a SnapMirror destination
        /// <li> "busy,dlvc_clone_dependency" - Dependent dependent vm series
        /// clone:
        /// <ol start="1" >
        /// <li> Volume Name
        /// <li> Dependent vm series clone volume name
        /// <li> Snapshot instance UUID
        /// <li> Snapshot version UUID
        /// <li> Snapshot name
        /// <li> Volume clone dependency instance UUID, if applicable
        /// <li> Volume clone dependency instance UUID busy reason, if
        /// applicable </ol>
        /// </li>
        /// <li> "busy,vs_snapmirror" - Part of a vserver (such as snapshot
        /// corresponding to mirrordestination) snapmirror relationship
        /// <li> "no_snapmirror_check" - Called API will not check SnapMirror
        /// busy flag
        /// </li></ul>
        /// </summary>
        [XmlArray("snapshot-owners-list")]
        [XmlArrayItem("snapshot-owner")]
        public SnapshotOwner[] SnapshotOwnersList {
            get {
                return this.SnapshotOwnersListField;
            }
            set {
                // Entries are comma-joined reason text such as "busy,snapmirror". Null or empty
                // when nothing blocks deletion.
                this.SnapshotOwnersListField = value;
            }
        }
        
        /// <summary>
        /// The version UUID of the snapshot; assigned to physically distinct
        /// snapshot and to all restored (from `sfsr') copies made from it.
        /// This allows version specific dependency checking.
        /// `Version' applies to snapshots restored to the active file system
        /// through sfsr.
        /// </summary>
        [XmlElement("snapshot-version-uuid", IsNullable=false)]
        public string SnapshotVersionUuid {
            get {
                return this.SnapshotVersionUuidField;
            }
            set {
                // Shared by a snapshot and every copy restored from it through sfsr, so it is not
                // a unique key.
                this.SnapshotVersionUuidField = value;
            }
        }
        
        /// <summary>
        /// The busy status of the snapshot:
        /// <ul>If set to 'busy', snapshot cannot be deleted.
        /// <li>If set to 'valid', snapshot can be deleted. </ul>
        /// Possible values:
        /// <ul>
        /// <li> "busy" - Snapshot is referenced by 1 or more internal process
        /// <li> "valid" - Snapshot is available for deletion (i.e., no
        /// internal references) </ul>
        /// </summary>
        [XmlElement("state", IsNullable=false)]
        public string State {
            get {
                return this.StateField;
            }
            set {
                // "busy" means one or more internal references and no deletion. "valid" means it
                // can be deleted.
                this.StateField = value;
            }
        }
        
        /// <summary>
        /// The combined (active + snapshot) block usage up to and including
        /// this snapshot. This does not include the size of any snapshot
        /// reserve. If the cumulative usage total is greater than the file
        /// system size (due to the indirect use of blocks by the snapshots),
        /// the percentage of file system blocks taken by the snapshots is
        /// shown as "&gt;%100". This value applies only to Snapshots for a
        /// volume.
        /// </summary>
        [XmlElement("total")]
        public long? Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
                // Active plus snapshot blocks up to this one, without the snapshot reserve. It is
                // set only for volume snapshots.
                this.TotalSpecified = true;
            }
        }
        
        /// <summary>
        /// The volume provenance UUID of the snapshot; assigned to physically
        /// distinct Snapshot. `Instance' applies to snapshots. This does not
        /// apply to Snapshots restored to the active file system through
        /// sfsr. They have the same UUID as the old Snapshot.
        /// </summary>
        [XmlElement("volume-provenance-uuid", IsNullable=false)]
        public string VolumeProvenanceUuid {
            get {
                return this.VolumeProvenanceUuidField;
            }
            set {
                // Also shared with snapshots restored through sfsr, like SnapshotInstanceUuid.
                this.VolumeProvenanceUuidField = value;
            }
        }
    }
}
