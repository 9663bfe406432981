using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapshot
{
    /// <summary>
    /// Modify Snapshot(s) to have new values for the attributes listed in &lt;snapshot-info&gt;. Entries matched by the query are the ones that will be modified by this operation. If the query is not provided, then all Snapshots will be modified. The input includes the values for the attributes that specific objects returned by the 'snapshot-get-iter' operation should be changed to. The values for any attribute that serves as an object identifer in the 'snapshot-get-iter' operation response should not be included in the 'snapshot-modify-iter' input, as these attributes cannot be modified by that API.'snapshot-modify-iter' follows a try/fail semantics as each matching object is individually modified and is unrelated to the other matching objects on which 'snapshot-modify-iter' may be attempting to modify. Any failure along the way for any single Snapshot will result in the operation skipping that matching Snapshot and continuing on to the next one. 'snapshot-modify-iter' interface has options to stop on first failure anywhere. This API lets the caller build queries using the relational operators '&gt;', '&lt;',	'=', '&gt;=', '&lt;=' by pre-pending the query argument with 'attribute parameter'. For example, to query on "free-disk-space" use "&lt;free-disk-space&gt;value&lt;/free-disk-space&gt;" in the &lt;query&gt; section
    /// </summary>
    [XmlRoot(ElementName = "snapshot-modify-iter")]
    public partial class SnapshotModifyIter : global::GaldaLor.NaApi<SnapshotModifyIterResult>
    {
        private SnapshotInfo AttributesField;
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private SnapshotInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        /// <summary>
        /// Attributes with their new values
        /// </summary>
        [XmlElement("attributes")]
        public SnapshotInfo Attributes
        {
            get { return AttributesField; }
            // Set only fields that can be modified. Identifier fields from snapshot-get-iter
            // cannot be changed here and should stay null.
            set { AttributesField = value; }
        }

        /// <summary>
        /// 'true' - continue on encountering an error while processing objects matching the query, and iterate over all matched objects. 'false' - stop on error while processing objects matching the query. Default: 'false'
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get { return ContinueOnFailureField; }
            // In effect this is overridden when MaxFailureCount is 0 or 1, which force it to true
            // or false.
            set { ContinueOnFailureField = value; ContinueOnFailureSpecified = true; }
        }

        /// <summary>
        /// An integer return-value that specifies when the system should terminate the 'snapshot-modify-iter' operation if the number of failures encountered while processing objects matching the query reach the maximum failure count value. (0 means no limit - continue-on-failure value will be overridden to 'true'. 1 means terminate on first failure - continue-on-failure value will be overridden to 'false'). Default: '0'.
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount
        {
            get { return MaxFailureCountField; }
            // For example, 3 stops after the third failed snapshot, 0 runs over every match, and 1
            // stops at the first failure.
            set { MaxFailureCountField = value; MaxFailureCountSpecified = true; }
        }

        /// <summary>
        /// The maximum number of records to return over one iteration of this API. If not specified, the number of applicable records is not limited. Default: '0'.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            // 0 means no cap. With a cap, repeat the call and pass the returned NextTag as Tag.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// A query that specifies which objects to modify.
        /// </summary>
        [XmlElement("query")]
        public SnapshotInfo Query
        {
            get { return QueryField; }
            // A null query matches every snapshot, so every snapshot receives the new attributes.
            set { QueryField = value; }
        }

        /// <summary>
        /// 'true' - return a list of failure objects (Modified Snapshot objects that the API encountered an error on while attempting to modify it). 'false' - do not return a list of failure objects. Default: 'false'
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList
        {
            get { return ReturnFailureListField; }
            // Unless this is true, the result's FailureList stays null even when modifications
            // fail.
            set { ReturnFailureListField = value; ReturnFailureListSpecified = true; }
        }

        /// <summary>
        /// 'true' - return a list of objects that have been successfully modified. 'false' - do not return a list of success objects. Default: 'false'
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList
        {
            get { return ReturnSuccessListField; }
            // Unless this is true, the result's SuccessList stays null.
            set { ReturnSuccessListField = value; ReturnSuccessListSpecified = true; }
        }

        /// <summary>
        /// Tag from a previously executed 'snapshot-modify-iter' API, if any. Unset this element to return the first instance.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return TagField; }
            // Null starts from the first match. To resume, pass the NextTag from the previous
            // call.
            set { TagField = value; }
        }
    }
}
