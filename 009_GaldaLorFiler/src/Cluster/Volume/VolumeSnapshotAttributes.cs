namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Snapshot attributes of volume
    /// </summary>
    [XmlRootAttribute("volume-snapshot-attributes")]
    public partial class VolumeSnapshotAttributes : GaldaLor.NaSerializable {
        private bool? AutoSnapshotsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoSnapshotsEnabledSpecified;
        private bool? SnapdirAccessEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapdirAccessEnabledSpecified;
        private bool? SnapshotCloneDependencyEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotCloneDependencyEnabledSpecified;
        private int? SnapshotCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotCountSpecified;
        private string SnapshotPolicyField;
        #region properties
        /// <summary>
        /// Volume is enabled for automatic snapshots?
        /// </summary>
        [XmlElementAttribute("auto-snapshots-enabled")]
        public bool? AutoSnapshotsEnabled {
            // Null after a read means the element was absent, which is distinct from false.
            get { return this.AutoSnapshotsEnabledField; }
            set {
                this.AutoSnapshotsEnabledField = value;
                // Assigning false still marks the flag, so false is sent explicitly.
                this.AutoSnapshotsEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// True if access to the .snapshot directory is enabled.
        /// </summary>
        [XmlElementAttribute("snapdir-access-enabled")]
        public bool? SnapdirAccessEnabled {
            get { return this.SnapdirAccessEnabledField; }
            set {
                this.SnapdirAccessEnabledField = value;
                this.SnapdirAccessEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// True if volume clone dependency on snapshots is enabled.
        /// </summary>
        [XmlElementAttribute("snapshot-clone-dependency-enabled")]
        public bool? SnapshotCloneDependencyEnabled {
            get { return this.SnapshotCloneDependencyEnabledField; }
            set {
                this.SnapshotCloneDependencyEnabledField = value;
                this.SnapshotCloneDependencyEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Number of snapshots that are taken on that volume.
        /// </summary>
        [XmlElementAttribute("snapshot-count")]
        public int? SnapshotCount {
            // Held as an int. Null means no count was returned, not zero snapshots.
            get { return this.SnapshotCountField; }
            set {
                this.SnapshotCountField = value;
                this.SnapshotCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Name of snapshot policy that controls when automatic snapshots are taken.
        /// </summary>
        [XmlElementAttribute("snapshot-policy")]
        public string SnapshotPolicy {
            // Null leaves the element out; the name is sent as given.
            get { return this.SnapshotPolicyField; }
            set { this.SnapshotPolicyField = value; }
        }
        #endregion properties
    }
}
