/*
 * Maps a bulk quiesce call to XML. The request carries a SnapmirrorInfo query, a tag string and
 * five optional nullable switches and limits under snapmirror-quiesce-iter. The reply carries
 * succeeded and failed counts, failure-list and success-list arrays of SnapmirrorQuiesceIterInfo,
 * and a next-tag string. Each nullable member pairs with a public Specified flag that
 * XmlSerializer checks before writing the element, and each nullable setter raises that flag, so
 * assigning a value is what puts the element into the request. Unlike the role modify-iter
 * request, there is no attributes member here.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	using System = global::System;
	[XmlRootAttribute("snapmirror-quiesce-iter")]
    public partial class SnapmirrorQuiesceIter : NaApi<SnapmirrorQuiesceIterResult>
    {
        /// <summary>
        /// A fresh request has every flag false, so none of the five optional nullable elements is
        /// sent until its property is assigned.
        /// </summary>
        private Nullable<bool> ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        /// <summary>
        /// To withdraw a value once assigned, set MaxFailureCountSpecified back to false; assigning
        /// null keeps the flag raised.
        /// </summary>
        private Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Query and Tag have no flags, and each is written only when it is not null.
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

        /// <summary>
        /// MaxRecords = 100 raises MaxRecordsSpecified and yields
        /// &lt;max-records&gt;100&lt;/max-records&gt; in the request.
        /// </summary>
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
    public partial class SnapmirrorQuiesceIterResult : ApiResult
    {
        private SnapmirrorQuiesceIterInfo[] FailureListField;
        private string NextTagField;
        /// <summary>
        /// Reading a num-failed of 3 calls the setter, leaving NumFailed = 3 and NumFailedSpecified
        /// = true. Without that element, both keep their defaults, null and false.
        /// </summary>
        private Nullable<long> NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private SnapmirrorQuiesceIterInfo[] SuccessListField;
        /// <summary>
        /// FailureList and SuccessList share the item name snapmirror-quiesce-iter-info but sit
        /// under different wrappers. An item's list membership therefore comes only from its
        /// wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("snapmirror-quiesce-iter-info")]
        public SnapmirrorQuiesceIterInfo[] FailureList
        {
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }

        /// <summary>
        /// NextTag is null when the reply has no next-tag element.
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
        [System.Xml.Serialization.XmlArrayItemAttribute("snapmirror-quiesce-iter-info")]
        public SnapmirrorQuiesceIterInfo[] SuccessList
        {
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
