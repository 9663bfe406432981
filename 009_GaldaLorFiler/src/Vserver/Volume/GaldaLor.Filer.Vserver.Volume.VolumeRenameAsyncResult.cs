namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// Renames a volume to the given name. This is similar to volume-rename.
    /// The only difference is that this API is asynchronous. If this operation
    /// finishes within 'cli-min-timeout', the API returns the result and the
    /// job ID is set to 0. If the operation does not finish within
    /// 'cli-min-timeout', a job ID that indicates an ongoing job in the system
    /// is returned. Additionally, please refer to
    /// job-get
    /// and job-get-iter APIs to know more about how you may monitor the status
    /// of the rename.
    /// </summary>
    [XmlRoot("results")]
    public partial class VolumeRenameAsyncResult : ApiResult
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
            // An errno value that only has meaning together with the sub-operation it came from.
            // On its own it does not say which step failed.
            get { return ResultErrorCodeField; }
            set 
            { 
                ResultErrorCodeField = value;
                // Raised on read whenever the element is present, including when the value is 0.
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
            // A value of 0 means the rename finished within cli-min-timeout, so ResultStatus and
            // the error fields are final. Any other value is a job to follow with job-get or
            // job-get-iter. The type is decimal rather than long, so ids above long.MaxValue still
            // parse.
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
            // Only final when ResultJobid is 0. Otherwise it describes the job at the moment of
            // the reply.
            get { return ResultStatusField; }
            set { ResultStatusField = value; }
        }
        protected string ResultStatusField;
    }
}
