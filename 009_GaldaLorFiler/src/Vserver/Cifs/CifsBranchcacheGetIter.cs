namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Gets information on branch cache for all Vservers
    /// </summary>
    [XmlRoot("cifs-branchcache-get-iter")]
    public partial class CifsBranchcacheGetIter : NaApi<GaldaLor.Filer.Vserver.Cifs.CifsBranchcacheGetIterResult> {
        private GaldaLor.Filer.Vserver.Cifs.CifsBranchcache DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Vserver.Cifs.CifsBranchcache QueryField;
        private string TagField;
        /// <summary>
        /// If present, specifies the desired attributes for branch cache details
        ///                 that should be returned in the results. If not present, all attributes for branch cache can
        ///                 be returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Vserver.Cifs.CifsBranchcache DesiredAttributes {
            // Paging works by sending Tag as "" first, then passing each result's NextTag back as
            // Tag until NextTag comes back absent. This object acts as a template: a null value
            // omits the element, so all attributes may be returned.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Setting this raises the specified flag, and the default of 20 applies only while it
            // is unset. For example, 45 records at 20 per call take three calls returning 20, 20
            // and 5.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// If present, specifies the query to be performed to
        ///                 restrict output. The query uses the same syntax as the _query_ option
        ///                 on other APIs.  If not present, static branch cache information
        ///                 for all volumes will be returned.
        ///
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Vserver.Cifs.CifsBranchcache Query {
            // Same type as DesiredAttributes but used as a filter rather than as a field selector.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// A value returned as "next-tag" in the output. This directs the API to
        ///                     continue building the list of attributes from the point where the previously returned list
        ///                     left off. Unless otherwise known, users of this API should set the value to "" on the input,
        ///                     as the "next-tag" returned as output can contain special values.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            // Null leaves the tag element out entirely, while "" sends an empty element. These are
            // not the same request.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    /// Results for "cifs-branchcache-get-iter" query.
    /// </summary>
    [XmlRoot("results")]
    public partial class CifsBranchcacheGetIterResult : ApiResult {
        private GaldaLor.Filer.Vserver.Cifs.CifsBranchcache[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Information about branch cache.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-branchcache")]
        public GaldaLor.Filer.Vserver.Cifs.CifsBranchcache[] AttributesList {
            // Stays null when the reply has no attributes-list element, so check for null before
            // iterating.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag to be supplied as input to next branchcache-get-iter-info API
        ///                     to retrieve next set of branch cache
        ///                     records. This parameter is not present when there are no more Vservers to return.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            // Null ends the paging loop. Any other value must be passed back unchanged as the next
            // Tag.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of branch cache records returned in each batch.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            // Counts this batch only, not the running total. Unlike the request fields, this
            // setter raises no specified flag.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
