/*
 * Defines the job-soft-pause-iter request and its reply. The request picks jobs through a JobInfo
 * query, the same type JobPrivateGetIter uses. It adds optional switches for stopping on failure,
 * capping failures and records, and choosing which outcome lists come back, plus a tag. The reply
 * returns JobSoftPauseIterInfo entries in success and failure lists, with their counts and a next
 * tag. Optional scalars use the XmlSerializer Specified pattern: a public bool beside each
 * nullable field decides whether its element is sent, and the property setter turns it on.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Job {
    [XmlRoot(ElementName = "job-soft-pause-iter")]
    public partial class JobSoftPauseIter : NaApi<JobSoftPauseIterResult> {
        /// <summary>
        /// Hidden from XML. It becomes true once ContinueOnFailure is assigned, after which
        /// continue-on-failure is included in the request.
        /// </summary>
        private global::System.Nullable<bool> ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        /// <summary>
        /// Same presence rule for max-failure-count. The field can be reset to false by hand to
        /// drop the element again.
        /// </summary>
        private global::System.Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private JobInfo QueryField;
        private global::System.Nullable<bool> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        /// <summary>
        /// ReturnSuccessList and ReturnFailureList are independent. Setting one leaves the other's
        /// flag false, so only the chosen element is sent.
        /// </summary>
        private global::System.Nullable<bool> ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        [XmlElement(ElementName = "continue-on-failure", DataType="boolean")]
        public global::System.Nullable<bool> ContinueOnFailure { get { return this.ContinueOnFailureField; } set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; } }

        [XmlElement(ElementName = "max-failure-count")]
        public global::System.Nullable<long> MaxFailureCount { get { return this.MaxFailureCountField; } set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; } }

        [XmlElement(ElementName = "max-records")]
        public global::System.Nullable<long> MaxRecords { get { return this.MaxRecordsField; } set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; } }

        [XmlElement(ElementName = "query", IsNullable=false)]
        public JobInfo Query { get { return this.QueryField; } set { this.QueryField = value; } }

        [XmlElement(ElementName = "return-failure-list", DataType="boolean")]
        public global::System.Nullable<bool> ReturnFailureList { get { return this.ReturnFailureListField; } set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; } }

        [XmlElement(ElementName = "return-success-list", DataType="boolean")]
        public global::System.Nullable<bool> ReturnSuccessList { get { return this.ReturnSuccessListField; } set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; } }

        [XmlElement(ElementName = "tag", DataType="string", IsNullable=false)]
        public string Tag { get { return this.TagField; } set { this.TagField = value; } }
    }

    [XmlRoot(ElementName = "results")]
    public partial class JobSoftPauseIterResult : ApiResult {
        /// <summary>
        /// Failure and success entries both serialize as job-soft-pause-iter-info. Only the wrapper
        /// name, failure-list or success-list, tells them apart.
        /// </summary>
        private JobSoftPauseIterInfo[] FailureListField;
        private string NextTagField;
        /// <summary>
        /// The NumFailed and NumSucceeded flags are raised by their setters. After reading a reply,
        /// they show whether each count element was present.
        /// </summary>
        private global::System.Nullable<long> NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private global::System.Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private JobSoftPauseIterInfo[] SuccessListField;
        [XmlArray("failure-list")]
        [XmlArrayItem("job-soft-pause-iter-info", IsNullable=false)]
        public JobSoftPauseIterInfo[] FailureList { get { return this.FailureListField; } set { this.FailureListField = value; } }

        /// <summary>
        /// Null when the reply carries no next-tag.
        /// </summary>
        [XmlElement(ElementName = "next-tag", DataType="string", IsNullable=false)]
        public string NextTag { get { return this.NextTagField; } set { this.NextTagField = value; } }

        [XmlElement(ElementName = "num-failed")]
        public global::System.Nullable<long> NumFailed { get { return this.NumFailedField; } set { this.NumFailedField = value; this.NumFailedSpecified = true; } }

        [XmlElement(ElementName = "num-succeeded")]
        public global::System.Nullable<long> NumSucceeded { get { return this.NumSucceededField; } set { this.NumSucceededField = value; this.NumSucceededSpecified = true; } }

        [XmlArray("success-list")]
        [XmlArrayItem("job-soft-pause-iter-info", IsNullable=false)]
        public JobSoftPauseIterInfo[] SuccessList { get { return this.SuccessListField; } set { this.SuccessListField = value; } }
    }
}
