using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.System
{
    /// <summary>
    /// Identify GaldaLor nodes residing in the same subnet as the node on which this API is invoked.
    /// </summary>
    [XmlRoot(ElementName = "system-node-discovery-get-iter")]
    public partial class SystemNodeDiscoveryGetIter : global::GaldaLor.NaApi<SystemNodeDiscoveryGetIterResult>
    {
        private SystemNodeDiscovery DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private SystemNodeDiscovery QueryField;
        private string TagField;
        /// <summary>
        /// If specified, the response will be tailored to only contain the attributes specified. The value of the XML element corresponding to the attribute specified has no significance. Instead, include the field <code>&lt;system-node-discovery&gt;</code> as a child element.
        /// </summary>
        [XmlElement("desired-attributes")]
        public SystemNodeDiscovery DesiredAttributes
        {
            // Only which members are set on this object matters, not their values. When left null,
            // no desired-attributes element is written and the reply is not narrowed.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            // The setter also sets MaxRecordsSpecified, so the element is sent even if the value
            // equals the default of 20. Leave it unassigned to let the server pick.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// A query that specifies which objects to return. A query could be used on any number of attributes in the SystemNodeDiscovery object. All SystemNodeDiscovery objects that match the query up to a maximum of <code>max-records</code> will be returned with attributes specified in the <code>&lt;desired-attributes&gt;</code>. If no query is specified, this specification will cause all objects to be returned with attributes specified in the <code>&lt;desired-attributes&gt;</code> up to a maximum of <code>max-records</code>. The use of the field <code>&lt;system-node-discovery&gt;</code> as a child element in the <code>&lt;query&gt;</code> element is deprecated. Instead, include those fields directly as child elements of the <code>&lt;query&gt;</code> element. The system ignores the value of the <code>&lt;system-node-discovery&gt;</code> element and only processes the remaining fields.
        /// </summary>
        [XmlElement("query")]
        public SystemNodeDiscovery Query
        {
            // When null, every discovered node matches, capped at MaxRecords per call. Put match
            // fields directly on this object, since the nested wrapper element is ignored.
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// Tag from a previously executed 'system-node-discovery-get-iter' API, if any. Unset this element to return the first instance.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Null fetches the first page. For each later page, pass the NextTag from the previous
            // result.
            get { return TagField; }
            set { TagField = value; }
        }
    }
}
