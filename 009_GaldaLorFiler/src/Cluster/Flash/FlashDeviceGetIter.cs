namespace GaldaLor.Filer.Cluster.Flash {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Iterates over the flash devices.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("flash-device-get-iter")]
    public partial class FlashDeviceGetIter : GaldaLor.NaApi<FlashDeviceGetIterResult> {
        private FlashDeviceInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FlashDeviceInfo QueryField;
        private string TagField;
        /// <summary>
        /// The DesiredAttributes element is optional. If provided,
        /// ONTAPI limits its response to the information represented by the attributes provided.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public FlashDeviceInfo DesiredAttributes {
            // Only the members filled in on this object shape the reply. Left null, the reply is
            // not limited this way.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Maximum number of records to retrieve per call.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Setting the value, even to null, marks max-records as specified for the request.
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The QueryElement is optional. If provided, it must contain the
        /// values used to filter the records returned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public FlashDeviceInfo Query {
            // Query and DesiredAttributes share the FlashDeviceInfo type but do different jobs.
            // Query filters which records come back, and DesiredAttributes trims the fields in
            // each record.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// The Tag element is used to indicate where to begin retrieving records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            // Start with no tag, then copy each reply's NextTag here, and stop when NextTag comes
            // back null. Example: 45 devices with MaxRecords 20 take three calls, returning 20, 20
            // and 5.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class FlashDeviceGetIterResult : ApiResult {
        private FlashDeviceInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// A list of flash device info objects
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("flash-device-info")]
        public FlashDeviceInfo[] AttributesList {
            // Null when the reply carries no attributes-list element, so check it before
            // iterating.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Next tag to pass in to continue iterating through records.
        /// If not present, there are no more records.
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
            // Counts the records in this reply, not the total across all pages.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
