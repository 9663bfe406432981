using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Volume {
    /// <summary>
    /// Creates a FlexScale volume (flexible volume or FlexGroup volume)<br/>
    /// Returns the jobid of the job started to create the volume.
    /// </summary>
    [XmlRoot("volume-create-async")]
    public partial class VolumeCreateAsync: GaldaLor.NaApi<VolumeCreateAsyncResult> {
        private string[] DataAggrListField;
        private bool? EnableSnapdiffField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableSnapdiffSpecified;
        private string ExportPolicyField;
        private long? GroupIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GroupIdSpecified;
        private bool? IsManagedByServiceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsManagedByServiceSpecified;
        private bool? IsNvfailEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNvfailEnabledSpecified;
        private string JunctionPathField;
        private decimal? MaxDataConstituentSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDataConstituentSizeSpecified;
        private decimal? MaxDirSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDirSizeSpecified;
        private decimal? MaxNamespaceConstituentSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxNamespaceConstituentSizeSpecified;
        private string NamespaceAggregateField;
        private string[] NamespaceMirrorAggrListField;
        private decimal? SizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeSpecified;
        private string SnapshotPolicyField;
        private string SpaceGuaranteeField;
        private string StorageServiceField;
        private string UnixPermissionsField;
        private long? UserIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserIdSpecified;
        private string VolumeCommentField;
        private string VolumeNameField;
        private string VolumeSecurityStyleField;
        private string VolumeStateField;
        private string VolumeTypeField;
        /// <summary>
        /// List of FlexVol names of the disparate data tier for a disparate
        /// FlexGroup.
        /// </summary>
        [XmlArray("data-aggr-list")]
        [XmlArrayItem("aggr-name")]
        public string[] DataAggrList {
            // A null array leaves data-aggr-list out of the request, while an empty array still
            // writes an empty wrapper element.
            get {
                return this.DataAggrListField;
            }
            set {
                this.DataAggrListField = value;
            }
        }

        /// <summary>
        /// Enables or disables the snapshot difference computation engine.
        /// It is turned ON by default for new flexible volumes and
        /// FlexGroup volume.
        /// </summary>
        [XmlElement("enable-snapdiff")]
        public bool? EnableSnapdiff {
            get {
                return this.EnableSnapdiffField;
            }
            set {
                this.EnableSnapdiffField = value;
                // Any assignment, null included, raises EnableSnapdiffSpecified. The string
                // options in this class have no such flag and are left out only while null.
                this.EnableSnapdiffSpecified = true;
            }
        }

        /// <summary>
        /// This is the name of the export-policy to be associated
        /// with the volume at the time of creation.
        /// </summary>
        [XmlElement("export-policy")]
        public string ExportPolicy {
            get {
                return this.ExportPolicyField;
            }
            set {
                this.ExportPolicyField = value;
            }
        }

        /// <summary>
        /// This is the group id of the volume at the time of creation.
        /// </summary>
        [XmlElement("group-id")]
        public long? GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
                // GroupId and UserId are sent as plain integers, and only an assignment here
                // raises their Specified flags.
                this.GroupIdSpecified = true;
            }
        }

        /// <summary>
        /// True if the know of the volume is controlled by the service.
        /// </summary>
        [XmlElement("is-managed-by-service")]
        public bool? IsManagedByService {
            get {
                return this.IsManagedByServiceField;
            }
            set {
                this.IsManagedByServiceField = value;
                this.IsManagedByServiceSpecified = true;
            }
        }

        /// <summary>
        /// This allows disabling nvfail option on the volume.
        /// </summary>
        [XmlElement("is-nvfail-enabled")]
        public bool? IsNvfailEnabled {
            get {
                return this.IsNvfailEnabledField;
            }
            set {
                this.IsNvfailEnabledField = value;
                this.IsNvfailEnabledSpecified = true;
            }
        }

        /// <summary>
        /// This is the junction path where the volume will be mounted. A
        /// junction path is always considered to be absolute with respect to
        /// the vserver's root. Therefore the leading "/" is optional. If an
        /// empty string (the default) is supplied, then the volume will
        /// be created but not mounted.
        /// </summary>
        [XmlElement("junction-path")]
        public string JunctionPath {
            get {
                return this.JunctionPathField;
            }
            set {
                // Null leaves junction-path out entirely, which differs from sending an empty
                // string. The summary ties the empty string to creating the volume unmounted.
                this.JunctionPathField = value;
            }
        }

        /// <summary>
        /// Specifies the maximum size of data constituents of
        /// a FlexGroup volume. The resulting data constituents of
        /// a FlexGroup volume will have the specified maximum size
        /// or less. The specified size should be at least
        /// 2GB (2147483648B). There is no lower limit on a FlexVol.
        /// The minimum size allowed for a FlexVol is 20MB. It defaults to 
        /// 100TB. This flag is mutual exclusive with 'size' and
        /// could be used instead of 'size'.
        /// </summary>
        [XmlElement("max-data-constituent-size")]
        public decimal? MaxDataConstituentSize {
            get {
                return this.MaxDataConstituentSizeField;
            }
            set {
                // Byte count. The 2GB floor above is 2 × 1024 × 1024 × 1024 = 2147483648. Leave
                // Size unassigned when using this, since the two are mutually exclusive.
                this.MaxDataConstituentSizeField = value;
                this.MaxDataConstituentSizeSpecified = true;
            }
        }

        /// <summary>
        /// This field indicates the max-dir-size for the volume.
        /// </summary>
        [XmlElement("max-dir-size")]
        public decimal? MaxDirSize {
            get {
                return this.MaxDirSizeField;
            }
            set {
                this.MaxDirSizeField = value;
                this.MaxDirSizeSpecified = true;
            }
        }

        /// <summary>
        /// Specifies the maximum size of the namespace constituents of
        /// a FlexGroup. The resulting namespace constituent of
        /// the FlexGroup volume will have the specified maximum size
        /// or less. The specified must be atleast one percentage of the
        /// data constituent size specified. The namespace constituent size
        /// should be at least 512MB (536870912B). There is no lower limit on a FlexVol.
        /// The minimum size allowed for a FlexVol is 20MB. It defaults to
        /// 10TB.
        /// </summary>
        [XmlElement("max-namespace-constituent-size")]
        public decimal? MaxNamespaceConstituentSize {
            get {
                return this.MaxNamespaceConstituentSizeField;
            }
            set {
                // Byte count. With max-data-constituent-size at 100GB (107374182400B), one percent
                // is 1073741824B, which also clears the 512MB (536870912B) floor.
                this.MaxNamespaceConstituentSizeField = value;
                this.MaxNamespaceConstituentSizeSpecified = true;
            }
        }

        /// <summary>
        /// The aggregate in the cluster on which the namespace constituent
        /// of the FlexGroup volume will be created.
        /// </summary>
        [XmlElement("namespace-aggregate")]
        public string NamespaceAggregate {
            get {
                return this.NamespaceAggregateField;
            }
            set {
                this.NamespaceAggregateField = value;
            }
        }

        /// <summary>
        /// The aggregates on which the namespace mirror constituents of
        /// the FlexGroup volume will be created.
        /// </summary>
        [XmlArray("namespace-mirror-aggr-list")]
        [XmlArrayItem("aggr-name")]
        public string[] NamespaceMirrorAggrList {
            get {
                return this.NamespaceMirrorAggrListField;
            }
            set {
                // As with DataAggrList, null omits the wrapper and an empty array sends it with no
                // aggr-name items.
                this.NamespaceMirrorAggrListField = value;
            }
        }

        /// <summary>
        /// The size of the volume at the time of creation.
        /// This parameter cannot be used to create FlexGroups. 
        /// For creating FlexGroups, use either 'max-data-constituent-size'
        /// or 'max-namespace-constituent-size' parameter<br>
        /// Additional notes:<br>
        /// * The resulting data constituents of a FlexGroup volume are sized
        /// based on this size and the number of aggregates.<br>
        /// * If this parameter is not supplied while creating a flexvol, default 
        /// size will be picked internally based on the size of the
        /// aggregate. Therefore users are advised to supply this parameter
        /// explicitly.<br>
        /// * For additional details please see the "Notes" section of the
        /// man-page.<br>
        /// * To specify the size in various granularities, please refer the
        /// section on "SIZE SUFFIX" of the man-page.
        /// </summary>
        [XmlElement("size")]
        public decimal? Size {
            get {
                return this.SizeField;
            }
            set {
                // Not for FlexGroups, where it should stay null while the constituent sizes are
                // used instead. Any assignment, null included, marks it specified.
                this.SizeField = value;
                this.SizeSpecified = true;
            }
        }

        /// <summary>
        /// Whether the snapshot policy is enabled or disabled
        /// on the volume at the time of creation.<br>
        /// For FlexGroup volumes, this would be applicable for the role
        /// 'data' constituents.<br>
        /// Available values:
        /// <li>enabled</li>
        /// <li>disabled</li>
        /// </summary>
        [XmlElement("snapshot-policy")]
        public string SnapshotPolicy {
            get {
                return this.SnapshotPolicyField;
            }
            set {
                // Free text. The enabled and disabled values listed above are not checked here and
                // go out as given.
                this.SnapshotPolicyField = value;
            }
        }

        /// <summary>
        /// This is the default space guarantee attribute associated with the
        /// volume. Possible values are:
        /// Available values:
        /// <li>none:
        /// This policy means there will not be any space guarantee.</li>
        /// <li>file:
        /// This policy indicates space must be guaranteed for
        /// the single file in the volume</li>
        /// <li>volume:
        /// This policy indicates space must be guaranteed in
        /// the entire volume.</li>
        /// </summary>
        [XmlElement("space-guarantee")]
        public string SpaceGuarantee {
            get {
                return this.SpaceGuaranteeField;
            }
            set {
                // Only none, file and volume are listed, and nothing here checks the value before
                // it is sent.
                this.SpaceGuaranteeField = value;
            }
        }

        /// <summary>
        /// <i>end_of_life</i></br>
        /// Specifies the storage service of the volume.
        /// Available values:
        /// <li>extreme</li>
        /// <li>performance</li>
        /// <li>value</li>
        /// <li>custom</li>
        /// </summary>
        [XmlElement("storage-service")]
        public string StorageService {
            get {
                return this.StorageServiceField;
            }
            set {
                this.StorageServiceField = value;
            }
        }

        /// <summary>
        /// This is the permission of the volume at the time of creation.
        /// </summary>
        [XmlElement("unix-permissions")]
        public string UnixPermissions {
            get {
                return this.UnixPermissionsField;
            }
            set {
                // A string rather than a number, so the permission value goes to the server
                // exactly as typed.
                this.UnixPermissionsField = value;
            }
        }

        /// <summary>
        /// This is the user id of the volume at the time of creation.
        /// </summary>
        [XmlElement("user-id")]
        public long? UserId {
            get {
                return this.UserIdField;
            }
            set {
                this.UserIdField = value;
                this.UserIdSpecified = true;
            }
        }

        /// <summary>
        /// This a short comment assosiated with the volume at the time of
        /// creation.
        /// </summary>
        [XmlElement("volume-comment")]
        public string VolumeComment {
            get {
                return this.VolumeCommentField;
            }
            set {
                this.VolumeCommentField = value;
            }
        }

        /// <summary>
        /// This is the name of the volume to be created.
        /// </summary>
        [XmlElement("volume-name")]
        public string VolumeName {
            get {
                return this.VolumeNameField;
            }
            set {
                // Null leaves volume-name out of the request, and nothing in this class requires
                // it to be set.
                this.VolumeNameField = value;
            }
        }

        /// <summary>
        /// This is the security style associated with the volume at the time of
        /// creation. User can specify unix/ntfs/mixed.
        /// Available values:
        /// <li>unix</li>
        /// <li>ntfs</li>
        /// <li>mixed</li>
        /// </summary>
        [XmlElement("volume-security-style")]
        public string VolumeSecurityStyle {
            get {
                return this.VolumeSecurityStyleField;
            }
            set {
                this.VolumeSecurityStyleField = value;
            }
        }

        /// <summary>
        /// This is the state of the volume to be created.
        /// Indicate if volume should be online or offline after it is created.
        /// <br/>Possible values are:
        /// Available values:
        /// <li>online</li>
        /// <li>offline</li>
        /// </summary>
        [XmlElement("volume-state")]
        public string VolumeState {
            get {
                return this.VolumeStateField;
            }
            set {
                this.VolumeStateField = value;
            }
        }

        /// <summary>
        /// Possible values are "rw", "ls" or "dp". Volume is read-write by
        /// default. SnapMirror destination volumes are type "dp" and
        /// read-only.
        /// </summary>
        [XmlElement("volume-type")]
        public string VolumeType {
            get {
                return this.VolumeTypeField;
            }
            set {
                // One of rw, ls or dp as text. The value dp makes the volume a read-only
                // SnapMirror destination.
                this.VolumeTypeField = value;
            }
        }
    }
}
