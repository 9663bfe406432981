using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapshot
{
    /// <summary>
    /// This is for accepting/parsing snapshot-modify-iter command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public partial class SnapshotModifyIterResult : global::GaldaLor.ApiResult
    {
        private SnapshotModifyIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private SnapshotModifyIterInfo[] SuccessListField;
        /// <summary>
        /// List of &lt;snapshot-modify-iter-info&gt; objects that the API could not modify. Entries in this list respresent Snapshots and the reason this API could not modify them. This list has any entry that would have been returned in 'success-list' if there had been no error modifying it.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("snapshot-modify-iter-info")]
        public SnapshotModifyIterInfo[] FailureList
        {
            // Null unless ReturnFailureList was true on the request. Each entry names a snapshot
            // and why it was not modified.
            get { return FailureListField; }
            set { FailureListField = value; }
        }

        /// <summary>
        /// The tag element is used when retrieving a large set of data. This value is supplied on input to fetch the next set of rows. The first invocation of a 'get-iter' api does not include this element. If there are additional instances, this value is set in the output. This value is then used as input to the 'get-iter' API to fetch the next set of instances from the current snapshot of the table. When 'get-iter' reaches the end of the fetching routine, this element is set to an empty value. This value is opaque to the client, which means that you cannot infer any meaning based on the value returned.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Empty once every match has been processed. Otherwise pass it as Tag to continue.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// The number of objects in the 'failure-list'.
        /// </summary>
        [XmlElement("num-failed")]
        public long? NumFailed
        {
            get { return NumFailedField; }
            // Null when the element is absent, so treat that as unknown rather than 0.
            set { NumFailedField = value; NumFailedSpecified = true; }
        }

        /// <summary>
        /// The number of objects in the 'success-list'.
        /// </summary>
        [XmlElement("num-succeeded")]
        public long? NumSucceeded
        {
            get { return NumSucceededField; }
            set { NumSucceededField = value; NumSucceededSpecified = true; }
        }

        /// <summary>
        /// List of &lt;snapshot-modify-iter-info&gt; objects. Entries in the list each represent a Snapshot operation that this API successfully modified. This list is returned only if 'return-success-list' was set to 'true' on input.
        /// </summary>
        [XmlArrayItem("snapshot-modify-iter-info")]
        [XmlArray("success-list")]
        public SnapshotModifyIterInfo[] SuccessList
        {
            // Null unless ReturnSuccessList was true on the request.
            get { return SuccessListField; }
            set { SuccessListField = value; }
        }
    }
}
