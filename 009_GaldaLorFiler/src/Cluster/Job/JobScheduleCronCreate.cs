/*
 * Builds the job-schedule-cron-create request and reads back a single JobScheduleCronInfo from the
 * results element. The request sends a schedule name plus up to five integer lists: minutes,
 * hours, days of month, days of week and months. Each list becomes a wrapper element holding one
 * child per value. Leaving a list null drops the wrapper altogether.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Job {
    [XmlRoot(ElementName = "job-schedule-cron-create")]
    public partial class JobScheduleCronCreate : NaApi<JobScheduleCronCreateResult> {
        /// <summary>
        /// No ranges are checked here: any int, negative or large, is written as given, and
        /// duplicates are kept in their array order.
        /// </summary>
        private int[] JobScheduleCronDayField;
        private int[] JobScheduleCronDayOfWeekField;
        private int[] JobScheduleCronHourField;
        private int[] JobScheduleCronMinuteField;
        private int[] JobScheduleCronMonthField;
        private string JobScheduleNameField;
        private global::System.Nullable<bool> ReturnRecordField;
        /// <summary>
        /// Controls whether return-record is written. The ReturnRecord setter sets it, so even
        /// ReturnRecord = null marks the element as present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        /// <summary>
        /// For example, { 1, 15 } becomes a job-schedule-cron-day wrapper around two
        /// cron-day-of-month elements holding 1 and 15.
        /// </summary>
        [XmlArray("job-schedule-cron-day")]
        [XmlArrayItem("cron-day-of-month", IsNullable=false)]
        public int[] JobScheduleCronDay { get { return this.JobScheduleCronDayField; } set { this.JobScheduleCronDayField = value; } }

        [XmlArray("job-schedule-cron-day-of-week")]
        [XmlArrayItem("cron-day-of-week", IsNullable=false)]
        public int[] JobScheduleCronDayOfWeek { get { return this.JobScheduleCronDayOfWeekField; } set { this.JobScheduleCronDayOfWeekField = value; } }

        [XmlArray("job-schedule-cron-hour")]
        [XmlArrayItem("cron-hour", IsNullable=false)]
        public int[] JobScheduleCronHour { get { return this.JobScheduleCronHourField; } set { this.JobScheduleCronHourField = value; } }

        [XmlArray("job-schedule-cron-minute")]
        [XmlArrayItem("cron-minute", IsNullable=false)]
        public int[] JobScheduleCronMinute { get { return this.JobScheduleCronMinuteField; } set { this.JobScheduleCronMinuteField = value; } }

        [XmlArray("job-schedule-cron-month")]
        [XmlArrayItem("cron-month", IsNullable=false)]
        public int[] JobScheduleCronMonth { get { return this.JobScheduleCronMonthField; } set { this.JobScheduleCronMonthField = value; } }

        [XmlElement(ElementName = "job-schedule-name", DataType="string", IsNullable=false)]
        public string JobScheduleName { get { return this.JobScheduleNameField; } set { this.JobScheduleNameField = value; } }

        [XmlElement(ElementName = "return-record", DataType="boolean")]
        public global::System.Nullable<bool> ReturnRecord { get { return this.ReturnRecordField; } set { this.ReturnRecordField = value; this.ReturnRecordSpecified = true; } }
    }

    [XmlRoot(ElementName = "results")]
    public partial class JobScheduleCronCreateResult : ApiResult {
        /// <summary>
        /// Filled from the result element of the reply, and stays null when that element is absent.
        /// </summary>
        private JobScheduleCronInfo ResultField;
        [XmlElement(ElementName = "result", IsNullable=false)]
        public JobScheduleCronInfo Result { get { return this.ResultField; } set { this.ResultField = value; } }
    }
}
