using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.FileserviceAudit
{
    /// <summary>
    /// Returns the current configuration of the Vserver auditing
    /// </summary>
    [XmlRoot("fileservice-audit-config-get")]
    public partial class FileserviceAuditConfigGet : NaApi<FileserviceAuditConfigGetResult>
    {
        private FileserviceAuditConfig DesiredAttributesField;

        /// <summary>
        /// The fields set on this template choose which configuration fields the reply fills in.
        /// </summary>
        [XmlElement("desired-attributes")]
        public FileserviceAuditConfig DesiredAttributes
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
    }

    /// <summary>
    /// Results for the FileserviceAuditConfigGet.
    /// </summary>
    [XmlRoot("results")]
    public partial class FileserviceAuditConfigGetResult : ApiResult
    {
        private FileserviceAuditConfig AttributesField;

        /// <summary>
        /// Vserver Auditing Configuration.
        /// </summary>
        [XmlElement("attributes")]
        public FileserviceAuditConfig Attributes
        {
            // This is null when the reply has no attributes element.
            get { return AttributesField; }
            set { AttributesField = value; }
        }
    }

    /// <summary>
    /// Creates a Vserver auditing configuration with the given parameters.
    /// </summary>
    [XmlRoot("fileservice-audit-config-create")]
    public partial class FileserviceAuditConfigCreate : NaApi<FileserviceAuditConfigCreateResult>
    {
        private string DestinationField;
        private string[] EventsField;
        private string FormatField;
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private long? RotateLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RotateLimitSpecified;
        private int[] RotateScheduleDayField;
        private int[] RotateScheduleDayofweekField;
        private int[] RotateScheduleHourField;
        private int[] RotateScheduleMinuteField;
        private int[] RotateScheduleMonthField;
        private decimal RotateSizeField;

        /// <summary>
        /// Destination for audit log file.
        /// </summary>
        [XmlElement("destination")]
        public string Destination
        {
            get { return DestinationField; }
            set { DestinationField = value; }
        }

        /// <summary>
        /// Optional.
        /// The events to be audited. By default success CIFS events are audited.
        /// </summary>
        [XmlArrayItem("audit-events")]
        [XmlArray("events")]
        public string[] Events
        {
            // Each event is written as an audit-events item inside an events wrapper. Null omits
            // the wrapper, which leaves the default of successful CIFS events.
            get { return EventsField; }
            set { EventsField = value; }
        }

        /// <summary>
        /// Optional.
        /// The format used to save the audit logs. Possible values are evtx
        /// and xml.
        /// </summary>
        [XmlElement("format")]
        public string Format
        {
            // Possible values are evtx and xml.
            get { return FormatField; }
            set { FormatField = value; }
        }

        /// <summary>
        /// Optional.
        /// Return modified record.
        /// </summary>
        [XmlElement("return-record")]
        public bool? ReturnRecord
        {
            // The setter raises ReturnRecordSpecified. Only a true value makes the reply fill
            // Result.
            get { return ReturnRecordField; }
            set { ReturnRecordField = value; ReturnRecordSpecified = true; }
        }

        /// <summary>
        /// Optional.
        /// The number of files saved in the log file destination directory.
        /// Valid range will be from 0 to 100, where 0 means the oldest log
        /// file is overwritten when the rotation limit is exceeded. Possible
        /// values are 0 to "2^63-1".
        /// </summary>
        [XmlElement("rotate-limit")]
        public long? RotateLimit
        {
            // The stated upper bound 2^63-1 is 9,223,372,036,854,775,807, exactly long.MaxValue. A
            // value of 0 means the oldest log file is overwritten once the limit is exceeded.
            get { return RotateLimitField; }
            set { RotateLimitField = value; RotateLimitSpecified = true; }
        }

        /// <summary>
        /// Optional.
        /// Schedule by day for when the log file is rotated .
        /// </summary>
        [XmlArrayItem("cron-day-of-month")]
        [XmlArray("rotate-schedule-day")]
        public int[] RotateScheduleDay
        {
            get { return RotateScheduleDayField; }
            set { RotateScheduleDayField = value; }
        }

        /// <summary>
        /// Optional.
        /// Schedule by the day of week for when the log file is rotated. This is
        /// a list of integer values ranging from 0 to 7 where 0 and 7 both represent
        /// Sunday.
        /// </summary>
        [XmlArray("rotate-schedule-dayofweek")]
        [XmlArrayItem("cron-day-of-week")]
        public int[] RotateScheduleDayofweek
        {
            // 0 and 7 both mean Sunday, so {0, 7} names one day twice.
            get { return RotateScheduleDayofweekField; }
            set { RotateScheduleDayofweekField = value; }
        }

        /// <summary>
        /// Optional.
        /// Schedule by the hour for when the log file is rotated .Valid range 
        /// will be from  0 to 23.
        /// </summary>
        [XmlArray("rotate-schedule-hour")]
        [XmlArrayItem("cron-hour")]
        public int[] RotateScheduleHour
        {
            // Hours run from 0 to 23. Combined with RotateScheduleMinute, hour {2} and minute {30}
            // name 02:30.
            get { return RotateScheduleHourField; }
            set { RotateScheduleHourField = value; }
        }

        /// <summary>
        /// Optional.
        /// Schedule by the minute of hour for when the log file is rotated. Valid
        /// range will be from 0 to 59.
        /// </summary>
        [XmlArrayItem("cron-minute")]
        [XmlArray("rotate-schedule-minute")]
        public int[] RotateScheduleMinute
        {
            // Minutes run from 0 to 59.
            get { return RotateScheduleMinuteField; }
            set { RotateScheduleMinuteField = value; }
        }

        /// <summary>
        /// Optional.
        /// Schedule by month for when the log file is rotated  ,if more than one
        /// value is specified then all the months specified are  considered for
        /// log file rotation.Valid range will be from 0 to 11.
        /// </summary>
        [XmlArray("rotate-schedule-month")]
        [XmlArrayItem("cron-month")]
        public int[] RotateScheduleMonth
        {
            // Months run from 0 to 11, so January is 0 and December is 11. {0, 6} means January
            // and July.
            get { return RotateScheduleMonthField; }
            set { RotateScheduleMonthField = value; }
        }

        /// <summary>
        /// Optional.
        /// The maximum size in bytes to which a log file can grow . If size 
        /// exceeds rotate size then log file is rotated. Possible values 
        /// are 0 to "2^63-1".
        /// </summary>
        [XmlElement("rotate-size")]
        public decimal RotateSize
        {
            // This is a non-nullable decimal, so an unassigned RotateSize reads as 0, not as
            // absent.
            get { return RotateSizeField; }
            set { RotateSizeField = value; }
        }
    }

    /// <summary>
    /// Results for the FileserviceAuditConfigCreate.
    /// </summary>
    [XmlRoot("results")]
    public partial class FileserviceAuditConfigCreateResult : ApiResult
    {
        private FileserviceAuditConfig ResultField;

        /// <summary>
        /// Fileaccess policy that was modified. This
        /// element will be returned only if input '<code>return-record</code>'
        /// is <code>true</code>.
        /// </summary>
        [XmlElement("result")]
        public FileserviceAuditConfig Result
        {
            // This stays null unless ReturnRecord was set to true on the request.
            get { return ResultField; }
            set { ResultField = value; }
        }
    }
}
