namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The input for volume-mirror.
    /// </summary>
    [XmlRoot("volume-mirror")]
    public partial class VolumeMirror : NaApi<VolumeMirrorResult> {
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private Aggr.DiskInfo[] MirrorDisksField;
        private string VictimVolumeField;
        private string VolumeField;
        
        /// <summary>
        /// When <i>'true'</i>, this flag indicates that ONTAP should bypass some
        /// of the system level checks before an aggregate relocation is carried
        /// out during mirror. When <i>'false'</i>, ONTAP validates the necessary
        /// aggregate relocation precondition checks.<br>
        /// <b>Default value: false</b>
        /// </summary>
        [XmlElement("force")]
        public bool? Force {
            get {
                return this.ForceField;
            }
            set {
                // Every assignment, null included, sets the specified mark. Assigning null
                // afterwards does not clear it.
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }
        
        /// <summary>
        /// A list of disks currently available in the node that can be used as
        /// the mirror disks.
        /// </summary>
        [XmlArray("mirror-disks")]
        [XmlArrayItem("disk-info")]
        public Aggr.DiskInfo[] MirrorDisks {
            get {
                return this.MirrorDisksField;
            }
            set {
                // The array reference is stored as given. Later changes to its elements show up in
                // the request.
                this.MirrorDisksField = value;
            }
        }
        
        /// <summary>
        /// The victim volume which must be encrypted. This parameter is
        /// applicable only during conventional to NAE conversion when a volume
        /// move is performed as a result of the mirror operation.
        /// </summary>
        [XmlElement("victim-volume", IsNullable=false)]
        public string VictimVolume {
            get {
                return this.VictimVolumeField;
            }
            set {
                // Only matters when the mirror leads to a volume move during conventional to NAE
                // conversion. Leave it null otherwise, so no victim-volume element is written.
                this.VictimVolumeField = value;
            }
        }
        
        /// <summary>
        /// The name of the volume on which the mirror operations will be
        /// performed.
        /// </summary>
        [XmlElement("volume", IsNullable=false)]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
    
    /// <summary>
    /// The output of volume-mirror.
    /// </summary>
    [XmlRoot("results")]
    public partial class VolumeMirrorResult : ApiResult {
        private Aggr.DiskInfo[] BadDisksField;
        
        /// <summary>
        /// A list of disks that cannot be used as the mirror disks.
        /// </summary>
        [XmlArray("bad-disks")]
        [XmlArrayItem("disk-info")]
        public Aggr.DiskInfo[] BadDisks {
            get {
                return this.BadDisksField;
            }
            set {
                // Stays null when the reply has no bad-disks element, so check for null before
                // iterating.
                this.BadDisksField = value;
            }
        }
    }
}
