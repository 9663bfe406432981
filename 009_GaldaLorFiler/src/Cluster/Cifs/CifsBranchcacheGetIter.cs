using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Cifs
{
    /// <summary>
    /// Retrieves all CIFS BranchCache configuration.
    /// </summary>
    [XmlRoot("cifs-branchcache-get-iter")]
    public partial class CifsBranchcacheGetIter : NaApi<CifsBranchcacheGetIterResult>
    {
        private global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcache DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcache QueryField;
        private string TagField;
        /// <summary>
        /// Attributes to use in lieu of the default list.
        /// </summary>
        [XmlElement("desired-attributes")]
        public global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcache DesiredAttributes
        {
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
            // Assigning sets MaxRecordsSpecified even for null, so the element is written from
            // then on. An unassigned request relies on the default of 20.
            set { this.MaxRecordsField = value; MaxRecordsSpecified = true;}
        }
        
        /// <summary>
        /// A query that specifies which objects to return. A query could be used on iter-start, iter-next or query-all. 
        /// A query is specified in the form of a "where" clause consisting of a list of "element operator value" filters.
        /// </summary>
        [XmlElement("query")]
        public global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcache Query
        {
            get { return this.QueryField;}
            set { this.QueryField = value;}
        }
        
        /// <summary>
        /// Tag from a previous cifs-branchcache-get-iter-info.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Tag and NextTag pair up across calls: each request's Tag is the previous result's
            // NextTag, and null begins a new listing.
            get { return this.TagField;}
            set { this.TagField = value;}
        }
        
    }

    ///<summary>Results for the cifs-branchcache-get-iter API</summary>
    [XmlRoot("results")]
    public partial class CifsBranchcacheGetIterResult : ApiResult
    {
        private global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcache[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Information about a CIFS BranchCache configuration for a storage virtual machine. 
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-branchcache")]
        public global::GaldaLor.Filer.Vserver.Cifs.CifsBranchcache[] AttributesList
        {
            // Every result class here has the root name results, so the root element alone does
            // not tell them apart. The NaApi type argument on the request pairs it with this
            // class.
            get { return this.AttributesListField;}
            set { this.AttributesListField = value;}
        }
        
        /// <summary>
        /// Tag to access the records that appear after these records. Use this tag in the next call of cifs-branchcache-get-iter.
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
            // An absent element leaves null, so check HasValue before treating this as a count.
            get { return this.NumRecordsField;}
            set { this.NumRecordsField = value;}
        }
        
    }
}
