namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Removes a broadcast domain from one or more network ports.<br />
    /// Broadcast domain must be provided in this operation. Either a node name or a network port is optional. When
    /// both are specified, removal of network port operation is performed first followed by the removal of broadcast
    /// domain operation.
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.net_port.rev3000.objectdefinition, as shown below.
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
    [XmlRootAttribute("net-port-broadcast-domain-remove-ports")]
    public partial class NetPortBroadcastDomainRemovePorts : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainRemovePortsResult> {
        private string BroadcastDomainField;
        private string IpspaceField;
        private string[] PortsField;
        /// <summary>
        /// Broadcast domain that is removed from the specified ports.
        /// </summary>
        [XmlElementAttribute("broadcast-domain")]
        public string BroadcastDomain {
            get { return BroadcastDomainField; }
            // The class summary makes this mandatory. Null omits the element, leaving the request
            // without its one required value.
            set { BroadcastDomainField = value; }
        }

        /// <summary>
        /// IPspace to which the broadcast domain belongs.
        /// </summary>
        [XmlElementAttribute("ipspace")]
        public string Ipspace {
            get { return IpspaceField; }
            // The IPspace that owns BroadcastDomain. It is omitted from the XML when null.
            set { IpspaceField = value; }
        }

        /// <summary>
        /// List of qualified network ports from which the broadcast domain is removed.<br />
        /// Network ports are specified by their node and port name; for example, node1:e0a.
        /// </summary>
        [XmlArrayItemAttribute("net-qualified-port-name")]
        [XmlArrayAttribute("ports")]
        public string[] Ports {
            get { return PortsField; }
            // Each entry takes the node:port form, for example node1:e0a. Entries go out as
            // separate net-qualified-port-name elements under ports.
            set { PortsField = value; }
        }
    }
}
