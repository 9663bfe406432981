namespace GaldaLor.Filer.Cluster.Job
{
    using global::GaldaLor.Filer.Cluster.Job;
    
    /// <summary>
    /// Lists the attributes for each job schedule.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("job-schedule-get-iter")]
    public partial class JobScheduleGetIter : NaApi<JobScheduleGetIterResult>
    {
        private JobScheduleInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private JobScheduleInfo QueryField;
        private string TagField;
        /// <summary>
        /// Return all of the job schedule attributes desired.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public JobScheduleInfo DesiredAttributes
        {
            get
            {
                // Fields present in DesiredAttributes pick what comes back for each schedule.
                // Query, which uses the same type, filters which schedules match.
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call.  Default: 20
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Assigning a value marks max-records for output. With the default of 20, listing
                // 45 schedules takes three calls returning 20, 20 and 5.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Information on the job schedules that should be displayed
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public JobScheduleInfo Query
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous job-schedule-get-iter call.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                // Supply the NextTag from the previous result to continue. Null omits the tag.
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
}
