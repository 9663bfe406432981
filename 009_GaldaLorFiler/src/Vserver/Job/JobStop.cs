namespace GaldaLor.Filer.Vserver.Job {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Stops the specified job.
    /// </summary>
    [XmlRoot("job-stop")]
    public partial class JobStop : GaldaLor.NaApi<JobStopResult> {
        /// <summary>
        /// Element job-id
        /// </summary>
        [XmlElement("job-id")]
        public decimal? JobId {
            // Unlike the flagged nullable members elsewhere, assigning this does not set a
            // Specified flag.
            get {
                return this.JobIdField;
            }
            set {
                this.JobIdField = value;
            }
        }
    }
}
