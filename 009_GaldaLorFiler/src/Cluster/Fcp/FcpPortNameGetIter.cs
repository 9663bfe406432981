namespace GaldaLor.Filer.Cluster.Fcp
{
    /// <summary>
    /// Returns a list of fcp-ports in the cluster
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("fcp-port-name-get-iter")]
    public partial class FcpPortNameGetIter : GaldaLor.NaApi<FcpPortNameGetIterResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;

        /// <summary>
        /// DesiredAttributes picks which fields come back, and Query picks which ports match. Both
        /// use FcpPortNameInfo, and a null one writes no element.
        /// </summary>
        private FcpPortNameInfo DesiredAttributesField;

        private long? MaxRecordsField;

        private FcpPortNameInfo QueryField;

        private string TagField;

        /// <summary>
        /// The fields to return.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public FcpPortNameInfo DesiredAttributes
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
                // Assigning a value, null included, flags max-records for writing. Leave it
                // unassigned to send no max-records element.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// The fields to match.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public FcpPortNameInfo Query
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
        /// The tag from the previous call. If all entries were retrieved in the previous call, then this field will not be set.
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
                // Null on the first call. On later calls, use the NextTag of the previous result.
                this.TagField = value;
            }
        }
    }

    /// <summary>
    /// The root name results is shared by every result class here, so the root alone does not tell
    /// them apart. The pairing comes from the NaApi type argument.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class FcpPortNameGetIterResult : GaldaLor.ApiResult
    {

        private FcpPortNameInfo[] AttributesListField;

        private string NextTagField;

        private long? NumRecordsField;

        /// <summary>
        /// The list of fcp-ports in the cluster.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("fcp-port-name-info")]
        public FcpPortNameInfo[] AttributesList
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
        /// Tag for next call.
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
                // Null once no more ports remain; requests stop there.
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
                // Counts only the records in this page's AttributesList, not every match.
                this.NumRecordsField = value;
            }
        }
    }
}
