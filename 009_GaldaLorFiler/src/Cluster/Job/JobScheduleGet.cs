namespace GaldaLor.Filer.Cluster.Job
{
    using global::GaldaLor.Filer.Cluster.Job;
    
    /// <summary>
    /// Shows the attributes for a single job schedule. Arguments that
    /// are not supplied are returned with the default schedule attributes.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("job-schedule-get")]
    public partial class JobScheduleGet : NaApi<JobScheduleGetResult>
    {
        private JobScheduleInfo DesiredAttributesField;
        private string JobScheduleNameField;
        /// <summary>
        /// Return all of the job schedule attributes desired.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public JobScheduleInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Job schedule name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("job-schedule-name")]
        public string JobScheduleName
        {
            get
            {
                // Names the single schedule to read. This request has no Query or Tag, and the
                // reply carries one record in Attributes.
                return this.JobScheduleNameField;
            }
            set
            {
                this.JobScheduleNameField = value;
            }
        }
    }
}
