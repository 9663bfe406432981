namespace GaldaLor.Filer.Vfiler {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the ipbinding-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("ipbinding-info")]
    public partial class IpbindingInfo : NaSerializable {
        private String InterfaceField;
        private String IpaddressField;
        private String NetmaskField;

        /// <summary>
        /// Initializes a new instance of the IpbindingInfo class.
        /// </summary>
        public IpbindingInfo() {
        }

        /// <summary>
        /// Gets or sets the interface value for this ipbinding-info.
        /// </summary>
        [XmlElement("interface")]
        public String Interface {
            // Interface, address and mask are separate elements, so setting only some of them
            // sends only those.
            get { return InterfaceField; }
            set { this.InterfaceField = value; }
        }
        /// <summary>
        /// Gets or sets the ipaddress value for this ipbinding-info.
        /// </summary>
        [XmlElement("ipaddress")]
        public String Ipaddress {
            // The address stays as plain text. Nothing here parses or checks it, so any string set
            // here goes to the appliance exactly as given.
            get { return IpaddressField; }
            set { this.IpaddressField = value; }
        }
        /// <summary>
        /// Gets or sets the netmask value for this ipbinding-info.
        /// </summary>
        [XmlElement("netmask")]
        public String Netmask {
            // The mask is also plain text and is not checked against the address.
            get { return NetmaskField; }
            set { this.NetmaskField = value; }
        }
    }
}
