/*
 * Volume attributes are mapped to XML in two records: performance settings and mirror state. Both
 * are property bags over private fields. Every nullable member has a public Specified flag that
 * its setter raises, and XmlSerializer reads that flag to decide whether to write the element. An
 * instance built in code therefore writes only the members that were assigned, because each flag
 * starts false. Some settings are typed as strings even though their names read like flags.
 */
namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    /// Performance related attributes of the volume
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("volume-performance-attributes")]
    public partial class VolumePerformanceAttributes : GaldaLor.NaSerializable {
        /// <summary>
        /// ExtentEnabled is a string, unlike the bool FcDelegsEnabled, so its value is whatever
        /// text the XML holds, and a bool comparison does not apply to it.
        /// </summary>
        private string ExtentEnabledField;
        private bool? FcDelegsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FcDelegsEnabledSpecified;
        private bool? IsAtimeUpdateEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAtimeUpdateEnabledSpecified;
        /// <summary>
        /// The block count is a nullable int without a range check; a value above 2147483647 in
        /// max-write-alloc-blocks does not fit an int, so XmlSerializer fails to read it.
        /// </summary>
        private int? MaxWriteAllocBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxWriteAllocBlocksSpecified;
        private bool? MinimalReadAheadField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinimalReadAheadSpecified;
        /// <summary>
        /// ReadRealloc is also kept as text with no fixed set of values in this class.
        /// </summary>
        private string ReadReallocField;
        [global::System.Xml.Serialization.XmlElementAttribute("extent-enabled")]
        public string ExtentEnabled {
            get {
                return this.ExtentEnabledField;
            }
            set {
                this.ExtentEnabledField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("fc-delegs-enabled")]
        public bool? FcDelegsEnabled {
            get {
                return this.FcDelegsEnabledField;
            }
            set {
                this.FcDelegsEnabledField = value;
                // The flag is raised even when null is assigned, so setting FcDelegsEnabled = null
                // leaves FcDelegsEnabledSpecified true.
                this.FcDelegsEnabledSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-atime-update-enabled")]
        public bool? IsAtimeUpdateEnabled {
            get {
                return this.IsAtimeUpdateEnabledField;
            }
            set {
                this.IsAtimeUpdateEnabledField = value;
                this.IsAtimeUpdateEnabledSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("max-write-alloc-blocks")]
        public int? MaxWriteAllocBlocks {
            get {
                return this.MaxWriteAllocBlocksField;
            }
            set {
                this.MaxWriteAllocBlocksField = value;
                // As with the other members, only an assignment raises
                // MaxWriteAllocBlocksSpecified, and nothing in this class lowers it again.
                this.MaxWriteAllocBlocksSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("minimal-read-ahead")]
        public bool? MinimalReadAhead {
            get {
                return this.MinimalReadAheadField;
            }
            set {
                this.MinimalReadAheadField = value;
                this.MinimalReadAheadSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("read-realloc")]
        public string ReadRealloc {
            get {
                return this.ReadReallocField;
            }
            set {
                this.ReadReallocField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>Mirror related attributes of the volume.</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("volume-mirror-attributes")]
    public partial class VolumeMirrorAttributes : GaldaLor.NaSerializable {
        /// <summary>
        /// The four mirror kind flags are separate nullable bools; nothing here makes them
        /// exclusive, so more than one can be true at once.
        /// </summary>
        private bool? IsDataProtectionMirrorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDataProtectionMirrorSpecified;
        private bool? IsLoadSharingMirrorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLoadSharingMirrorSpecified;
        private bool? IsMoveMirrorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMoveMirrorSpecified;
        private bool? IsReplicaVolumeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReplicaVolumeSpecified;
        /// <summary>
        /// MirrorTransferInProgress has three states: true, false, or null with the flag false when
        /// the XML omitted it.
        /// </summary>
        private bool? MirrorTransferInProgressField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MirrorTransferInProgressSpecified;
        /// <summary>
        /// The snapshot id is a nullable int; null with RedirectSnapshotIdSpecified false means no
        /// redirect-snapshot-id was given, which is a different case from 0.
        /// </summary>
        private int? RedirectSnapshotIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RedirectSnapshotIdSpecified;
        [global::System.Xml.Serialization.XmlElementAttribute("is-data-protection-mirror")]
        public bool? IsDataProtectionMirror {
            get {
                return this.IsDataProtectionMirrorField;
            }
            set {
                this.IsDataProtectionMirrorField = value;
                this.IsDataProtectionMirrorSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-load-sharing-mirror")]
        public bool? IsLoadSharingMirror {
            get {
                return this.IsLoadSharingMirrorField;
            }
            set {
                this.IsLoadSharingMirrorField = value;
                this.IsLoadSharingMirrorSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-move-mirror")]
        public bool? IsMoveMirror {
            get {
                return this.IsMoveMirrorField;
            }
            set {
                this.IsMoveMirrorField = value;
                this.IsMoveMirrorSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-replica-volume")]
        public bool? IsReplicaVolume {
            get {
                return this.IsReplicaVolumeField;
            }
            set {
                this.IsReplicaVolumeField = value;
                this.IsReplicaVolumeSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("mirror-transfer-in-progress")]
        public bool? MirrorTransferInProgress {
            get {
                return this.MirrorTransferInProgressField;
            }
            set {
                this.MirrorTransferInProgressField = value;
                this.MirrorTransferInProgressSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("redirect-snapshot-id")]
        public int? RedirectSnapshotId {
            get {
                return this.RedirectSnapshotIdField;
            }
            set {
                this.RedirectSnapshotIdField = value;
                // Assigning any value, null included, marks the id as specified from then on.
                this.RedirectSnapshotIdSpecified = true;
            }
        }
    }
}
