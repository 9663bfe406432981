/*
 * Describes one FCP interface record for XML: node, port, interface and vserver names as strings,
 * plus an optional relative port id.
 */
namespace GaldaLor.Filer.Cluster.Fcp
{

    using global::System.Xml.Serialization;

    [XmlRoot( "fcp-interface-info" )]
    public partial class FcpInterfaceInfo : GaldaLor.NaSerializable
    {
        /// <summary>
        /// CurrentNode and CurrentPort sit beside NodeName and PortName as separate strings;
        /// nothing here keeps them equal or compares them.
        /// </summary>
        private string CurrentNodeField;
        private string CurrentPortField;
        private string InterfaceNameField;
        private string NodeNameField;
        /// <summary>
        /// PortAddress and PortName are kept as raw text; no format is parsed or checked here.
        /// </summary>
        private string PortAddressField;
        private string PortNameField;
        private long? RelativePortIdField;
        /// <summary>
        /// RelativePortId is the only nullable member and the only one with a Specified flag; its
        /// setter raises the flag, so the element is written only once assigned, and a freshly
        /// built object sends strings alone.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RelativePortIdSpecified;
        private string VserverField;
        [XmlElement( "current-node" )]
            public string CurrentNode
            { get { return CurrentNodeField; } set { CurrentNodeField = value; } }

        [XmlElement( "current-port" )]
            public string CurrentPort
            { get { return CurrentPortField; } set { CurrentPortField = value; } }

        [XmlElement( "interface-name" )]
            public string InterfaceName
            { get { return InterfaceNameField; } set { InterfaceNameField = value; } }

        [XmlElement( "node-name" )]
            public string NodeName
            { get { return NodeNameField; } set { NodeNameField = value; } }

        [XmlElement( "port-address" )]
            public string PortAddress
            { get { return PortAddressField; } set { PortAddressField = value; } }

        [XmlElement( "port-name" )]
            public string PortName
            { get { return PortNameField; } set { PortNameField = value; } }

        [XmlElement( "relative-port-id" )]
            public long? RelativePortId { get { return RelativePortIdField; }
                set { RelativePortIdField = value; RelativePortIdSpecified = true; } }

        [XmlElement( "vserver" )]
            public string Vserver
            { get { return VserverField; } set { VserverField = value; } }
    }
}
