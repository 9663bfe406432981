namespace GaldaLor.Filer.Vserver.Fcp {
    using global::System.Xml.Serialization;
    
    
    [XmlRoot("fcp-port-name-info")]
    public partial class FcpPortNameInfo : NaSerializable {
        private string FcpAdapterField;
        private bool? IsUsedField;
        private string PortNameField;
        private string VserverField;
        
        /// <summary>
        /// Gets or sets the "fcp-adapter" element.<br/>
        /// </summary>
        [XmlElement("fcp-adapter")]
        public string FcpAdapter {
            // A null value is left out when serialized.
            get {
                return this.FcpAdapterField;
            }
            set {
                this.FcpAdapterField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "is-used" element.<br/>
        /// <br/>
        /// is-used: (boolean, optional) Indicates whether this port is used by any vserver.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("is-used")]
        public bool? IsUsed {
            // Whether any vserver uses this port. Null means the element was absent, which is not
            // the same as false.
            get {
                return this.IsUsedField;
            }
            set {
                this.IsUsedField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "port-name" element.<br/>
        /// </summary>
        [XmlElement("port-name")]
        public string PortName {
            get {
                return this.PortNameField;
            }
            set {
                this.PortNameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "vserver" element.<br/>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
