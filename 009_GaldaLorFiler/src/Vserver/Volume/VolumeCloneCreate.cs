/*
 * Builds a volume-clone-create request: a volume name, a parent volume and parent snapshot, and
 * junction, QoS group, space reserve, type and comment settings, with VolumeCloneCreateResult as
 * the reply type. JunctionActive is the only nullable value type, so it alone has a Specified
 * flag. Every other parameter is a string that is left out while null and sent exactly as
 * assigned.
 */
namespace GaldaLor.Filer.Vserver.Volume {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("volume-clone-create")]
    public partial class VolumeCloneCreate : NaApi<VolumeCloneCreateResult> {
        /// <summary>
        /// XmlSerializer writes junction-active only while this flag is true. The JunctionActive
        /// setter raises it, and nothing in this class lowers it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JunctionActiveSpecified;
        private string commentField;
        
        private bool? junctionActiveField;
        
        private string junctionPathField;
        
        private string parentSnapshotField;
        
        private string parentVolumeField;
        
        private string qosPolicyGroupNameField;
        
        private string spaceReserveField;
        
        private string volumeField;
        
        private string volumeTypeField;
        
        /// <summary>
        /// The comment text is sent verbatim, and a null value omits the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("comment")]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <summary>
        /// Setting JunctionActive = false raises the flag and writes
        /// &lt;junction-active&gt;false&lt;/junction-active&gt;. This differs from never assigning
        /// it, in which case the element is left out.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("junction-active")]
        public bool? JunctionActive {
            get {
                return this.junctionActiveField;
            }
            set {
                this.junctionActiveField = value;
                JunctionActiveSpecified = true;
            }
        }
        
        /// <summary>
        /// Written as given; it is not checked against JunctionActive.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("junction-path")]
        public string JunctionPath {
            get {
                return this.junctionPathField;
            }
            set {
                this.junctionPathField = value;
            }
        }
        
        /// <summary>
        /// ParentSnapshot and ParentVolume are independent strings. No check here ties the snapshot
        /// to the named parent volume.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("parent-snapshot")]
        public string ParentSnapshot {
            get {
                return this.parentSnapshotField;
            }
            set {
                this.parentSnapshotField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("parent-volume")]
        public string ParentVolume {
            get {
                return this.parentVolumeField;
            }
            set {
                this.parentVolumeField = value;
            }
        }
        
        /// <summary>
        /// Sent only when non-null; the group name is not looked up or checked here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("qos-policy-group-name")]
        public string QosPolicyGroupName {
            get {
                return this.qosPolicyGroupNameField;
            }
            set {
                this.qosPolicyGroupNameField = value;
            }
        }
        
        /// <summary>
        /// SpaceReserve and VolumeType are free text, and no allowed values are enforced in this
        /// class.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("space-reserve")]
        public string SpaceReserve {
            get {
                return this.spaceReserveField;
            }
            set {
                this.spaceReserveField = value;
            }
        }
        
        /// <summary>
        /// Volume and ParentVolume are separate elements; setting one never fills the other.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume-type")]
        public string VolumeType {
            get {
                return this.volumeTypeField;
            }
            set {
                this.volumeTypeField = value;
            }
        }
    }
}
