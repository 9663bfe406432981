using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Cf
{
    /// <summary>
    /// Get storage failover information
    /// </summary>
    [XmlRoot("cf-get-iter")]
    public partial class CfGetIter : NaApi<CfGetIterResult>
    {
        private StorageFailoverInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private StorageFailoverInfo QueryField;
        private string TagField;
        /// <summary>
        /// Attributes to use in lieu of the default list.
        /// </summary>
        [XmlElement("desired-attributes")]
        public StorageFailoverInfo DesiredAttributes
        {
            // This restricts which storage-failover-info fields come back. It does not filter
            // records; Query does that.
            get { return this.DesiredAttributesField;}
            set { this.DesiredAttributesField = value;}
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return this.MaxRecordsField;}
            // Setting this, even to null, flips MaxRecordsSpecified to true. Leaving it untouched
            // keeps max-records out of the request.
            set { this.MaxRecordsField = value; MaxRecordsSpecified = true;}
        }
        
        /// <summary>
        /// A query that specifies which objects to return. A query could be used on
        /// iter-start, iter-next or query-all. A query is specified in the form of
        /// a "where" clause consisting of a list of "element operator value"
        /// filters.
        /// </summary>
        [XmlElement("query")]
        public StorageFailoverInfo Query
        {
            get { return this.QueryField;}
            set { this.QueryField = value;}
        }
        
        /// <summary>
        /// Tag from a previous cf-get-iter-info.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Send the NextTag from the preceding cf-get-iter result here; null begins a fresh
            // listing.
            get { return this.TagField;}
            set { this.TagField = value;}
        }
        
    }

    ///<summary>Results for the cf-get-iter API</summary>
    [XmlRoot("results")]
    public partial class CfGetIterResult : ApiResult
    {
        private StorageFailoverInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Attributes of storage failover information.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("storage-failover-info")]
        public StorageFailoverInfo[] AttributesList
        {
            // Null when the response has no attributes-list element; an empty wrapper element
            // gives an empty array instead.
            get { return this.AttributesListField;}
            set { this.AttributesListField = value;}
        }
        
        /// <summary>
        /// Tag to access the records that appear after these records. Use this tag in the next call cf-get-iter.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField;}
            set { this.NextTagField = value;}
        }
        
        /// <summary>
        /// Number of records returned by this query.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            // This is nullable without a Specified flag, so null means the element was missing,
            // not that zero records came back.
            get { return this.NumRecordsField;}
            set { this.NumRecordsField = value;}
        }
        
    }
}
