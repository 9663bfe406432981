namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Gets the specified discovered IPv6 router.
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
    [XmlRootAttribute("net-ndp-default-router-get")]
    public partial class NetNdpDefaultRouterGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetNdpDefaultRouterGetResult> {
        private GaldaLor.Filer.Cluster.Net.NetNdpDefaultRouterInfo DesiredAttributesField;
        private string IpspaceField;
        private string NodeField;
        private string PortField;
        private string RouterAddrField;
        /// <summary>
        /// The output object definition of the operation.
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Net.NetNdpDefaultRouterInfo DesiredAttributes {
            get { return DesiredAttributesField; }
            // This selects which NetNdpDefaultRouterInfo fields come back in the result's
            // Attributes. Null omits it.
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// IPspace name.
        /// </summary>
        [XmlElementAttribute("ipspace")]
        public string Ipspace {
            get { return IpspaceField; }
            // Ipspace, Node, Port and RouterAddr together pick the single router to fetch.
            set { IpspaceField = value; }
        }

        /// <summary>
        /// Node name
        /// </summary>
        [XmlElementAttribute("node")]
        public string Node {
            get { return NodeField; }
            // Null omits the element; the class applies no default node.
            set { NodeField = value; }
        }

        /// <summary>
        /// Network port name.
        /// </summary>
        [XmlElementAttribute("port")]
        public string Port {
            get { return PortField; }
            // The network port on Node through which the router was discovered.
            set { PortField = value; }
        }

        /// <summary>
        /// IP address of the router.
        /// </summary>
        [XmlElementAttribute("router-addr")]
        public string RouterAddr {
            get { return RouterAddrField; }
            // Held as text and not parsed as an IPv6 address here.
            set { RouterAddrField = value; }
        }
    }
}
