using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Lock
{
    /// <summary>
    /// Break locks as specified in the query
    /// </summary>
    [XmlRoot("lock-break-iter")]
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
        /// Maximum number of records to return.
        ///  
        /// Optional
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // The setter also raises MaxRecordsSpecified, the XmlSerializer flag for max-records.
            // Any assignment, even null, marks the element for output, so to leave it out, don't
            // assign it.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// Query for the given lock
        ///  
        /// Optional
        /// </summary>
        [XmlElement("query")]
        public LockInfo Query
        {
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// Return the failure list in the result
        ///  
        /// Optional
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList
        {
            // The setter raises ReturnFailureListSpecified on every assignment. Unless this is
            // true, expect FailureList in the result to be null.
            get { return ReturnFailureListField; }
            set { ReturnFailureListField = value; ReturnFailureListSpecified = true; }
        }

        /// <summary>
        /// Return the success list in the result
        ///  
        /// Optional
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList
        {
            // This follows the same rule as ReturnFailureList. SuccessList in the result is only
            // worth reading when this was set to true.
            get { return ReturnSuccessListField; }
            set { ReturnSuccessListField = value; ReturnSuccessListSpecified = true; }
        }

        /// <summary>
        /// Tag from the previous lock-break-iter. If this element is empty ot
        /// tag does not exist, lock-break-iter starts break from the first
        /// instance of locks. There may be still more unbroken locks even if the
        /// tag is not returned. next-tag is an optional element that marks where
        /// the lock-break-iter starts the next iteration. If next-tag is not returned
        /// then there are no more lock instances to process.
        ///  
        /// Entities are ordered in ascending manner by Vserver and volume names.
        /// For ties, LIF and lock properties are used to break the order.
        /// Developers may store this next-tag and use it to
        /// retrieve the next instances in next lock-break-iter.
        ///  
        /// Unless a tag is specified, lock-break-iter.
        /// will start from the first instance of locks.
        ///  
        /// The tag must be exactly as returned, starts with a lower-case letter,
        /// and is made up of characters in the set [a-z][0-9]. For example, t12ve5.
        /// The tag is considered invalid even if a character's case does not match,
        /// such as "t12VE5". It can work with any case" number and rule"s set, such
        /// as numbers only or letters only. The tag is invalidated when more locks
        /// are added, but it may still be usable to break the remaining locks.
        ///  
        /// Optional
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Send back the previous result's NextTag exactly as it came. Case counts, so t12VE5
            // is refused where t12ve5 was issued. Null starts again from the first lock.
            get { return TagField; }
            set { TagField = value; }
        }
    }

    /// <summary>
    /// Results for the LockBreakIter.
    /// </summary>
    [XmlRoot("results")]
    public partial class LockBreakIterResult : ApiResult
    {
        private LockBreakIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private LockBreakIterInfo[] SuccessListField;

        /// <summary>
        /// Locks that failed to break for any reason.
        ///  
        /// It is possible that a lock can fail to break while
        /// a client is still operating on the lock and returns
        /// a warning "failed to break lock," because some time
        /// elapses between lock state changes, for example,
        /// granted to wait or ignore.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("lock-break-iter-info")]
        public LockBreakIterInfo[] FailureList
        {
            // When the server sends no failure-list, this stays null, so check it before
            // iterating.
            get { return FailureListField; }
            set { FailureListField = value; }
        }

        /// <summary>
        /// This tag is used to fetch a new batch of entries. It is valid only  as long as
        /// entries were not updated after this request was completed. If this element
        /// is empty or tag does not exist, the client has finished with the query requests
        /// of ONTAPI Locks API and has fetched all instances.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // To continue, copy this into Tag of the next LockBreakIter and stop once it comes
            // back null or empty. Locks added in between invalidate it.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// Total number of lock-break-iter-info structures that failed.
        /// </summary>
        [XmlElement("num-failed")]
        public long? NumFailed
        {
            // This setter also raises NumFailedSpecified. The count can be non-zero while
            // FailureList is null, if the list was not requested.
            get { return NumFailedField; }
            set { NumFailedField = value; NumFailedSpecified = true; }
        }

        /// <summary>
        /// Number of succeeded locks.
        /// </summary>
        [XmlElement("num-succeeded")]
        public long? NumSucceeded
        {
            get { return NumSucceededField; }
            set { NumSucceededField = value; NumSucceededSpecified = true; }
        }

        /// <summary>
        /// Successfully broken locks
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("lock-break-iter-info")]
        public LockBreakIterInfo[] SuccessList
        {
            get { return SuccessListField; }
            set { SuccessListField = value; }
        }
    }
}
