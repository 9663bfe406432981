using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Fpolicy
{
    /// <summary>
    /// Gets the list of client connections that are currently in progress. The purpose of this API is for informational purpose only in case cluster-wide FPolicy configuration is enabled.
    /// For cluster mode systems only.
    /// </summary>
    [XmlRoot("fpolicy-passthrough-read-connection-get-iter")]
    public partial class FpolicyPassthroughReadConnectionGetIter : NaApi<FpolicyPassthroughReadConnectionGetIterResult> {
        private FpolicyPassthroughReadConnectionInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FpolicyPassthroughReadConnectionInfo QueryField;
        private string TagField;
        /// <summary>
        /// DesiredAttributes and Query use the same record type that comes back in AttributesList,
        /// so one record shape acts as both field template and filter.
        /// </summary>
        [XmlElement("desired-attributes")]
        public FpolicyPassthroughReadConnectionInfo DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        ///<summary>
        /// The maximum number of records to return in this call.
        /// Default: 20
        ///</summary>
        
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return this.MaxRecordsField; }
            // Assigning any value, null included, sets MaxRecordsSpecified, and this setter never
            // clears it.
            set { this.MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        [XmlElement("query")]
        public FpolicyPassthroughReadConnectionInfo Query {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
        ///<summary>
        /// Tag from a previous call.
        ///</summary>
        
        [XmlElement("tag")]
        public string Tag {
            // The only tag-valued member on the result is NextTag, so that is the value a previous
            // call makes available to carry into this property.
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }
    
    [XmlRoot("results")]
    public partial class FpolicyPassthroughReadConnectionGetIterResult : ApiResult
    {
        private FpolicyPassthroughReadConnectionInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        [XmlArray("attributes-list")]
        [XmlArrayItem("fpolicy-passthrough-read-connection-info")]
        public FpolicyPassthroughReadConnectionInfo[] AttributesList {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }
        
        [XmlElement("next-tag")]
        public string NextTag {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }
        
        [XmlElement("num-records")]
        public long? NumRecords {
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
    }
}
