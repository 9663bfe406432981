namespace GaldaLor.Filer.Cluster.Ems
{
    /// <summary>
    /// Get one or more routing entries
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("ems-routing-get-iter")]
    public partial class EmsRoutingGetIter : GaldaLor.NaApi<EmsRoutingGetIterResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;

        /// <summary>
        /// DesiredAttributes limits the fields returned, and Query limits which routing entries
        /// match. A null one is not written.
        /// </summary>
        private EmsRoutingInfo DesiredAttributesField;

        private long? MaxRecordsField;

        private EmsRoutingInfo QueryField;

        private string TagField;

        /// <summary>
        /// The fields to return.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public EmsRoutingInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        /// Maximum number of entries to return.  If more
        /// entries exist, the tag value will be set on the output
        /// and serve as input to the next call to this API.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Assigning a value flags max-records as specified, even when the value is null.
                // For example, 45 entries with max-records 20 arrive as 20, 20 and 5 over three
                // calls.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// The fields to match.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public EmsRoutingInfo Query
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }

        /// <summary>
        /// Tag value from last call
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                return this.TagField;
            }
            set
            {
                // Null on the first call. After that, send the NextTag from the previous result.
                this.TagField = value;
            }
        }
    }

    /// <summary>
    /// Shares the root name results with the other result classes, so the type comes from the NaApi
    /// type argument, not from the XML.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class EmsRoutingGetIterResult : GaldaLor.ApiResult
    {

        private EmsRoutingInfo[] AttributesListField;

        private string NextTagField;

        private long? NumRecordsField;

        /// <summary>
        /// List of matching entries.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ems-routing-info")]
        public EmsRoutingInfo[] AttributesList
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }

        /// <summary>
        /// Tag to use in the next call to this API to fetch more entries.
        /// If tag is not returned, then there are no more entries to retrieve.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }

        /// <summary>
        /// The number of records in attributes-list.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                // Counts only the records in this page, the same entries as AttributesList.
                this.NumRecordsField = value;
            }
        }
    }
}
