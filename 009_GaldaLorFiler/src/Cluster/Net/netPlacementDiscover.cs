namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Discover placement of a LIF whose attributes are provided.
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.net_common.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// </ul>
    /// </summary>
    [XmlRootAttribute("net-placement-discover")]
    public partial class NetPlacementDiscover : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetPlacementDiscoverResult> {
        private string AddressField;
        private string MacField;
        private long? NetmaskLengthField;
        private string VserverField;
        /// <summary>
        /// Address of the interface.
        /// </summary>
        [XmlElementAttribute("address")]
        public string Address {
            get { return AddressField; }
            // Address and NetmaskLength describe the same subnet, but nothing here checks that
            // they agree.
            set { AddressField = value; }
        }

        /// <summary>
        /// MAC address to be associated with the interface
        /// </summary>
        [XmlElementAttribute("mac")]
        public string Mac {
            get { return MacField; }
            // Kept as text; no MAC address format is checked.
            set { MacField = value; }
        }

        /// <summary>
        /// Netmask length of the subnet that the interface address is part of.
        /// </summary>
        [XmlElementAttribute("netmask-length")]
        public long? NetmaskLength {
            get { return NetmaskLengthField; }
            // Unlike most nullable members in this library, this setter raises no specified flag;
            // it only stores the value.
            set { NetmaskLengthField = value; }
        }

        /// <summary>
        /// Name of the vserver containing the interface.
        /// </summary>
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get { return VserverField; }
            // The Vserver that contains the interface. Null omits the element.
            set { VserverField = value; }
        }
    }
}
