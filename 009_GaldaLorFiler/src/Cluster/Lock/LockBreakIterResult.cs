/*
 * Receives the outcome of a lock-break-iter call: how many lock break attempts succeeded and
 * failed, optional per-lock detail lists for each side, and a tag for continuing. Both lists use
 * the same LockBreakIterInfo item type and differ only in their wrapper element. Counts and lists
 * are separate fields, so a count can be set while its list is null; the lists are asked for
 * through LockBreakIter's ReturnSuccessList and ReturnFailureList.
 */
namespace GaldaLor.Filer.Cluster.Lock
{
    using global::GaldaLor.Filer.Cluster.Lock;
    
    
    /// <summary>
    /// Result of breaking locks
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LockBreakIterResult : ApiResult
    {
        /// <summary>
        /// Read from failure-list with lock-break-iter-info children and null when that element is
        /// missing, so use NumFailed for totals rather than this array's length.
        /// </summary>
        private LockBreakIterInfo[] FailureListField;
        /// <summary>
        /// Feed back as LockBreakIter.Tag to continue with the next page of matching locks.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// NumFailed and NumSucceeded carry Specified flags that their setters raise, so after a
        /// response is read each flag is true only if its count element was present.
        /// </summary>
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// Null unless a success-list element was read.
        /// </summary>
        private LockBreakIterInfo[] SuccessListField;
        /// <summary>
        /// Failure list
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("lock-break-iter-info")]
        public LockBreakIterInfo[] FailureList
        {
            get
            {
                return this.FailureListField;
            }
            set
            {
                this.FailureListField = value;
            }
        }
        
        /// <summary>
        /// Tag for the next set of results
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Total number of failed unlock attempts
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-failed")]
        public long? NumFailed
        {
            get
            {
                return this.NumFailedField;
            }
            set
            {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }
        
        /// <summary>
        /// Total number of successful unlock attempts
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-succeeded")]
        public long? NumSucceeded
        {
            get
            {
                return this.NumSucceededField;
            }
            set
            {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// Success list
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("success-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("lock-break-iter-info")]
        public LockBreakIterInfo[] SuccessList
        {
            get
            {
                return this.SuccessListField;
            }
            set
            {
                this.SuccessListField = value;
            }
        }
    }
}
