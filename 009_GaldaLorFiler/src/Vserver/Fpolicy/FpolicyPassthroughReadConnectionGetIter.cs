namespace GaldaLor.Filer.Vserver.Fpolicy {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Return the list of fpolicy passthrough read connections. This API is used to get information about Passthrough
    ///Read Connection based on a particular connection ID.
    ///</summary>
    [XmlRoot("fpolicy-passthrough-read-connection-get-iter")]
    public partial class FpolicyPassthroughReadConnectionGetIter : NaApi<FpolicyPassthroughReadConnectionGetIterResult> {
        private FpolicyPassthroughReadConnectionInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FpolicyPassthroughReadConnectionInfo QueryField;
        private string TagField;
        
        /// <summary>
        ///Specify the attributes that should be returned.
        ///If not present, all attributes for which information is available
        ///will be returned.
        ///If present, only the desired attributes for which information is
        ///available will be returned.
        ///</summary>
        [XmlElement("desired-attributes")]
        public FpolicyPassthroughReadConnectionInfo DesiredAttributes {
            // DesiredAttributes and Query share one type. Here the populated fields only choose
            // what comes back. In Query they act as match criteria.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        ///The maximum number of fpolicy passthrough readconnectioninfo objects to return.
        ///If not specified, defaults to 20.
        ///</summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                // If this is left unassigned, the default of 20 records per call applies.
                // Assigning any value, even null, marks it specified.
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        ///A query that specifies which objects to return.
        ///A query could be specified on any number of attributes in the fpolicy-passthrough-read-connection object.
        ///All fpolicy passthrough readconnectioninfo objects matching this query up to 'max-records'
        ///will be returned.
        ///</summary>
        [XmlElement("query")]
        public FpolicyPassthroughReadConnectionInfo Query {
            // Only records matching the populated fields are returned, up to MaxRecords per call.
            // The rest are reached by following NextTag.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        ///Tag from the previous fpolicy-passthrough-read-connection-get-iter Zapi call. Pass it as it is.
        ///</summary>
        [XmlElement("tag")]
        public string Tag {
            // Leave this null on the first call. On each later call, pass the previous result's
            // NextTag unchanged.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>fpolicy-passthrough-read-connection-get-iter</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class FpolicyPassthroughReadConnectionGetIterResult : ApiResult {
        private FpolicyPassthroughReadConnectionInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        
        /// <summary>
        ///Lists fpolicy passthrough read connections information.
        ///</summary>
        [XmlArrayItem("fpolicy-passthrough-read-connection-info")]
        [XmlArray("attributes-list")]
        public FpolicyPassthroughReadConnectionInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        ///Tag for the next iterator call if needed.
        ///</summary>
        [XmlElement("next-tag")]
        public string NextTag {
            // This is present only when more records remain. Copy it into the next request's Tag,
            // together with the same query.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        ///The number of fpolicy passthrough readconnection informations that were successfully returned.
        ///</summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            // This counts records in this page only, not all matches. For example, with
            // max-records 20 and 45 matches, the pages could hold 20, 20 and 5.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
