/*
 * Describes a job-stop request carrying only a job-id element, answered by the memberless
 * JobStopResult.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Stops the specified job.
    /// </summary>
    [XmlRoot("job-stop")]
    public partial class JobStop : GaldaLor.NaApi<JobStopResult> {
        /// <summary>
        /// Stored as a nullable decimal, with no validation and no Specified flag.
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
