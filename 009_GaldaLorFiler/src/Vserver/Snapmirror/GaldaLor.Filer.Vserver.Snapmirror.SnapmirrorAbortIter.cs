namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// This API aborts a transfer to a destination endpoint for
    /// replication. User may filter the result by providing a query, provide
    /// the number of maximum
    /// records and fetch the remaining records in iterations using tag.
    /// </summary>
    [XmlRoot("snapmirror-abort-iter")]
    public partial class SnapmirrorAbortIter : NaApi<SnapmirrorAbortIterResult>
    {
        
        /// <summary>
        /// check-only of type bool.
        /// </summary>
        [XmlElement("check-only")]
        public bool? CheckOnly
        {
            // Each nullable flag here raises its Specified field on assignment and is omitted
            // while that field is false. Query selects the relationships, MaxRecords caps each
            // call, and Tag with NextTag pages through the rest.
            get { return CheckOnlyField; }
            set 
            { 
                CheckOnlyField = value;
                // Raised even when null is assigned.
                CheckOnlySpecified = true;
            }
        }
        protected bool? CheckOnlyField;
        /// <summary>
        /// Indicates whether the
        /// CheckOnly element is specified in the instance XML.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool CheckOnlySpecified;
        
        /// <summary>
        /// <para>
        /// If specified, the database at destination is
        /// to be instructed to clear the checkpoint information.
        /// </para>
        /// </summary>
        [XmlElement("clear-checkpoint")]
        public bool? ClearCheckpoint
        {
            // When set, the destination is told to clear its checkpoint information along with the
            // abort.
            get { return ClearCheckpointField; }
            set 
            { 
                ClearCheckpointField = value;
                ClearCheckpointSpecified = true;
            }
        }
        protected bool? ClearCheckpointField;
        /// <summary>
        /// Indicates whether the
        /// ClearCheckpoint element is specified in the instance XML.
        /// <para>
        /// If specified, the database at destination is
        /// to be instructed to clear the checkpoint information.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ClearCheckpointSpecified;
        
        /// <summary>
        /// <para>
        /// If specified and the abort for a SnapMirror relationship
        /// encounters an error, the iteration will ignore the
        /// error and will continue with the remaining relationships.
        /// </para>
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            // With true, a failed abort on one relationship does not stop the iteration over the
            // remaining ones.
            get { return ContinueOnFailureField; }
            set 
            { 
                ContinueOnFailureField = value;
                ContinueOnFailureSpecified = true;
            }
        }
        protected bool? ContinueOnFailureField;
        /// <summary>
        /// Indicates whether the
        /// ContinueOnFailure element is specified in the instance XML.
        /// <para>
        /// If specified and the abort for a SnapMirror relationship
        /// encounters an error, the iteration will ignore the
        /// error and will continue with the remaining relationships.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ContinueOnFailureSpecified;
        
        /// <summary>
        /// <para>
        /// If specified, the maximum allowable
        /// count of failed relationships should not be more than the specified
        /// value.
        /// </para>
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount
        {
            // Caps how many failed relationships are acceptable. For example, with 2, up to two
            // failures are within the limit.
            get { return MaxFailureCountField; }
            set 
            { 
                MaxFailureCountField = value;
                MaxFailureCountSpecified = true;
            }
        }
        protected long? MaxFailureCountField;
        /// <summary>
        /// Indicates whether the
        /// MaxFailureCount element is specified in the instance XML.
        /// <para>
        /// If specified, the maximum allowable
        /// count of failed relationships should not be more than the specified
        /// value.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool MaxFailureCountSpecified;
        
        /// <summary>
        /// <para>
        /// The maximum number of records to return in this call. Default: 20
        /// </para>
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // When unset, the server's default of 20 relationships per call applies. For example,
            // 45 matches take three calls, handling 20, 20 and 5.
            get { return MaxRecordsField; }
            set 
            { 
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }
        protected long? MaxRecordsField;
        /// <summary>
        /// Indicates whether the
        /// MaxRecords element is specified in the instance XML.
        /// <para>
        /// The maximum number of records to return in this call. Default: 20
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool MaxRecordsSpecified;
        
        /// <summary>
        /// <para>
        /// A query that specifies which relationships to abort.
        /// A query could be specified on any number
        /// of attributes in the SnapMirror relationship.
        /// </para>
        /// </summary>
        [XmlElement("query")]
        public SnapmirrorInfo Query
        {
            // Every relationship matching the attributes set here is aborted, so a loose query can
            // abort far more transfers than intended.
            get { return QueryField; }
            set { QueryField = value; }
        }
        protected SnapmirrorInfo QueryField;
        
        /// <summary>
        /// <para>
        /// If specified, the relationships that failed to abort are returned
        /// in this API's response in failure-list.
        /// </para>
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList
        {
            // Needed for FailureList and NumFailed to appear in the response. Without it, both
            // stay null there even when aborts fail.
            get { return ReturnFailureListField; }
            set 
            { 
                ReturnFailureListField = value;
                ReturnFailureListSpecified = true;
            }
        }
        protected bool? ReturnFailureListField;
        /// <summary>
        /// Indicates whether the
        /// ReturnFailureList element is specified in the instance XML.
        /// <para>
        /// If specified, the relationships that failed to abort are returned
        /// in this API's response in failure-list.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ReturnFailureListSpecified;
        
        /// <summary>
        /// <para>
        /// If specified, the relationships that were aborted are returned
        /// in this API's response in success-list.
        /// </para>
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList
        {
            // Needed for SuccessList and NumSucceeded to appear in the response. Without it, both
            // stay null.
            get { return ReturnSuccessListField; }
            set 
            { 
                ReturnSuccessListField = value;
                ReturnSuccessListSpecified = true;
            }
        }
        protected bool? ReturnSuccessListField;
        /// <summary>
        /// Indicates whether the
        /// ReturnSuccessList element is specified in the instance XML.
        /// <para>
        /// If specified, the relationships that were aborted are returned
        /// in this API's response in success-list.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ReturnSuccessListSpecified;
        
        /// <summary>
        /// <para>
        /// Help: Tag from the previous page of records
        /// </para>
        /// <para>
        /// Tag value will be used during retrieving many records.
        /// Tag value should be null, when the process has been started.
        /// If the process is continuing, tag value should be
        /// same as response of previos 'next-tag'.
        /// When the tag response is null the process has been finished.
        /// </para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Leave null on the first call. On each later call, copy in the previous response's
            // NextTag.
            get { return TagField; }
            set { TagField = value; }
        }
        protected string TagField;
    }
}
