using System.Xml.Serialization;
using System.Collections.Generic;
namespace GaldaLor.Filer.Vserver.Snapmirror
{
    [XmlRoot("snapmirror-modify-iter")]
    public partial class SnapmirrorModifyIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorModifyIterResult>
    {
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private long? MaxTransferRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private string PolicyField;
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string ScheduleField;
        private string TagField;
        private string TriesField;
        private string VserverField;
        /// <summary>
        /// <para>If this optional element is specified and set to
        /// "&lt;i&gt;true&lt;/i&gt;", processing continues in the
        /// event of an error, until the specified number of failures
        /// has been encountered. The default value for this element is
        /// "&lt;i&gt;false&lt;/i&gt;".</para>
        /// </summary>
        
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            // The server default is false, so unless this is set, the first failure ends the
            // request.
            get { return this.ContinueOnFailureField; }
            set { this.ContinueOnFailureField = value; ContinueOnFailureSpecified=true; }
        }
        
        /// <summary>
        /// <para>This specifies the maximum number of failures before
        /// terminating the request. Only valid if &lt;continue-on-failure&gt;
        /// is set to "&lt;i&gt;true&lt;/i&gt;".</para>
        /// </summary>
        
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount
        {
            // This only applies when ContinueOnFailure is true. Setting it alone still sends the
            // element, because assignment sets MaxFailureCountSpecified.
            get { return this.MaxFailureCountField; }
            set { this.MaxFailureCountField = value; MaxFailureCountSpecified=true; }
        }
        
        /// <summary>
        /// <para>Maximum number of modify requests to perform.</para>
        /// </summary>
        
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // This caps the work done per call. For example, with 50 matching relationships and
            // max-records 20, three calls cover them all (20, 20, then 10).
            get { return this.MaxRecordsField; }
            set { this.MaxRecordsField = value; MaxRecordsSpecified=true; }
        }
        
        /// <summary>
        /// <para>Maximum transfer rate for an update.</para>
        /// </summary>
        
        [XmlElement("max-transfer-rate")]
        public long? MaxTransferRate
        {
            get { return this.MaxTransferRateField; }
            set { this.MaxTransferRateField = value; MaxTransferRateSpecified=true; }
        }
        
        /// <summary>
        /// <para>Name of the dp-type Snapshot policy.</para>
        /// </summary>
        
        [XmlElement("policy")]
        public string Policy
        {
            get { return this.PolicyField; }
            set { this.PolicyField = value; }
        }
        
        /// <summary>
        /// <para>If this element is specified, it restricts the
        /// action to the matching workitems. This is a filtered
        /// operation. Only the SnapMirror relationships with
        /// SnapMirror information matching the
        /// &lt;snapmirror-info&gt; object specified will be
        /// modified.</para>
        /// </summary>
        
        [XmlElement("query")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInfo Query
        {
            // Only relationships matching this SnapmirrorInfo are modified. If it is null, the
            // query element is not sent.
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
        
        /// <summary>
        /// <para>If this optional element is specified and set to
        /// "&lt;i&gt;true&lt;/i&gt;", the output will contain a list of
        /// instance keys that failed the requested operation.</para>
        /// </summary>
        
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList
        {
            // This fills FailureList in the result. If it is false or unset, FailureList stays
            // null even when NumFailed is above zero.
            get { return this.ReturnFailureListField; }
            set { this.ReturnFailureListField = value; ReturnFailureListSpecified=true; }
        }
        
        /// <summary>
        /// <para>If this optional element is specified and set to
        /// "&lt;i&gt;true&lt;/i&gt;", the output will contain a list
        /// of instance keys that succeeded the requested
        /// operation. The default value for this element is
        /// "&lt;i&gt;false&lt;/i&gt;".</para>
        /// </summary>
        
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList
        {
            // This works the same way for SuccessList, which defaults to not being returned.
            get { return this.ReturnSuccessListField; }
            set { this.ReturnSuccessListField = value; ReturnSuccessListSpecified=true; }
        }
        
        /// <summary>
        /// <para>Name of the schedule for a SnapMirror update.</para>
        /// </summary>
        
        [XmlElement("schedule")]
        public string Schedule
        {
            get { return this.ScheduleField; }
            set { this.ScheduleField = value; }
        }
        
        /// <summary>
        /// <para>Receives the value of next-tag element on subsequent
        /// invocations.</para>
        /// </summary>
        
        [XmlElement("tag")]
        public string Tag
        {
            // To continue, copy NextTag from the previous result here. On the first call, leave it
            // null.
            get { return this.TagField; }
            set { this.TagField = value; }
        }
        
        /// <summary>
        /// <para>Maximum number of update attempts. If the value is
        /// set to zero, this will cause that the existing value to be
        /// removed.</para>
        /// </summary>
        
        [XmlElement("tries")]
        public string Tries
        {
            // This is sent as a string. The value "0" removes the existing tries setting, while
            // null leaves the element out and does not clear it.
            get { return this.TriesField; }
            set { this.TriesField = value; }
        }
        
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
    [XmlRoot("results")]
    public partial class SnapmirrorModifyIterResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorModifyIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorModifyIterInfo[] SuccessListField;
        /// <summary>
        /// <para>List of snapmirror instance keys for queries that
        /// failed to be carried out.</para>
        /// </summary>
        [XmlArrayItem("snapmirror-modify-iter-info")]
        [XmlArray("failure-list")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorModifyIterInfo[] FailureList
        {
            // This is only populated when ReturnFailureList was true. Otherwise it is null, not
            // empty.
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }
        
        /// <summary>
        /// <para>Opaque value returned in cases where there are more
        /// query results.</para>
        /// </summary>
        
        [XmlElement("next-tag")]
        public string NextTag
        {
            // When this is null, there are no more results. Otherwise, pass it back as Tag on the
            // next call.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }
        
        /// <summary>
        /// <para>The number of requests that failed.</para>
        /// </summary>
        
        [XmlElement("num-failed")]
        public long? NumFailed
        {
            // The counts are reported even when the key lists are not returned, so use them to
            // detect failures.
            get { return this.NumFailedField; }
            set { this.NumFailedField = value; NumFailedSpecified=true; }
        }
        
        /// <summary>
        /// <para>The number of requests that succeeded.</para>
        /// </summary>
        
        [XmlElement("num-succeeded")]
        public long? NumSucceeded
        {
            get { return this.NumSucceededField; }
            set { this.NumSucceededField = value; NumSucceededSpecified=true; }
        }
        
        /// <summary>
        /// <para>List of snapmirror instance keys for queries that
        /// succeeded to be carried out.</para>
        /// </summary>
        [XmlArrayItem("snapmirror-modify-iter-info")]
        [XmlArray("success-list")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorModifyIterInfo[] SuccessList
        {
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
