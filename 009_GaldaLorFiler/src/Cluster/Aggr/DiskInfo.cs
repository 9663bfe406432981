namespace GaldaLor.Filer.Cluster.Aggr {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information on each of the disk to be added to the existing aggregate.
    /// </summary>
    [XmlRoot("disk-info")]
    public partial class DiskInfo : NaSerializable {
        private string NameField;
        private global::System.Nullable<decimal> VbnEndField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VbnEndSpecified;
        private global::System.Nullable<decimal> VbnStartField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VbnStartSpecified;
        
        /// <summary>
        /// Name of the disk to be added to the existing aggregate.
        /// </summary>
        [XmlElement("name")]
        public string Name {
            // Name identifies the disk. It has no Specified flag, so a null name is omitted.
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Volume block number at which reconstruction of this disk should end. Optional.
        /// </summary>
        [XmlElement("vbn-end")]
        public System.Nullable<decimal> VbnEnd {
            // Both bounds are optional and are marked specified only once assigned. A DiskInfo
            // with just a name sends neither.
            get {
                return this.VbnEndField;
            }
            set {
                this.VbnEndField = value;
                this.VbnEndSpecified = true;
            }
        }
        
        /// <summary>
        /// Volume block number at which reconstruction of this disk should start. Optional.
        /// </summary>
        [XmlElement("vbn-start")]
        public System.Nullable<decimal> VbnStart {
            get {
                return this.VbnStartField;
            }
            set {
                this.VbnStartField = value;
                this.VbnStartSpecified = true;
            }
        }
    }
}
