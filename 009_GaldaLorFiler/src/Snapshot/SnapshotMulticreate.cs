namespace GaldaLor.Filer.Snapshot {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the snapshot-multicreate element, which extends NaApi.
    /// </summary>
    [XmlRoot("snapshot-multicreate")]
    public partial class SnapshotMulticreate : NaApi<SnapshotMulticreateResult> {
        private Nullable<Boolean> CleanupField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CleanupSpecified;
        private String SnapshotField;
        private String[] VolumeNamesField;

        /// <summary>
        /// Initializes a new instance of the SnapshotMulticreate class.
        /// </summary>
        public SnapshotMulticreate() {
        }

        /// <summary>
        /// Gets or sets the cleanup value for this snapshot-multicreate.
        /// </summary>
        [XmlElement("cleanup")]
        public Nullable<Boolean> Cleanup {
            get { return CleanupField; }
            set {
                // Any assignment, null included, sets the Specified flag for cleanup. The setter
                // never clears it.
                this.CleanupField = value;
                CleanupSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the snapshot value for this snapshot-multicreate.
        /// </summary>
        [XmlElement("snapshot")]
        public String Snapshot {
            get { return SnapshotField; }
            set { this.SnapshotField = value; }
        }
        /// <summary>
        /// Gets or sets the volume-names value for this snapshot-multicreate.
        /// </summary>
        [XmlArray("volume-names")]
        [XmlArrayItem("volume-name")]
        public String[] VolumeNames {
            // Each name is written as a volume-name element inside volume-names. Duplicates are
            // sent as given, and a null array omits the wrapper.
            get { return VolumeNamesField; }
            set { this.VolumeNamesField = value; }
        }
    }

    /// <summary>
    /// Represents the snapshot-multicreate results element, which extends ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapshotMulticreateResult : ApiResult {
        private VolumeIsSnapcreated[] VolumeIsSnapcreatedListField;

        /// <summary>
        /// Initializes a new instance of the SnapshotMulticreateResult class.
        /// </summary>
        public SnapshotMulticreateResult() {
        }

        /// <summary>
        /// Gets or sets the volume-is-snapcreated-list value for this snapshot-multicreate.
        /// </summary>
        [XmlArray("volume-is-snapcreated-list")]
        [XmlArrayItem("volume-is-snapcreated")]
        public VolumeIsSnapcreated[] VolumeIsSnapcreatedList {
            // The reply list is read as volume-is-snapcreated items. It stays null when the
            // wrapper is missing.
            get { return VolumeIsSnapcreatedListField; }
            set { this.VolumeIsSnapcreatedListField = value; }
        }
    }
}
