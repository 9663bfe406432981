namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// Marks the volume online.This is similar to volume-online.
    /// The only difference is that this API is asynchronous. If this
    /// operation finishes within 'cli-min-timeout', the API
    /// returns the result and the job ID is set to 0. If the operation does
    /// not finish within 'cli-min-timeout', a job ID that indicates an ongoing
    /// job in the system is returned. Use the "job" APIs to monitor the
    /// progress of the request.
    /// </summary>
    [XmlRoot("results")]
    public partial class VolumeOnlineAsyncResult : ApiResult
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
            // The errno value from the failed sub-operation. It means nothing apart from that
            // sub-operation.
            get { return ResultErrorCodeField; }
            set 
            { 
                ResultErrorCodeField = value;
                // Raised on read whenever the element is present, so 0 and absent stay
                // distinguishable.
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
            // Reason for failure of the async action. Paired with ResultErrorCode.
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
            // A value of 0 means the volume came online within cli-min-timeout and the reply is
            // final. Any other value is a running job to monitor through the job APIs. The type is
            // decimal, so ids beyond long's range parse.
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
            // Only final when ResultJobid is 0; otherwise it is a snapshot of the job's state.
            get { return ResultStatusField; }
            set { ResultStatusField = value; }
        }
        protected string ResultStatusField;
    }
}
