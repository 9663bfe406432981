namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Removes a subnet IP address range from an IPspace.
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
    [XmlRootAttribute("net-subnet-remove-ranges")]
    public partial class NetSubnetRemoveRanges : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetSubnetRemoveRangesResult> {
        private bool? ForceUpdateLifAssociationsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceUpdateLifAssociationsSpecified;
        private string[] IpRangesField;
        private string IpspaceField;
        private string SubnetNameField;
        /// <summary>
        /// If there are ports currently using this subnet object, this field must be set to true to update network
        /// interface addresses that fall in the subnet address range.
        /// </summary>
        [XmlElementAttribute("force-update-lif-associations")]
        public bool? ForceUpdateLifAssociations {
            get { return ForceUpdateLifAssociationsField; }
            // Per its summary, this must be true when ports are using the subnet. If it is never
            // assigned, no element is sent and the request carries no consent to update interface
            // addresses.
            set { ForceUpdateLifAssociationsField = value; ForceUpdateLifAssociationsSpecified = true; }
        }

        /// <summary>
        /// IP address range in the format lower-bound - upper-bound or as a subnet in network address/netmask
        /// length format. The following are a valid examples of the ip-ranges element: &lt;ip-ranges&gt;
        /// &lt;ip-range&gt;192.0.2.130-192.0.2.140&lt;/ip-range&gt; &lt;ip-range&gt;192.0.2.240&lt;/ip-range&gt;
        /// &lt;ip-range&gt;192.0.4.130/16&lt;/ip-range&gt; &lt;/ip-ranges&gt;
        /// </summary>
        [XmlArrayItemAttribute("ip-range")]
        [XmlArrayAttribute("ip-ranges")]
        public string[] IpRanges {
            get { return IpRangesField; }
            set { IpRangesField = value; }
        }

        /// <summary>
        /// IPspace name.
        /// </summary>
        [XmlElementAttribute("ipspace")]
        public string Ipspace {
            get { return IpspaceField; }
            // Ipspace and SubnetName together identify the subnet whose ranges are removed.
            set { IpspaceField = value; }
        }

        /// <summary>
        /// Subnet object name.
        /// </summary>
        [XmlElementAttribute("subnet-name")]
        public string SubnetName {
            get { return SubnetNameField; }
            // Null omits the element, and nothing here requires it to be set.
            set { SubnetNameField = value; }
        }
    }
}
