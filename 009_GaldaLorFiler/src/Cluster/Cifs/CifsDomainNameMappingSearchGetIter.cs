using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Cifs
{
    /// <summary>
    /// Lists the CIFS domain name mappings that exist on the target cluster.
    /// </summary>
    [XmlRoot("cifs-domain-name-mapping-search-get-iter")]
    public partial class CifsDomainNameMappingSearchGetIter : NaApi<CifsDomainNameMappingSearchGetIterResult>
    {
        private CifsDomainNameMappingSearch DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsDomainNameMappingSearch QueryField;
        private string TagField;
        /// <summary>
        /// Attributes to use in lieu of the default list.
        /// </summary>
        [XmlElement("desired-attributes")]
        public CifsDomainNameMappingSearch DesiredAttributes
        {
            // Same type as Query but used as an attribute template; null leaves desired-attributes
            // out, so the default attribute list applies.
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
            // Any assignment, null included, also sets MaxRecordsSpecified, and under
            // XmlSerializer's Specified convention that flag decides whether max-records is
            // written. Leave it unassigned to get the default of 20.
            set { this.MaxRecordsField = value; MaxRecordsSpecified = true;}
        }
        
        /// <summary>
        /// A query that specifies which objects to return. A query could be used on iter-start, iter-next or query-all. 
        /// A query is specified in the form of a "where" clause consisting of a list of "element operator value" filters.
        /// </summary>
        [XmlElement("query")]
        public CifsDomainNameMappingSearch Query
        {
            get { return this.QueryField;}
            set { this.QueryField = value;}
        }
        
        /// <summary>
        /// Tag from a previous cifs-domain-name-mapping-search-get-iter-info.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Leave null to start a listing; to continue, pass the NextTag of the previous result.
            get { return this.TagField;}
            set { this.TagField = value;}
        }
        
    }

    ///<summary>Results for the cifs-domain-name-mapping-search-get-iter API</summary>
    [XmlRoot("results")]
    public partial class CifsDomainNameMappingSearchGetIterResult : ApiResult
    {
        private CifsDomainNameMappingSearch[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// CIFS domain name mapping objects matching the query.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-domain-name-mapping-search")]
        public CifsDomainNameMappingSearch[] AttributesList
        {
            get { return this.AttributesListField;}
            set { this.AttributesListField = value;}
        }
        
        /// <summary>
        /// Tag to access the records that appear after these records. Use this tag in the next call of cifs-domain-name-mapping-search-get-iter.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Feed this back as Tag on the next request. It reads as null when the response
            // carries no next-tag element.
            get { return this.NextTagField;}
            set { this.NextTagField = value;}
        }
        
        /// <summary>
        /// Number of records returned by this query.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            // There is no Specified flag here, so an absent num-records element reads as null
            // rather than 0.
            get { return this.NumRecordsField;}
            set { this.NumRecordsField = value;}
        }
        
    }
}
