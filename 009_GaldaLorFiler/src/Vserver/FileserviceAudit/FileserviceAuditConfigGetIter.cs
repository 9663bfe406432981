namespace GaldaLor.Filer.Vserver.FileserviceAudit {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Fetches all configurations for file service data operations auditing. The generic audit configuration
    /// applies to all supported protocols unless overridden by protocol specific auditing configuration.
    /// <br>
    /// Performance impact: Low
    /// <br>
    /// Failure scenarios:
    ///  * Audit config field was not set
    /// </summary>
    [XmlRoot("fileservice-audit-config-get-iter")]
    public partial class FileserviceAuditConfigGetIter : NaApi<FileserviceAuditConfigGetIterResult> {
        private FileserviceAuditConfig DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FileserviceAuditConfig QueryField;
        private string TagField;
        
        /// <summary>
        /// The fileservice-audit-config attribute structure specifies the desired attributes to be returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public FileserviceAuditConfig DesiredAttributes {
            // The fields filled in on this object choose which attributes the response carries.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of records to return in a single call.  Subsequent
        /// calls can be made to continue retrieving records from the server.  If
        /// this element is missing from the input, the default value of 20 is
        /// used instead.
        /// <br>
        /// Range : [0..2^31-1]
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // If omitted, the system returns up to 20 records per call. The accepted range is
                // 0 to 2,147,483,647 (2^31-1) although the type is long, so larger values fall
                // outside it. Assigning marks the element as specified, even for null.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The fileservice-audit-config attribute structure specifies the query.
        /// </summary>
        [XmlElement("query")]
        public FileserviceAuditConfig Query {
            // The values set on this object filter which configurations are returned.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// The tag element should be used if there were more than 20 records found, and only the first 20
        /// are returned. Copy the value of the tag from the response packet into the tag element of the
        /// next request packet. Do not interpret the meaning of this element - its format may change
        /// between releases of Data ONTAP software. When there are no more records to return, the
        /// response will contain no tag element, or the tag element will be empty.
        /// When making concurrent invocations of this API using the iterator API, each invocation
        /// should have a unique tag.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            // Leave null on the first call, then copy NextTag from each response into it; stop
            // when NextTag is null or empty. Treat the value as opaque, and give each concurrent
            // iteration its own tag.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [XmlRoot("results")]
    public partial class FileserviceAuditConfigGetIterResult : ApiResult {
        private FileserviceAuditConfig[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        
        /// <summary>
        /// Attributes of the fileservice-audit-config.
        /// </summary>
        [XmlArrayItem("fileservice-audit-config")]
        [XmlArray("attributes-list")]
        public FileserviceAuditConfig[] AttributesList {
            // Can be null when a response carries no records, so check it before iterating.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag to be used in the next iteration of the
        /// fileservice-audit-config-get-iter API. Refer to
        /// section Input Elements for details.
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
        /// The number of records in this response.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            // Counts the records in this response only. For example, 45 matches read with the
            // default of 20 arrive as 20, 20 and 5.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
