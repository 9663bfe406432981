/*
 * Describes a job-soft-pause request whose only element is job-id. The JobSoftPauseResult it is
 * paired with declares no members.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Softpauses the specified job.
    /// </summary>
    [XmlRoot("job-soft-pause")]
    public partial class JobSoftPause : GaldaLor.NaApi<JobSoftPauseResult> {
        /// <summary>
        /// Held as a nullable decimal; nothing here stops a null or fractional id.
        /// </summary>
        private decimal? JobIdField;
        /// <summary>
        /// Element job-id
        /// </summary>
        [XmlElement("job-id")]
        public decimal? JobId {
            get {
                return this.JobIdField;
            }
            set {
                this.JobIdField = value;
            }
        }
    }
}
