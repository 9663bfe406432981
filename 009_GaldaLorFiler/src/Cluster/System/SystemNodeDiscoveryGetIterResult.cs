using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.System
{
    /// <summary>
    /// This is for accepting/parsing system-node-discovery-get-iter command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public partial class SystemNodeDiscoveryGetIterResult : global::GaldaLor.ApiResult
    {
        private SystemNodeDiscovery[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Attributes of discovered nodes
        /// </summary>
        [XmlArrayItem("system-node-discovery")]
        [XmlArray("attributes-list")]
        public SystemNodeDiscovery[] AttributesList
        {
            // Null, not an empty array, when the reply has no attributes-list element, so guard
            // before enumerating.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// The tag element is used when retrieving a large set of data. This value is supplied on input to fetch the next set of rows. The first invocation of a 'get-iter' api does not include this element. If there are additional instances, this value is set in the output. This value is then used as input to the 'get-iter' API to fetch the next set of instances from the current snapshot of the table. When 'get-iter' reaches the end of the fetching routine, this element is set to an empty value. This value is opaque to the client, which means that you cannot infer any meaning based on the value returned.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Keep calling with this as Tag until it comes back null or empty. An empty value
            // marks the last page.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// The number of records in the entire set.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
    }
}
