/*
 * Describes an aggr-relocation-status request and its results element for the XML serializer. The
 * request carries a query record and a desired-attributes record, both of type AggrRelocationInfo,
 * plus an optional record limit and a tag string. The result returns an array of
 * AggrRelocationInfo items, a next tag and a record count. The NaApi base gets the result class as
 * its type argument, which ties this request to the shape it expects back.
 */
namespace GaldaLor.Filer.Cluster.Aggr
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Get status information about in-progress aggregate relocations.
    /// </summary>
    [XmlRoot("aggr-relocation-status")]
    public partial class AggrRelocationStatus : NaApi<AggrRelocationStatusResult>
    {
        private AggrRelocationInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// MaxRecords is the only request member with a Specified flag. Its setter raises the flag,
        /// so max-records is sent only after a caller assigns it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private AggrRelocationInfo QueryField;
        private string TagField;
        /// <summary>
        /// The DesiredAttributes property
        /// </summary>
        [XmlElement("desired-attributes")]
        public AggrRelocationInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        /// <summary>
        /// The MaxRecords property
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return this.MaxRecordsField; }
            set
            {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// The Query property
        /// </summary>
        [XmlElement("query")]
        public AggrRelocationInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// The Tag property
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    /// <summary>
    /// The Aggr Relocation Status Result object
    /// </summary>
    [XmlRoot("results")]
    public partial class AggrRelocationStatusResult : ApiResult
    {
        /// <summary>
        /// A missing attributes-list wrapper leaves this null rather than empty, so check for null
        /// before iterating.
        /// </summary>
        private AggrRelocationInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Unlike MaxRecords in the request, NumRecords has no Specified flag, and its count is not
        /// checked against AttributesList.Length.
        /// </summary>
        private long? NumRecordsField;
        /// <summary>
        /// The AttributesList property
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("aggr-relocation-info")]
        public AggrRelocationInfo[] AttributesList
        {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }

        /// <summary>
        /// The NextTag property
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        /// <summary>
        /// The NumRecords property
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
    }
}
