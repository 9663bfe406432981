namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// Failure record for SnapMirror quiesce operation
    /// </summary>
    [XmlRoot("snapmirror-quiesce-iter-info")]
    public partial class SnapmirrorQuiesceIterInfo : NaSerializable
    {
        
        /// <summary>
        /// <para>
        /// Error code of the failure
        /// </para>
        /// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode
        {
            // One failed quiesce: ErrorCode and ErrorMessage give the cause, and SnapmirrorKey
            // names the relationship it applies to.
            get { return ErrorCodeField; }
            set 
            { 
                ErrorCodeField = value;
                // Raised on read when the element is present. Null and false both mean no code was
                // reported.
                ErrorCodeSpecified = true;
            }
        }
        protected long? ErrorCodeField;
        /// <summary>
        /// Indicates whether the
        /// ErrorCode element is specified in the instance XML.
        /// <para>
        /// Error code of the failure
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ErrorCodeSpecified;
        
        /// <summary>
        /// <para>
        /// Error reason in failure
        /// </para>
        /// </summary>
        [XmlElement("error-message")]
        public string ErrorMessage
        {
            get { return ErrorMessageField; }
            set { ErrorMessageField = value; }
        }
        protected string ErrorMessageField;
        
        /// <summary>
        /// result-operation-id of type string.
        /// </summary>
        [XmlElement("result-operation-id")]
        public string ResultOperationId
        {
            // Kept as an opaque string, with no parsing here.
            get { return ResultOperationIdField; }
            set { ResultOperationIdField = value; }
        }
        protected string ResultOperationIdField;
        
        /// <summary>
        /// <para>
        /// SnapMirror Key which can be used to identify the snapmirror
        /// relationship
        /// </para>
        /// </summary>
        [XmlElement("snapmirror-key")]
        public SnapmirrorInfo SnapmirrorKey
        {
            // Reuses the SnapmirrorInfo type to name the relationship that failed to quiesce.
            get { return SnapmirrorKeyField; }
            set { SnapmirrorKeyField = value; }
        }
        protected SnapmirrorInfo SnapmirrorKeyField;
    }
}
