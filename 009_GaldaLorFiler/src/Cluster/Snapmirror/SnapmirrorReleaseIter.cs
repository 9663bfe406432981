/*
 * Maps a bulk release call to XML. The request carries a SnapmirrorDestinationInfo query, a tag
 * string and six optional nullable switches and limits under snapmirror-release-iter. The reply
 * returns failed and succeeded counts, failure-list and success-list arrays of
 * SnapmirrorReleaseIterInfo, and a next-tag string. Its shape matches the quiesce and resume
 * iterator requests, except that the query uses the destination type and a relationship-info-only
 * flag is added. Each nullable member has a public Specified flag that XmlSerializer consults when
 * writing, and each nullable setter raises it.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	using System = global::System;
	[XmlRootAttribute("snapmirror-release-iter")]
    public partial class SnapmirrorReleaseIter : NaApi<SnapmirrorReleaseIterResult>
    {
        private Nullable<bool> ContinueOnFailureField;
        /// <summary>
        /// Flags start false, so a new request sends none of the six optional elements. Each is
        /// written only after its property is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Query is SnapmirrorDestinationInfo here, not the SnapmirrorInfo used by the quiesce and
        /// resume requests, so the query object for this call is built from a different type.
        /// </summary>
        private SnapmirrorDestinationInfo QueryField;
        private Nullable<bool> RelationshipInfoOnlyField;
        /// <summary>
        /// RelationshipInfoOnly = true raises RelationshipInfoOnlySpecified and adds
        /// &lt;relationship-info-only&gt;true&lt;/relationship-info-only&gt;. XmlSerializer writes
        /// bool values as lowercase true or false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RelationshipInfoOnlySpecified;
        private Nullable<bool> ReturnFailureListField;
        /// <summary>
        /// Once a setter has run, resetting its Specified flag to false is the only way to drop the
        /// element; assigning null leaves the flag raised.
        /// </summary>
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
        public SnapmirrorDestinationInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        [XmlElementAttribute("relationship-info-only")]
        public Nullable<bool> RelationshipInfoOnly
        {
            get { return this.RelationshipInfoOnlyField; }
            set { this.RelationshipInfoOnlyField = value; this.RelationshipInfoOnlySpecified = true; }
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
    public partial class SnapmirrorReleaseIterResult : ApiResult
    {
        private SnapmirrorReleaseIterInfo[] FailureListField;
        private string NextTagField;
        /// <summary>
        /// NumFailed and NumSucceeded are filled through their setters on read, which also raises
        /// their flags. Absent elements leave null and false.
        /// </summary>
        private Nullable<long> NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private SnapmirrorReleaseIterInfo[] SuccessListField;
        /// <summary>
        /// Items under both failure-list and success-list are snapmirror-release-iter-info
        /// elements. A missing wrapper leaves its array null, so check for null before enumerating.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("snapmirror-release-iter-info")]
        public SnapmirrorReleaseIterInfo[] FailureList
        {
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }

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
        [System.Xml.Serialization.XmlArrayItemAttribute("snapmirror-release-iter-info")]
        public SnapmirrorReleaseIterInfo[] SuccessList
        {
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
