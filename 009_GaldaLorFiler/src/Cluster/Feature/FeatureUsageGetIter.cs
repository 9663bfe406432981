namespace GaldaLor.Filer.Cluster.Feature {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets information regarding feature usage information across the cluster for each feature that has ever been used
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("feature-usage-get-iter")]
    public partial class FeatureUsageGetIter : GaldaLor.NaApi<FeatureUsageGetIterResult> {
        private UsageStateInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private UsageStateInfo QueryField;
        private string TagField;
        /// <summary>
        /// The DesiredAttributes element is optional. If provided,
        /// ONTAPI limits its response to the information represented by the attributes provided.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public UsageStateInfo DesiredAttributes {
            // Per the summary, only features that have ever been used appear. A non-null
            // UsageStateInfo here narrows each record to the fields set on it.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Maximum number of records to retrieve per call. Default: 20
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment marks the element as specified. Left unset, the server default of
                // 20 applies.
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// QueryElement is used to query the UsageStateInfo object.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public UsageStateInfo Query {
            // Fields set on this UsageStateInfo are the filter values.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// The Tag element is used to indicate where to begin retrieving records.
        /// Users should not interpret its contents; it is
        /// only intended for use by sending it back to the server using
        /// feature-usage-get-iter. Pass an empty string to start retrieving the first records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            // An empty string starts from the first record. Later calls take the previous reply's
            // NextTag verbatim, never an edited or rebuilt value.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class FeatureUsageGetIterResult : ApiResult {
        private UsageStateInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// A list of UsageStateInfo objects
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("usage-state-info")]
        public UsageStateInfo[] AttributesList {
            // Null when the reply carries no attributes-list element. Each item maps to a
            // usage-state-info element.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Next tag to pass in to iter-begin to continue iterating through records.
        /// If not present, there are no more records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            // Feed this into Tag of the next FeatureUsageGetIter. Null means the last page has
            // been read.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of records returned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            // This is a per-call count. Summing it across calls gives the total number of features
            // returned.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
