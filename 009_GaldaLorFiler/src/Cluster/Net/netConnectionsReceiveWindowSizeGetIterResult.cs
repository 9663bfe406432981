namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Result object for <see cref="GaldaLor.Filer.Cluster.Net.NetConnectionsReceiveWindowSizeGetIter" />
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.net_connections.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// <li>receive-buffer<br />
    ///   Receive buffer information.
    ///   <ul>
    ///   <li>ip<br />
    ///     First IP address namespace encountered matching the specified IP address.
    ///   <li>receive-buffer-size<br />
    ///     Receive buffer size in number of bytes.
    ///   <li>unix-path<br />
    ///     The local domain socket path name.
    ///   </ul>
    /// </ul>
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NetConnectionsReceiveWindowSizeGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Net.ReceiveBuffer[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Attributes of the desired-attributes
        /// </summary>
        [XmlArrayItemAttribute("receive-buffer")]
        [XmlArrayAttribute("attributes-list")]
        public GaldaLor.Filer.Cluster.Net.ReceiveBuffer[] AttributesList {
            // Each receive-buffer entry gives its size in bytes, so 65536 means 64 KiB. Check for
            // null before iterating, because the list element may be absent.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// The value of the tag element denotes where to continue the iteration in the next call. If the value is
        /// empty, the iteration is complete.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            // An empty or null value ends the iteration. Any other value goes back unchanged as
            // Tag.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// The number of receive-buffer objects returned in this response.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public long? NumRecords {
            // This setter raises no specified flag. The value is expected to match the length of
            // AttributesList.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
    }
}
