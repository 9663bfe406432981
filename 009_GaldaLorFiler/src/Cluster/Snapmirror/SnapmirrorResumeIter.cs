/*
 * Maps a bulk resume call to XML in the same shape as the quiesce iterator request. A
 * SnapmirrorInfo query, a tag string and five optional nullable switches and limits go out under
 * snapmirror-resume-iter. The reply reads counts, failure-list and success-list arrays of
 * SnapmirrorResumeIterInfo, and a next-tag string from results. Each nullable member is paired
 * with a public Specified flag: XmlSerializer writes the element only while the flag is true, and
 * every nullable setter here raises its flag.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	using System = global::System;
	[XmlRootAttribute("snapmirror-resume-iter")]
    public partial class SnapmirrorResumeIter : NaApi<SnapmirrorResumeIterResult>
    {
        /// <summary>
        /// ContinueOnFailure = false still raises ContinueOnFailureSpecified, so the request
        /// carries &lt;continue-on-failure&gt;false&lt;/continue-on-failure&gt; rather than
        /// omitting it. Leaving the property untouched omits the element.
        /// </summary>
        private Nullable<bool> ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        /// <summary>
        /// MaxFailureCount and MaxRecords are long values; for example, MaxFailureCount = 5 is sent
        /// as &lt;max-failure-count&gt;5&lt;/max-failure-count&gt;.
        /// </summary>
        private Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Query and Tag are reference types without flags, and they are left out while null.
        /// </summary>
        private SnapmirrorInfo QueryField;
        private Nullable<bool> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private Nullable<bool> ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        [XmlElementAttribute("continue-on-failure")]
        public Nullable<bool> ContinueOnFailure
        {
            get { return this.ContinueOnFailureField; }
            set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
        }

        [XmlElementAttribute("max-failure-count")]
        public Nullable<long> MaxFailureCount
        {
            get { return this.MaxFailureCountField; }
            set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
        }

        [XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords
        {
            get { return this.MaxRecordsField; }
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }

        [XmlElementAttribute("query")]
        public SnapmirrorInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        [XmlElementAttribute("return-failure-list")]
        public Nullable<bool> ReturnFailureList
        {
            get { return this.ReturnFailureListField; }
            set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
        }

        [XmlElementAttribute("return-success-list")]
        public Nullable<bool> ReturnSuccessList
        {
            get { return this.ReturnSuccessListField; }
            set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
        }

        [XmlElementAttribute("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    [XmlRootAttribute("results")]
    public partial class SnapmirrorResumeIterResult : ApiResult
    {
        private SnapmirrorResumeIterInfo[] FailureListField;
        private string NextTagField;
        /// <summary>
        /// On read, a num-succeeded of 7 leaves NumSucceeded = 7 with NumSucceededSpecified true.
        /// The flags matter again only if this result object is serialized back out.
        /// </summary>
        private Nullable<long> NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private SnapmirrorResumeIterInfo[] SuccessListField;
        /// <summary>
        /// Both lists use snapmirror-resume-iter-info as the item name, so the wrapper element
        /// alone decides whether an item lands in FailureList or SuccessList.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("snapmirror-resume-iter-info")]
        public SnapmirrorResumeIterInfo[] FailureList
        {
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }

        /// <summary>
        /// NextTag carries no flag and stays null if the reply has no next-tag element.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        [XmlElementAttribute("num-failed")]
        public Nullable<long> NumFailed
        {
            get { return this.NumFailedField; }
            set { this.NumFailedField = value; this.NumFailedSpecified = true; }
        }

        [XmlElementAttribute("num-succeeded")]
        public Nullable<long> NumSucceeded
        {
            get { return this.NumSucceededField; }
            set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
        }

        [System.Xml.Serialization.XmlArrayAttribute("success-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("snapmirror-resume-iter-info")]
        public SnapmirrorResumeIterInfo[] SuccessList
        {
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
