/*
 * Describes a request that XmlSerializer writes as a job-schedule-interval-get element naming one
 * schedule, with an optional template of the attributes wanted back. The base type's generic
 * argument pairs it with JobScheduleIntervalGetResult. Both members are plain reference
 * properties, so leaving one null drops its element from the output.
 */
namespace GaldaLor.Filer.Cluster.Job {
    using System = global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Get an interval job schedule.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("job-schedule-interval-get")]
    public partial class JobScheduleIntervalGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Job.JobScheduleIntervalGetResult> {
        private GaldaLor.Filer.Cluster.Job.JobScheduleIntervalInfo DesiredAttributesField;
        private string JobScheduleNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Job.JobScheduleIntervalInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-schedule-name")]
        public string JobScheduleName {
            get {
                return this.JobScheduleNameField;
            }
            set {
                this.JobScheduleNameField = value;
            }
        }
    }
}
