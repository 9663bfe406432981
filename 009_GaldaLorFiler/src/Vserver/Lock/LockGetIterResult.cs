namespace GaldaLor.Filer.Vserver.Lock {
    using System = global::System;
    using System;
    
    /// <summary>
    /// Results from call to function LockGetIter
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class LockGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// This is null when attributes-list is absent from the reply and empty when it is present
        /// without lock-info items.
        /// </summary>
        private LockInfo[] AttributesListField;
        
        /// <summary>
        /// Loop until NextTag is null. For example, 50 locks with max-records 20 take three calls,
        /// returning 20, 20 and 10.
        /// </summary>
        private string NextTagField;
        
        /// <summary>
        /// This is the total number of tracked records, independent of how many this page holds.
        /// </summary>
        private System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Information about locks
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItem("lock-info")]
        public LockInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag for the next lock instance in the response. Use this tag in the following iteration of the operation to get the next set of lock objects. If the tag is equal to NULL then all the instances have been returned.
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
        /// Returns the total number of lock records that are currently being tracked.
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
