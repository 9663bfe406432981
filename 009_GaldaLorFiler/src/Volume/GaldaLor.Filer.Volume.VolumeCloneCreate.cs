/*
 * Builds the request that creates a volume clone, paired with an empty results class as its reply
 * type. XmlSerializer writes one volume-clone-create child per property that is set. The six
 * strings appear only when non-null, while force-worm-clone is controlled by
 * ForceWormCloneSpecified rather than by whether its value is null. Nothing here checks that
 * parent-volume and volume are set, that they differ, or that the parent snapshot exists.
 */
namespace GaldaLor.Filer.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Creates a clone of a volume.</para>
    /// <para>Required input: <param name="parent-volume">, <param name="volume"></para>
    /// <para>Possible input: <param name="parent-snapshot">, <param name="space-reserve">, <param name="volume-type">, <param name="qos-policy-group-name">, <param name="force-worm-clone"></para>
    /// </summary>
    [System.Xml.Serialization.XmlRoot("volume-clone-create")]
    public partial class VolumeCloneCreate : GaldaLor.NaApi<GaldaLor.Filer.Volume.VolumeCloneCreateResult> {
        private global::System.Nullable<bool> ForceWormCloneField;
        /// <summary>
        /// Starts false, so a new request omits force-worm-clone. XmlSerializer reads this public
        /// flag when writing and sets it when reading, while XmlIgnore keeps the flag itself out of
        /// the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceWormCloneSpecified;
        private string ParentSnapshotField;
        private string ParentVolumeField;
        private string QosPolicyGroupNameField;
        private string SpaceReserveField;
        private string VolumeField;
        private string VolumeTypeField;
        
        
        [System.Xml.Serialization.XmlElement("force-worm-clone")]
        public System.Nullable<bool> ForceWormClone {
            get {
                return this.ForceWormCloneField;
            }
            set {
                this.ForceWormCloneField = value;
                // Any assignment sets the flag, so ForceWormClone = false still sends
                // force-worm-clone with the value false. Reset the flag to stop sending it.
                this.ForceWormCloneSpecified = true;
            }
        }
        
        /// <summary>
        /// Optional; null writes no parent-snapshot element. Nothing here checks that the name
        /// belongs to ParentVolume.
        /// </summary>
        [System.Xml.Serialization.XmlElement("parent-snapshot")]
        public string ParentSnapshot {
            get {
                return this.ParentSnapshotField;
            }
            set {
                this.ParentSnapshotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("parent-volume")]
        public string ParentVolume {
            get {
                return this.ParentVolumeField;
            }
            set {
                this.ParentVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("qos-policy-group-name")]
        public string QosPolicyGroupName {
            get {
                return this.QosPolicyGroupNameField;
            }
            set {
                this.QosPolicyGroupNameField = value;
            }
        }
        
        /// <summary>
        /// Kept as free text; no set of allowed values is enforced before sending.
        /// </summary>
        [System.Xml.Serialization.XmlElement("space-reserve")]
        public string SpaceReserve {
            get {
                return this.SpaceReserveField;
            }
            set {
                this.SpaceReserveField = value;
            }
        }
        
        /// <summary>
        /// The new clone's name goes in the volume element. It is not compared with ParentVolume
        /// before sending.
        /// </summary>
        [System.Xml.Serialization.XmlElement("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("volume-type")]
        public string VolumeType {
            get {
                return this.VolumeTypeField;
            }
            set {
                this.VolumeTypeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class VolumeCloneCreateResult : GaldaLor.ApiResult {
    }
}
