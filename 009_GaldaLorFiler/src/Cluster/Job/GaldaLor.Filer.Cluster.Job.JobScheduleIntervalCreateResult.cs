/*
 * Wraps the reply to job-schedule-interval-create: a single JobScheduleIntervalInfo, read from the
 * result element under the shared results root.
 */
namespace GaldaLor.Filer.Cluster.Job {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobScheduleIntervalCreateResult : GaldaLor.ApiResult {
        /// <summary>
        /// Stays null when the reply has no result element.
        /// </summary>
        private GaldaLor.Filer.Cluster.Job.JobScheduleIntervalInfo ResultField;
        [System.Xml.Serialization.XmlElementAttribute("result")]
        public GaldaLor.Filer.Cluster.Job.JobScheduleIntervalInfo Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
