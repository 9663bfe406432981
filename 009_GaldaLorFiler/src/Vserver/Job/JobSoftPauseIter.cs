/*
 * Models a bulk soft-pause request over jobs matched by a JobInfo query, and its reply, for
 * XmlSerializer. Each optional scalar in both classes pairs a nullable backing field with a public
 * Specified flag that the property setter raises. Because of that, an element reaches the XML only
 * after its property has been assigned. The reply reports succeeded and failed counts, optional
 * per-job lists of JobSoftPauseIterInfo entries and a next tag.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Job
{
    [XmlRoot("job-soft-pause-iter")]
    public partial class JobSoftPauseIter : NaApi<JobSoftPauseIterResult>
    {
        /// <summary>
        /// Backing field, read and written only through ContinueOnFailure so that the Specified
        /// flag stays in step with it.
        /// </summary>
        private bool? ContinueOnFailureField;
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. XmlSerializer uses it to decide whether
        /// continue-on-failure is written, and raises it when that element is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get { return ContinueOnFailureField; }
            // Assigning null still raises the flag, and no member here clears it, so a reused
            // request object keeps every element it ever set marked for output.
            set
            {
                ContinueOnFailureField = value;
                ContinueOnFailureSpecified = true;
            }
        }
        
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount
        {
            get { return MaxFailureCountField; }
            set
            {
                MaxFailureCountField = value;
                MaxFailureCountSpecified = true;
            }
        }
        
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public JobInfo Query { get; set; }
        
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList
        {
            get { return ReturnFailureListField; }
            set
            {
                ReturnFailureListField = value;
                ReturnFailureListSpecified = true;
            }
        }
        
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList
        {
            get { return ReturnSuccessListField; }
            set
            {
                ReturnSuccessListField = value;
                ReturnSuccessListSpecified = true;
            }
        }
        
        [XmlElement("tag")]
        public string Tag { get; set; }
        
    }

    [XmlRoot("results")]
    public partial class JobSoftPauseIterResult : ApiResult
    {
        private long? NumFailedField;
        /// <summary>
        /// When reading, XmlSerializer calls the NumFailed setter only if num-failed is present, so
        /// this flag tells an absent count from one that was received.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// Failure and success lists share the job-soft-pause-iter-info item name, so entries are
        /// told apart only by the array they land in.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("job-soft-pause-iter-info")]
        public JobSoftPauseIterInfo[] FailureList { get; set; }
        
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        
        [XmlElement("num-failed")]
        public long? NumFailed
        {
            get { return NumFailedField; }
            set
            {
                NumFailedField = value;
                NumFailedSpecified = true;
            }
        }
        
        [XmlElement("num-succeeded")]
        public long? NumSucceeded
        {
            get { return NumSucceededField; }
            set
            {
                NumSucceededField = value;
                NumSucceededSpecified = true;
            }
        }
        
        [XmlArray("success-list")]
        [XmlArrayItem("job-soft-pause-iter-info")]
        public JobSoftPauseIterInfo[] SuccessList { get; set; }
        
    }
}
