namespace GaldaLor.Filer.Vserver.Iscsi {
    using System = global::System;
    using System;
    
    /// <summary>
    /// Results from call to function IscsiTpgroupGetIter
    /// Possible errors: 
    ///  0: Success
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class IscsiTpgroupGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// This is null if attributes-list is missing from the reply and empty if the element is
        /// present with no entries, so check both.
        /// </summary>
        private IscsiTpgroupListEntryInfo[] AttributesListField;
        
        /// <summary>
        /// Stop looping when NextTag is null; otherwise pass it as IscsiTpgroupGetIter.Tag.
        /// </summary>
        private string NextTagField;
        
        /// <summary>
        /// Counts every interface that matches the query, which can exceed AttributesList.Length
        /// while more pages remain.
        /// </summary>
        private System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Information about iSCSI interfaces
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItem("iscsi-tpgroup-list-entry-info")]
        public IscsiTpgroupListEntryInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag for the next iSCSI interface in the response. Use this tag in the following iteration of the operation to get the next set of iSCSI interfaces. If the tag is equal to NULL then all the iSCSI interfaces have been returned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Returns the total number of iSCSI interfaces that match the input criteria.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
