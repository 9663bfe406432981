namespace GaldaLor.Filer.Cluster.Lock
{
    using global::GaldaLor.Filer.Cluster.Lock;
    
    /// <summary>
    /// Break locks containing the query object pattern.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("lock-break-iter")]
    public partial class LockBreakIter : NaApi<LockBreakIterResult>
    {
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private LockInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        /// <summary>
        /// Maximum number of records to return in a call to this command.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords
        {
            get
            {
                // Caps how many lock records one call returns. When more locks match, pass NextTag
                // back in Tag to continue.
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Break attempts will be filtered by the attributes in this lock info structure.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public LockInfo Query
        {
            get
            {
                // Only the fields set in this LockInfo narrow which locks are broken. A query with
                // few fields set matches more locks.
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// If true, failed break attempts are returned in this call.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("return-failure-list")]
        public bool? ReturnFailureList
        {
            get
            {
                return this.ReturnFailureListField;
            }
            set
            {
                this.ReturnFailureListField = value;
                // Unless this is set to true, expect FailureList in the result to be null.
                // ReturnSuccessList and SuccessList pair up the same way.
                this.ReturnFailureListSpecified = true;
            }
        }
        
        /// <summary>
        /// If true, successful break attempts are returned in this call.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("return-success-list")]
        public bool? ReturnSuccessList
        {
            get
            {
                return this.ReturnSuccessListField;
            }
            set
            {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        /// <summary>
        /// Opaque tag returned in the output of a previous call to this command. Specifying
        /// this parameter aligns the current call to the results of
        /// the call that returned this tag and is generally used
        /// to iterate over different pages of results.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                // Pass the NextTag from the previous result to continue on the next page. Null
                // sends no tag.
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
}
