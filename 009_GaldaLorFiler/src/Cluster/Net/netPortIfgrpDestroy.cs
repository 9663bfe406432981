namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Destroys an interface group.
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
    [XmlRootAttribute("net-port-ifgrp-destroy")]
    public partial class NetPortIfgrpDestroy : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetPortIfgrpDestroyResult> {
        private string IfgrpNameField;
        private string NodeField;
        /// <summary>
        /// This field specifies the interface group name for the operation.
        /// </summary>
        [XmlElementAttribute("ifgrp-name")]
        public string IfgrpName {
            get { return IfgrpNameField; }
            // This names the group to destroy. Pair it with Node when the group is hosted
            // somewhere other than the local node.
            set { IfgrpNameField = value; }
        }

        /// <summary>
        /// This optionally specifies the name of the node hosting the interface group. If this field is not provided
        /// Data ONTAP obtains the local node name and uses it for the input parameter. This node must be hosting the
        /// interface group.
        /// </summary>
        [XmlElementAttribute("node")]
        public string Node {
            get { return NodeField; }
            // Null omits the element, and the local node name is then used. Per the summary, that
            // node must be hosting the group, or the named group is not found there.
            set { NodeField = value; }
        }
    }
}
