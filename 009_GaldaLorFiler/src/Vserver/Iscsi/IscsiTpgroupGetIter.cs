namespace GaldaLor.Filer.Vserver.Iscsi {
    using System = global::System;
    using System;
    
    /// <summary>
    /// Returns the interfaces that match the query.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("iscsi-tpgroup-get-iter")]
    public partial class IscsiTpgroupGetIter : GaldaLor.NaApi<IscsiTpgroupGetIterResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Query filters the interfaces and DesiredAttributes picks the returned fields. Both use
        /// IscsiTpgroupListEntryInfo.
        /// </summary>
        private IscsiTpgroupListEntryInfo DesiredAttributesField;
        
        /// <summary>
        /// Example: 30 interfaces with max-records 25 take two calls, returning 25 and then 5.
        /// </summary>
        private System.Nullable<long> MaxRecordsField;
        
        private IscsiTpgroupListEntryInfo QueryField;
        
        /// <summary>
        /// Pass NextTag from the previous result to continue. A null tag collects all interfaces
        /// from scratch.
        /// </summary>
        private string TagField;
        
        /// <summary>
        /// The iscsi-tpgroup object with fields to return.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("desired-attributes")]
        public IscsiTpgroupListEntryInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of iSCSI interface records to return in this call. Default: 20
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment sets MaxRecordsSpecified, so max-records is written. If it stays
                // unassigned, the server returns up to 20 interfaces per call.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The iscsi-tpgroup object with matching fields.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("query")]
        public IscsiTpgroupListEntryInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous call. The operation will resume gathering the specified iSCSI interfaces with the data collected since the call with the tag was made. Not specifying the tag will collect all iSCSI interfaces from scratch.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
