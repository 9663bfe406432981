namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets firewall configuration of all the nodes in the cluster.
    /// </summary>
    [XmlRoot("net-firewall-config-get-iter")]
    public partial class NetFirewallConfigGetIter : NaApi<NetFirewallConfigGetIterResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// DesiredAttributes and Query share one info type. Members set in DesiredAttributes name
        /// the fields wanted back, and members set in Query are matched against each node.
        /// </summary>
        private NetFirewallConfigInfo DesiredAttributesField;
        
        /// <summary>
        /// To page, send MaxRecords with each call and copy the previous result's NextTag into Tag
        /// until NextTag comes back null. For example, 45 nodes at the default page size take three
        /// calls returning 20, 20 and 5 records.
        /// </summary>
        private long? MaxRecordsField;
        
        private NetFirewallConfigInfo QueryField;
        
        private string TagField;
        
        /// <summary>
        /// The fields to return. This is a way to override the default query fields.
        /// </summary>
        [XmlElement("desired-attributes")]
        public NetFirewallConfigInfo DesiredAttributes {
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
                // Raising the flag makes max-records go out even when the value is null.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// A query that specifies which object to iterate over.
        /// </summary>
        [XmlElement("query")]
        public NetFirewallConfigInfo Query {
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
    /// Results returned by NetFirewallConfigGetIter API
    /// </summary>
    [XmlRoot("results")]
    public class NetFirewallConfigGetIterResult : ApiResult {
        
        /// <summary>
        /// AttributesList stays null, not empty, when the response carries no attributes-list
        /// element, so guard before iterating.
        /// </summary>
        private NetFirewallConfigInfo[] AttributesListField;
        
        private string NextTagField;
        
        /// <summary>
        /// This counts only the current page, not the whole result set. Sum it across calls for a
        /// total.
        /// </summary>
        private long? NumRecordsField;
        
        /// <summary>
        /// List of firewall configurations.
        /// <p>
        /// Attributes: non-creatable, non-modifiable
        /// </p>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("net-firewall-config-info")]
        public NetFirewallConfigInfo[] AttributesList {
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
