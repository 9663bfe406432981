using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Fcp
{
    /// <summary>
    /// Return a list of all FCP Port Name and World Wide Name of the Vserver.
    /// </summary>
    [XmlRoot("fcp-port-name-get-iter")]
    public partial class FcpPortNameGetIter : NaApi<FcpPortNameGetIterResult>
    {
        private FcpPortNameInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FcpPortNameInfo QueryField;
        private string TagField;

        /// <summary>
        /// Specifies the desired attributes to be returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public FcpPortNameInfo DesiredAttributes
        {
            // The fields set on this template choose which port fields are returned.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// The number of records returned by this call.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // This caps how many records one call returns. The setter raises MaxRecordsSpecified,
            // so any assignment is sent.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// The fields set on this FcpPortNameInfo narrow the records returned.
        /// </summary>
        [XmlElement("query")]
        public FcpPortNameInfo Query
        {
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// Tag returned from previous API call which identifies the records
        /// returned in the last call.  When tag is not supplied, records are
        /// returned starting from the beginning.  This enables the client to
        /// request chunks or your results at a time until all results have been
        /// retrieved.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Pass the previous result's NextTag here. Null starts from the first record.
            get { return TagField; }
            set { TagField = value; }
        }
    }

    /// <summary>
    /// Results for the FcpPortNameGetIter.
    /// </summary>
    [XmlRoot("results")]
    public partial class FcpPortNameGetIterResult : ApiResult
    {
        private FcpPortNameInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

        /// <summary>
        /// This holds only the current page, and NumRecords gives its size. It is null when the
        /// reply has no attributes-list.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("fcp-port-name-info")]
        public FcpPortNameInfo[] AttributesList
        {
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// Tag to be returned in next API request in the query
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Copy this into Tag of the next request until it comes back null or empty.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// Number of records returned
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
    }
}
