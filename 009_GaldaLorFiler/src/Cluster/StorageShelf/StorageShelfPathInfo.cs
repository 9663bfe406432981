/*
 * Describes one path between a disk shelf and a node as the storage-shelf-path-info XML element,
 * with every property a string bound by XmlElement to the child element of the same name. Each
 * accessor only reads or writes its private field, so nothing here is checked, converted or
 * derived. Whatever the serializer or caller stores is returned unchanged.
 */
namespace GaldaLor.Filer.Cluster.StorageShelf {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Different paths between the Disk Shelf in the node
    /// </summary>
    [XmlRoot("storage-shelf-path-info")]
    public partial class StorageShelfPathInfo : NaSerializable {
        /// <summary>
        /// Controller holds the controller name and ControllerUuid holds its UUID. They travel as
        /// separate elements, and nothing here keeps them consistent with each other.
        /// </summary>
        private string ControllerField;
        private string ControllerUuidField;
        /// <summary>
        /// Initiator, InitiatorSideSwitchPort and InitiatorWwpn describe one end of the path, and
        /// TargetPort and TargetSideSwitchPort describe the other. Any of them left null is omitted
        /// when the object is serialized to XML.
        /// </summary>
        private string InitiatorField;
        private string InitiatorSideSwitchPortField;
        private string InitiatorWwpnField;
        /// <summary>
        /// IoKbps and Iops are throughput figures stored as text, not numbers, so totals or
        /// comparisons across paths need the caller to parse them first.
        /// </summary>
        private string IoKbpsField;
        private string IopsField;
        /// <summary>
        /// PortSpeed is also a string and carries whatever text the source element held, including
        /// any units written into it.
        /// </summary>
        private string PortSpeedField;
        private string TargetPortField;
        private string TargetSideSwitchPortField;
        private string TpgnField;
        /// <summary>
        /// Controller name
        /// </summary>
        [XmlElement("controller")]
        public string Controller {
            get {
                return this.ControllerField;
            }
            // Setters assign without validation. An empty string is stored and serialized as an
            // empty element, unlike null, which drops the element altogether.
            set {
                this.ControllerField = value;
            }
        }
        
        /// <summary>
        /// Controller UUID
        /// </summary>
        [XmlElement("controller-uuid")]
        public string ControllerUuid {
            get {
                return this.ControllerUuidField;
            }
            set {
                this.ControllerUuidField = value;
            }
        }
        
        /// <summary>
        /// Initiator
        /// </summary>
        [XmlElement("initiator")]
        public string Initiator {
            get {
                return this.InitiatorField;
            }
            set {
                this.InitiatorField = value;
            }
        }
        
        /// <summary>
        /// Initiator-side switch port
        /// </summary>
        [XmlElement("initiator-side-switch-port")]
        public string InitiatorSideSwitchPort {
            get {
                return this.InitiatorSideSwitchPortField;
            }
            set {
                this.InitiatorSideSwitchPortField = value;
            }
        }
        
        /// <summary>
        /// Initiator WWPN
        /// </summary>
        [XmlElement("initiator-wwpn")]
        public string InitiatorWwpn {
            get {
                return this.InitiatorWwpnField;
            }
            set {
                this.InitiatorWwpnField = value;
            }
        }
        
        /// <summary>
        /// IO kilo-bytes-per-second
        /// </summary>
        [XmlElement("io-kbps")]
        public string IoKbps {
            get {
                return this.IoKbpsField;
            }
            set {
                this.IoKbpsField = value;
            }
        }
        
        /// <summary>
        /// Input/output operations per second
        /// </summary>
        [XmlElement("iops")]
        public string Iops {
            get {
                return this.IopsField;
            }
            set {
                this.IopsField = value;
            }
        }
        
        /// <summary>
        /// Port speed
        /// </summary>
        [XmlElement("port-speed")]
        public string PortSpeed {
            get {
                return this.PortSpeedField;
            }
            set {
                this.PortSpeedField = value;
            }
        }
        
        /// <summary>
        /// Target port
        /// </summary>
        [XmlElement("target-port")]
        public string TargetPort {
            get {
                return this.TargetPortField;
            }
            set {
                this.TargetPortField = value;
            }
        }
        
        /// <summary>
        /// Target-side switch port
        /// </summary>
        [XmlElement("target-side-switch-port")]
        public string TargetSideSwitchPort {
            get {
                return this.TargetSideSwitchPortField;
            }
            set {
                this.TargetSideSwitchPortField = value;
            }
        }
        
        /// <summary>
        /// Target port group number
        /// </summary>
        [XmlElement("tpgn")]
        public string Tpgn {
            get {
                return this.TpgnField;
            }
            set {
                this.TpgnField = value;
            }
        }
    }
}
