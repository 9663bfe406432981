//This file was automatically generated from ZAPI XML.
//Changes to this file may cause incorrect behavior and will be lost if the code is regenerated.

#pragma warning disable 108 // new keyword hiding

using System;
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Job
{
    using System = global::System;

    [XmlRoot("job-soft-pause-iter-info")]
    public partial class JobSoftPauseIterInfo : NaSerializable 
    {
        /// <summary>
        /// Maps a bulk job pause request, its reply, and a per-job soft-pause outcome record to
        /// XML. The request selects jobs through a JobInfo query and sets failure handling and
        /// which result lists to return. Each optional setting has a Specified flag raised by its
        /// setter, so only assigned options are sent. The reply carries success and failure lists
        /// of JobPauseIterInfo items, two counts and a next-tag.
        /// </summary>
        private System.Nullable<long> ErrorCodeField;
        /// <summary>
        /// ErrorCode is flagged, so assigning 0 still marks it specified and a zero code is written
        /// rather than skipped.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// JobKey holds a full nested JobInfo record under job-key; null omits that element.
        /// </summary>
        private JobInfo JobKeyField;
        
        [XmlElement("error-code")]
        public System.Nullable<long> ErrorCode
        {
            get { return this.ErrorCodeField; }
            set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; }
        }
        
        [XmlElement("error-message")]
        public string ErrorMessage
        {
            get { return this.ErrorMessageField; }
            set { this.ErrorMessageField = value; }
        }
        
        [XmlElement("job-key")]
        public JobInfo JobKey
        {
            get { return this.JobKeyField; }
            set { this.JobKeyField = value; }
        }
    }

    [XmlRoot("job-pause-iter")]
    public partial class JobPauseIter : NaApi<JobPauseIterResult>
    {
        /// <summary>
        /// ContinueOnFailure and MaxFailureCount are independent options here. This class does not
        /// check that they are set together or in any order.
        /// </summary>
        private System.Nullable<bool> ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private System.Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// The request has no desired-attributes member. JobInfo appears only as the query that
        /// selects the jobs.
        /// </summary>
        private JobInfo QueryField;
        /// <summary>
        /// The two Return flags only shape the reply. An assigned false is still sent, because the
        /// setter raises the flag.
        /// </summary>
        private System.Nullable<bool> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private System.Nullable<bool> ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        
        [XmlElement("continue-on-failure")]
        public System.Nullable<bool> ContinueOnFailure
        {
            get { return this.ContinueOnFailureField; }
            // For example, setting ContinueOnFailure to true makes ContinueOnFailureSpecified
            // true, and continue-on-failure is then written.
            set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
        }
        
        [XmlElement("max-failure-count")]
        public System.Nullable<long> MaxFailureCount
        {
            get { return this.MaxFailureCountField; }
            set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
        }
        
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return this.MaxRecordsField; }
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }
        
        [XmlElement("query")]
        public JobInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
        
        [XmlElement("return-failure-list")]
        public System.Nullable<bool> ReturnFailureList
        {
            get { return this.ReturnFailureListField; }
            set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
        }
        
        [XmlElement("return-success-list")]
        public System.Nullable<bool> ReturnSuccessList
        {
            get { return this.ReturnSuccessListField; }
            set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
        }
        
        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class JobPauseIterResult : ApiResult
    {
        /// <summary>
        /// FailureList and SuccessList use the same item name and type. The wrapper, failure-list
        /// or success-list, decides which array an item lands in.
        /// </summary>
        private JobPauseIterInfo[] FailureListField;
        private string NextTagField;
        private System.Nullable<long> NumFailedField;
        /// <summary>
        /// A reply missing either count leaves its flag false and its value null, so check the flag
        /// before trusting a zero.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private System.Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// If success-list is absent from the reply, this stays null rather than becoming an empty
        /// array.
        /// </summary>
        private JobPauseIterInfo[] SuccessListField;
        
        [XmlArrayItem("job-pause-iter-info")]
        [XmlArray("failure-list")]
        public JobPauseIterInfo[] FailureList
        {
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }
        
        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }
        
        [XmlElement("num-failed")]
        public System.Nullable<long> NumFailed
        {
            get { return this.NumFailedField; }
            set { this.NumFailedField = value; this.NumFailedSpecified = true; }
        }
        
        [XmlElement("num-succeeded")]
        public System.Nullable<long> NumSucceeded
        {
            get { return this.NumSucceededField; }
            set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
        }
        
        [XmlArrayItem("job-pause-iter-info")]
        [XmlArray("success-list")]
        public JobPauseIterInfo[] SuccessList
        {
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
