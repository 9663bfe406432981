/*
 * Builds the job-schedule-interval-create request: a schedule name, up to four interval parts in
 * days, hours, minutes and seconds, and a return-record option. XmlSerializer serializes it, and
 * JobScheduleIntervalCreateResult is named as the reply type. Each part has its own Specified flag
 * set by its setter, so only the parts a caller assigns reach the XML. The class never combines or
 * normalizes them.
 */
namespace GaldaLor.Filer.Cluster.Job {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("job-schedule-interval-create")]
    public partial class JobScheduleIntervalCreate : GaldaLor.NaApi <GaldaLor.Filer.Cluster.Job.JobScheduleIntervalCreateResult>{
        /// <summary>
        /// Example: setting only JobScheduleIntervalHours = 6 and a schedule name emits
        /// job-schedule-interval-hours with 6, plus the name. Days, minutes, seconds and
        /// return-record stay out because their flags remain false.
        /// </summary>
        private global::System.Nullable<long> JobScheduleIntervalDaysField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalDaysSpecified;
        private global::System.Nullable<long> JobScheduleIntervalHoursField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalHoursSpecified;
        private global::System.Nullable<long> JobScheduleIntervalMinutesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalMinutesSpecified;
        /// <summary>
        /// No range check exists. A value of 90 seconds is written as 90, not rolled into minutes,
        /// and negative values pass through unchanged.
        /// </summary>
        private global::System.Nullable<long> JobScheduleIntervalSecondsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalSecondsSpecified;
        private string JobScheduleNameField;
        /// <summary>
        /// ReturnRecord reaches the XML only after it has been assigned; leaving it untouched omits
        /// return-record entirely.
        /// </summary>
        private global::System.Nullable<bool> ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        [System.Xml.Serialization.XmlElementAttribute("job-schedule-interval-days")]
        public System.Nullable<long> JobScheduleIntervalDays {
            get {
                return this.JobScheduleIntervalDaysField;
            }
            set {
                this.JobScheduleIntervalDaysField = value;
                // Because the flag is set here, assigning null still counts as specified. Reset
                // the flag to drop the element.
                this.JobScheduleIntervalDaysSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-schedule-interval-hours")]
        public System.Nullable<long> JobScheduleIntervalHours {
            get {
                return this.JobScheduleIntervalHoursField;
            }
            set {
                this.JobScheduleIntervalHoursField = value;
                this.JobScheduleIntervalHoursSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-schedule-interval-minutes")]
        public System.Nullable<long> JobScheduleIntervalMinutes {
            get {
                return this.JobScheduleIntervalMinutesField;
            }
            set {
                this.JobScheduleIntervalMinutesField = value;
                this.JobScheduleIntervalMinutesSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-schedule-interval-seconds")]
        public System.Nullable<long> JobScheduleIntervalSeconds {
            get {
                return this.JobScheduleIntervalSecondsField;
            }
            set {
                this.JobScheduleIntervalSecondsField = value;
                this.JobScheduleIntervalSecondsSpecified = true;
            }
        }
        
        /// <summary>
        /// The name has no flag and no check; a null name is simply not written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("job-schedule-name")]
        public string JobScheduleName {
            get {
                return this.JobScheduleNameField;
            }
            set {
                this.JobScheduleNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("return-record")]
        public System.Nullable<bool> ReturnRecord {
            get {
                return this.ReturnRecordField;
            }
            set {
                this.ReturnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }
    }
}
