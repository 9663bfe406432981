namespace GaldaLor.Filer.Vserver.Snapshot
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// Creates a snapshot in a volume, taking any necessary locks to ensure
    /// data consistency. If Snapshot copies are in use on a volume, we
    /// recommend that only one Snapshot copy be created at a time. Before
    /// you attempt to create multiple Snapshot copies in quick succession, use
    /// snapshot-list-info to verify that the snapshot-create command you
    /// issued has completed its work.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapshotCreateAsyncResult : ApiResult
    {
        
        /// <summary>
        /// <para>
        /// This element contains the errno value returned by the failed
        /// sub-operation and
        /// must always be interpreted in the context of a associated
        /// sub-operation identity.
        /// </para>
        /// </summary>
        [XmlElement("result-error-code")]
        public long? ResultErrorCode
        {
            // The errno value from the failed sub-operation. It is meaningless without that
            // sub-operation's identity.
            get { return ResultErrorCodeField; }
            set 
            { 
                ResultErrorCodeField = value;
                // Raised on read whenever the element is present, including for 0.
                ResultErrorCodeSpecified = true;
            }
        }
        protected long? ResultErrorCodeField;
        /// <summary>
        /// Indicates whether the
        /// ResultErrorCode element is specified in the instance XML.
        /// <para>
        /// This element contains the errno value returned by the failed
        /// sub-operation and
        /// must always be interpreted in the context of a associated
        /// sub-operation identity.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ResultErrorCodeSpecified;
        
        /// <summary>
        /// <para>
        /// This element contains the reason for the failure of the async
        /// action.
        /// </para>
        /// </summary>
        [XmlElement("result-error-message")]
        public string ResultErrorMessage
        {
            // Text reason for a failed async action. Read it together with ResultErrorCode.
            get { return ResultErrorMessageField; }
            set { ResultErrorMessageField = value; }
        }
        protected string ResultErrorMessageField;
        
        /// <summary>
        /// <para>
        /// id to track the async job. 0 if the job completes synchronously.
        /// </para>
        /// </summary>
        [XmlElement("result-jobid")]
        public decimal? ResultJobid
        {
            // A value of 0 means the snapshot was created within cli-min-timeout and the reply is
            // final. Any other value is a running job. The type is decimal, so ids above
            // long.MaxValue still parse.
            get { return ResultJobidField; }
            set 
            { 
                ResultJobidField = value;
                ResultJobidSpecified = true;
            }
        }
        protected decimal? ResultJobidField;
        /// <summary>
        /// Indicates whether the
        /// ResultJobid element is specified in the instance XML.
        /// <para>
        /// id to track the async job. 0 if the job completes synchronously.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ResultJobidSpecified;
        
        /// <summary>
        /// <para>
        /// This element describes the status of the async action
        /// </para>
        /// </summary>
        [XmlElement("result-status")]
        public string ResultStatus
        {
            // Only final when ResultJobid is 0.
            get { return ResultStatusField; }
            set { ResultStatusField = value; }
        }
        protected string ResultStatusField;
    }
}
