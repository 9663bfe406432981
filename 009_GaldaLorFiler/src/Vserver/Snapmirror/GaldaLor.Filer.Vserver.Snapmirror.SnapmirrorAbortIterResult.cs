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
    [XmlRoot("results")]
    public partial class SnapmirrorAbortIterResult : ApiResult
    {
        
        /// <summary>
        /// <para>
        /// The list of SnapMirrors that are aborted unsuccessfully.
        /// </para>
        /// <para>
        /// This element will appear in the response only if the
        /// 'return-failure-list' flag is set in the request.
        /// </para>
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("snapmirror-abort-iter-info")]
        public SnapmirrorAbortIterInfo[] FailureList
        {
            // Present only when ReturnFailureList was set in the request. Null therefore does not
            // mean that every abort succeeded.
            get { return FailureListField; }
            set { FailureListField = value; }
        }
        protected SnapmirrorAbortIterInfo[] FailureListField;
        
        /// <summary>
        /// <para>
        /// Next-Tag From the enumerated list.
        /// </para>
        /// <para>
        /// 'next-tag' will be used at scripting. Script will copy 'next-tag'
        /// value which was responsed, and will paste this value at 'tag' input
        /// on new iteration.If 'next-tag' in response is null or not exist,
        /// the process has been finished. If 'next-tag' exists on the response,
        /// the process continues.
        /// </para>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // A null NextTag ends the iteration. A non-null value goes into Tag on the next call.
            get { return NextTagField; }
            set { NextTagField = value; }
        }
        protected string NextTagField;
        
        /// <summary>
        /// <para>
        /// Number of failed aborts.
        /// </para>
        /// <para>
        /// This element will appear in the response only if
        /// the 'return-failure-list' flag is set. It indicates the number
        /// of entries contained within the element 'failure-list'.
        /// </para>
        /// </summary>
        [XmlElement("num-failed")]
        public long? NumFailed
        {
            // Matches the number of FailureList entries when present. For example, 3 failed aborts
            // give NumFailed 3 and three items.
            get { return NumFailedField; }
            set 
            { 
                NumFailedField = value;
                // Stays false when ReturnFailureList was not requested. In that case the count is
                // unknown, not zero.
                NumFailedSpecified = true;
            }
        }
        protected long? NumFailedField;
        /// <summary>
        /// Indicates whether the
        /// NumFailed element is specified in the instance XML.
        /// <para>
        /// Number of failed aborts.
        /// </para>
        /// <para>
        /// This element will appear in the response only if
        /// the 'return-failure-list' flag is set. It indicates the number
        /// of entries contained within the element 'failure-list'.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool NumFailedSpecified;
        
        /// <summary>
        /// <para>
        /// Number of successful aborts.
        /// </para>
        /// <para>
        /// This element will appear in the response only if the
        /// 'return-success-list' flag is set. It indicates the number
        /// of entries contained within the element 'success-list'.
        /// </para>
        /// </summary>
        [XmlElement("num-succeeded")]
        public long? NumSucceeded
        {
            // Matches the number of SuccessList entries when present. It appears only if
            // ReturnSuccessList was set.
            get { return NumSucceededField; }
            set 
            { 
                NumSucceededField = value;
                // A false flag means the count was not reported. It does not mean nothing was
                // aborted.
                NumSucceededSpecified = true;
            }
        }
        protected long? NumSucceededField;
        /// <summary>
        /// Indicates whether the
        /// NumSucceeded element is specified in the instance XML.
        /// <para>
        /// Number of successful aborts.
        /// </para>
        /// <para>
        /// This element will appear in the response only if the
        /// 'return-success-list' flag is set. It indicates the number
        /// of entries contained within the element 'success-list'.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool NumSucceededSpecified;
        
        /// <summary>
        /// <para>
        /// The list of SnapMirrors that are successfully aborted.
        /// </para>
        /// <para>
        /// This element will appear in the response only
        /// if the
        /// 'return-success-list' flag is set in the request.
        /// </para>
        /// </summary>
        [XmlArrayItem("snapmirror-abort-iter-info")]
        [XmlArray("success-list")]
        public SnapmirrorAbortIterInfo[] SuccessList
        {
            // Present only when ReturnSuccessList was set. A null here does not mean that no
            // relationship was aborted.
            get { return SuccessListField; }
            set { SuccessListField = value; }
        }
        protected SnapmirrorAbortIterInfo[] SuccessListField;
    }
}
