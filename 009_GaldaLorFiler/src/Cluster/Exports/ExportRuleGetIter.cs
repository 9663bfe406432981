namespace GaldaLor.Filer.Cluster.Exports {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Returns export rule information
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("export-rule-get-iter")]
    public partial class ExportRuleGetIter : GaldaLor.NaApi<ExportRuleGetIterResult> {
        private ExportRuleInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private ExportRuleInfo QueryField;
        private string TagField;
        /// <summary>
        /// The DesiredAttributes element is optional. If provided,
        /// ONTAPI limits its response to the information represented by the attributes provided.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ExportRuleInfo DesiredAttributes {
            // Limits which ExportRuleInfo fields come back. It does not filter rules; that is
            // Query's job.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Maximum number of export rule records to return in this call. Default: 20
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment, null included, sets MaxRecordsSpecified. The server default is
                // 20 rules per call.
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The Query element is optional. If provided, it must
        /// contain the values used to filter export rule records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public ExportRuleInfo Query {
            // Values set here filter the export rules returned. Leave it null to page through all
            // rules.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// The Tag element is used to indicate where to begin
        /// retrieving export rule records. Users should not interpret its
        /// contents; it is only intended for use by sending it back to
        /// the server using "export-rule-get-iter". Pass an empty string to
        /// start retrieving export records from the beginning of the
        /// record set. Users should call @next-tag to close the iterator as soon
        /// as possible.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            // Begin with an empty string, then pass each reply's NextTag back unchanged until it
            // is null. Example: 50 rules at the default of 20 need three calls, returning 20, 20
            // and 10.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class ExportRuleGetIterResult : ApiResult {
        private ExportRuleInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// A list of export rule info objects
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("export-rule-info")]
        public ExportRuleInfo[] AttributesList {
            // Null when the reply has no attributes-list element. Items map to export-rule-info.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Next tag to pass in to export-rule-get-iter to continue iterating
        /// through records.  If not present, there are no more
        /// records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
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
            // Counts the rules in this reply only. Summing across calls gives the full count.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
