/*
 * Models a job-private-pause request carrying a job id and a node name. Its reply type,
 * JobPrivatePauseResult, has no members.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Pauses the specified job.
    /// </summary>
    [XmlRoot("job-private-pause")]
    public partial class JobPrivatePause : GaldaLor.NaApi<JobPrivatePauseResult> {
        /// <summary>
        /// The id is a nullable decimal with no Specified flag. This class enforces no range or
        /// whole-number rule on it.
        /// </summary>
        private decimal? JobIdField;
        private string JobNodeField;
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
        
        /// <summary>
        /// Element job-node
        /// </summary>
        [XmlElement("job-node")]
        public string JobNode {
            get {
                return this.JobNodeField;
            }
            set {
                this.JobNodeField = value;
            }
        }
    }
}
