namespace GaldaLor.Filer.Cluster.Job
{
    using global::GaldaLor.Filer.Cluster.Job;
    
    
    /// <summary>
    /// Result of listing a single job schedule.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobScheduleGetResult : ApiResult
    {
        private JobScheduleInfo AttributesField;
        /// <summary>
        /// Job schedule information
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("attributes")]
        public JobScheduleInfo Attributes
        {
            get
            {
                // This is a single record rather than an array. It is null when the reply has no
                // attributes element.
                return this.AttributesField;
            }
            set
            {
                this.AttributesField = value;
            }
        }
    }
}
