/*
 * Data record, serialized as job-schedule-interval-info, that describes a named interval schedule
 * by a description and separate day, hour, minute and second counts. Each of the four counts
 * carries its own Specified flag, so only the parts a caller assigns are written.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Job {
    [XmlRoot("job-schedule-interval-info")]
    public class JobScheduleIntervalInfo: NaSerializable {
        [XmlElement("job-schedule-description")]
        public string JobScheduleDescription { get; set; }

        /// <summary>
        /// Each count is written independently. For example, assigning JobScheduleIntervalHours = 6
        /// and JobScheduleIntervalMinutes = 30 writes only those two elements, leaving days and
        /// seconds out because their flags stay false. Nothing here combines or normalises the
        /// parts, so 90 minutes stays 90 rather than becoming 1 hour 30.
        /// </summary>
        private Nullable<Int64> _jobScheduleIntervalDays;
        [XmlElement("job-schedule-interval-days")]
        public Nullable<Int64> JobScheduleIntervalDays { get { return _jobScheduleIntervalDays; } set { _jobScheduleIntervalDays = value; JobScheduleIntervalDaysSpecified = true; } } public bool JobScheduleIntervalDaysSpecified = false;

        private Nullable<Int64> _jobScheduleIntervalHours;
        [XmlElement("job-schedule-interval-hours")]
        public Nullable<Int64> JobScheduleIntervalHours { get { return _jobScheduleIntervalHours; } set { _jobScheduleIntervalHours = value; JobScheduleIntervalHoursSpecified = true; } } public bool JobScheduleIntervalHoursSpecified = false;

        private Nullable<Int64> _jobScheduleIntervalMinutes;
        [XmlElement("job-schedule-interval-minutes")]
        public Nullable<Int64> JobScheduleIntervalMinutes { get { return _jobScheduleIntervalMinutes; } set { _jobScheduleIntervalMinutes = value; JobScheduleIntervalMinutesSpecified = true; } } public bool JobScheduleIntervalMinutesSpecified = false;

        private Nullable<Int64> _jobScheduleIntervalSeconds;
        [XmlElement("job-schedule-interval-seconds")]
        public Nullable<Int64> JobScheduleIntervalSeconds { get { return _jobScheduleIntervalSeconds; } set { _jobScheduleIntervalSeconds = value; JobScheduleIntervalSecondsSpecified = true; } } public bool JobScheduleIntervalSecondsSpecified = false;

        [XmlElement("job-schedule-name")]
        public string JobScheduleName { get; set; }
    }
}
