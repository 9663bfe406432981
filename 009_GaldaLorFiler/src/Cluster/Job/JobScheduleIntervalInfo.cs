/*
 * Serializable record for one interval schedule, written and read as a job-schedule-interval-info
 * element; it serves as the query of JobScheduleIntervalDestroyIter. The interval is split across
 * four optional counts (days, hours, minutes and seconds), each with its own presence flag. A name
 * and a description sit beside them.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Job {
    [XmlRoot(ElementName = "job-schedule-interval-info")]
    public partial class JobScheduleIntervalInfo : NaSerializable {
        /// <summary>
        /// These string elements have no IsNullable setting, so a null name or description is
        /// simply left out.
        /// </summary>
        private string JobScheduleDescriptionField;
        private global::System.Nullable<long> JobScheduleIntervalDaysField;
        /// <summary>
        /// Each interval part is written only while its Specified flag is true. For example,
        /// setting only JobScheduleIntervalHours = 6 sends hours and leaves days, minutes and
        /// seconds out, since their flags stay false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalDaysSpecified;
        private global::System.Nullable<long> JobScheduleIntervalHoursField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalHoursSpecified;
        private global::System.Nullable<long> JobScheduleIntervalMinutesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalMinutesSpecified;
        /// <summary>
        /// No normalisation happens here: 90 seconds stays 90 seconds rather than becoming minutes,
        /// and negative values pass through unchanged.
        /// </summary>
        private global::System.Nullable<long> JobScheduleIntervalSecondsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobScheduleIntervalSecondsSpecified;
        private string JobScheduleNameField;
        [XmlElement(ElementName = "job-schedule-description", DataType="string")]
        public string JobScheduleDescription { get { return this.JobScheduleDescriptionField; } set { this.JobScheduleDescriptionField = value; } }

        [XmlElement(ElementName = "job-schedule-interval-days")]
        public global::System.Nullable<long> JobScheduleIntervalDays { get { return this.JobScheduleIntervalDaysField; } set { this.JobScheduleIntervalDaysField = value; this.JobScheduleIntervalDaysSpecified = true; } }

        [XmlElement(ElementName = "job-schedule-interval-hours")]
        public global::System.Nullable<long> JobScheduleIntervalHours { get { return this.JobScheduleIntervalHoursField; } set { this.JobScheduleIntervalHoursField = value; this.JobScheduleIntervalHoursSpecified = true; } }

        [XmlElement(ElementName = "job-schedule-interval-minutes")]
        public global::System.Nullable<long> JobScheduleIntervalMinutes { get { return this.JobScheduleIntervalMinutesField; } set { this.JobScheduleIntervalMinutesField = value; this.JobScheduleIntervalMinutesSpecified = true; } }

        [XmlElement(ElementName = "job-schedule-interval-seconds")]
        public global::System.Nullable<long> JobScheduleIntervalSeconds { get { return this.JobScheduleIntervalSecondsField; } set { this.JobScheduleIntervalSecondsField = value; this.JobScheduleIntervalSecondsSpecified = true; } }

        [XmlElement(ElementName = "job-schedule-name", DataType="string")]
        public string JobScheduleName { get { return this.JobScheduleNameField; } set { this.JobScheduleNameField = value; } }
    }
}
