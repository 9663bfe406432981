namespace GaldaLor.Filer.Vserver.Lock {
    using System = global::System;
    using System;
    
    /// <summary>
    /// Returns the lock objects that match the query. These locks include locks held on behalf of volume move.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("lock-get-iter")]
    public partial class LockGetIter : GaldaLor.NaApi<LockGetIterResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// The same LockInfo type serves as the filter in Query and as the field mask in
        /// DesiredAttributes.
        /// </summary>
        private LockInfo DesiredAttributesField;
        
        private System.Nullable<long> MaxRecordsField;
        
        /// <summary>
        /// Without share-mode in Query, only non-volume-move locks are listed, so include it
        /// whenever volume-move locks are wanted.
        /// </summary>
        private LockInfo QueryField;
        
        /// <summary>
        /// Pass LockGetIterResult.NextTag here to continue. A null tag collects from scratch.
        /// </summary>
        private string TagField;
        
        /// <summary>
        /// The lock object that specifies fields to return.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("desired-attributes")]
        public LockInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of lock instances to return in this call. Default: 20
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment sets MaxRecordsSpecified, which XmlSerializer checks before
                // writing max-records. The server default is 20.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The lock object with matching fields. Note that the &lt;share-mode&gt; field needs to be specified as part of the &lt;query&gt;. Otherwise, Data ONTAP only lists non-volume move locks.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("query")]
        public LockInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous call. The operation will resume gathering the specified lock objects with the data collected since the call with the tag was made. Not specifying the tag will collect all lock objects from scratch.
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
