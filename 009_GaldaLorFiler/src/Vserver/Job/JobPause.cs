/*
 * Request for job-pause, typed to JobPauseResult; its one member is a nullable decimal job-id with
 * no Specified flag, passed through unchecked.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("job-pause")]
    public class JobPause : NaApi<JobPauseResult> {
        
        private Nullable<decimal> jobIdField;
        
        public JobPause() {
        }
        
        [XmlElement("job-id")]
        public Nullable<decimal> JobId {
            get {
                return this.jobIdField;
            }
            set {
                this.jobIdField = value;
            }
        }
    }
}
