namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Retrieves the receive buffer information for an array of connections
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
    [XmlRootAttribute("net-connections-receive-window-size-get-iter")]
    public partial class NetConnectionsReceiveWindowSizeGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetConnectionsReceiveWindowSizeGetIterResult> {
        private GaldaLor.Filer.Cluster.Net.ReceiveBuffer DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Net.ReceiveBuffer QueryField;
        private string TagField;
        /// <summary>
        /// The output object definition of the operation.
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Net.ReceiveBuffer DesiredAttributes {
            // This selects which ReceiveBuffer fields come back, while Query selects which
            // connections match. Both use the same type.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// If unspecified, this argument defaults to 20, which is the maximum number of records per call.
        /// </summary>
        [XmlElementAttribute("max-records")]
        public long? MaxRecords {
            // Per the summary, 20 is both the default and the maximum. Use Tag on later calls to
            // fetch more records.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// The input instance information to be affected by the iter action.
        /// </summary>
        [XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Net.ReceiveBuffer Query {
            // Null omits the query element, so no filter is sent.
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// The tag element is an opaque string that indicates the next record to process. The client response
        /// specifies the tag of the entry where the iteration ended (if there are additional records matching the
        /// request) or is empty (if there are no additional records matching the request).
        /// Set this field to empty (or do not specify the field) at the beginning of a new iteration. After that do
        /// not manipulate this field.
        /// </summary>
        [XmlElementAttribute("tag")]
        public string Tag {
            // Start with null, then feed back each NextTag unchanged until it comes back empty.
            get { return TagField; }
            set { TagField = value; }
        }
    }
}
