namespace GaldaLor.Filer.Cluster.Nameservice {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <p class="Indent-0">
    /// Retrieves nsswitch configuration for each single SVM.
    /// </p>
    /// </summary>
    [XmlRoot("nameservice-nsswitch-get-iter")]
    public partial class NameserviceNsswitchGetIter : NaApi<NameserviceNsswitchGetIterResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Members set in DesiredAttributes choose the fields returned. Members set in Query filter
        /// which SVMs are returned, one record per SVM.
        /// </summary>
        private NamserviceNsswitchConfigInfo DesiredAttributesField;
        
        /// <summary>
        /// Each call returns at most MaxRecords SVMs, or 20 if unset. For example, 50 SVMs at 20
        /// per call take three calls returning 20, 20 and 10.
        /// </summary>
        private long? MaxRecordsField;
        
        private NamserviceNsswitchConfigInfo QueryField;
        
        /// <summary>
        /// Leave Tag null on the first call, then set it to the NextTag of the previous result to
        /// continue.
        /// </summary>
        private string TagField;
        
        /// <summary>
        /// The fields to return. This is a way to override the default query fields.
        /// </summary>
        [XmlElement("desired-attributes")]
        public NamserviceNsswitchConfigInfo DesiredAttributes {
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
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// A query that specifies which object to iterate over.
        /// </summary>
        [XmlElement("query")]
        public NamserviceNsswitchConfigInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous call indicates where to start retrieving records.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    /// Results returned by NameserviceNsswitchGetIter API
    /// </summary>
    [XmlRoot("results")]
    public class NameserviceNsswitchGetIterResult : ApiResult {
        
        /// <summary>
        /// The type and item element are spelled "Namservice" as they stand. The XmlArrayItem name
        /// must equal the response element exactly, because XmlSerializer skips unrecognised
        /// elements and those items would be lost.
        /// </summary>
        private NamserviceNsswitchConfigInfo[] AttributesListField;
        
        /// <summary>
        /// A null NextTag means there is no further page, so stop looping there.
        /// </summary>
        private string NextTagField;
        
        /// <summary>
        /// Counts this page only.
        /// </summary>
        private long? NumRecordsField;
        
        /// <summary>
        /// List of nsswitch configurations.
        /// <p>
        /// Attributes: non-creatable, non-modifiable
        /// </p>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("namservice-nsswitch-config-info")]
        public NamserviceNsswitchConfigInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag to be used on subsequent iterator-get-next call to retrieve
        /// remaining records. If not present, this indicates all records have been
        /// retrieved.
        /// <p>
        /// Attributes: non-creatable, non-modifiable
        /// </p>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of records retrieved in this call.
        /// <p>
        /// Attributes: non-creatable, non-modifiable
        /// </p>
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
