namespace GaldaLor.Filer.Cluster.FileserviceAudit {
    using global::System.Xml.Serialization;

    /// <summary>
    /// XML serialization wrapper for type 'fileservice-audit-config'
    /// </summary>
    [XmlRoot("fileservice-audit-config")]
    public partial class FileserviceAuditConfig : NaSerializable {
        private bool? AuditGuaranteeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AuditGuaranteeSpecified;
        private string DestinationField;
        private string[] EventsField;
        private string FormatField;
        private bool? IsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        private long? RotateLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RotateLimitSpecified;
        private int[] RotateScheduleDayField;
        private int[] RotateScheduleDayofweekField;
        private int[] RotateScheduleHourField;
        private int[] RotateScheduleMinuteField;
        private int[] RotateScheduleMonthField;
        private decimal RotateSizeField;
        private string RotationScheduleDescriptionField;
        private string VserverField;
        /// <summary>
        /// Whether to guarantee auditing all events
        /// </summary>
        [XmlElement("audit-guarantee")]
        public bool? AuditGuarantee {
            // Null here means no value was assigned or read; a false from the reply still arrives
            // as false, not null.
            get {
                return this.AuditGuaranteeField;
            }
            set {
                this.AuditGuaranteeField = value;
                // The flag is raised on every assignment, null included, and nothing shown lowers
                // it. It records that the setter ran, not that a value is present.
                this.AuditGuaranteeSpecified = true;
            }
        }

        /// <summary>
        /// The space-delimited list of pathnames of log files on
        /// mounted volumes
        /// </summary>
        [XmlElement("destination")]
        public string Destination {
            get {
                return this.DestinationField;
            }
            set {
                // This is one string, not an array. Several log paths are joined with spaces by
                // the caller and sent unchanged.
                this.DestinationField = value;
            }
        }

        /// <summary>
        /// The comma-delimited list of event names
        /// </summary>

        [XmlArray("events")]
        [XmlArrayItem("audit-events")]

        public string[] Events {
            get {
                return this.EventsField;
            }
            set {
                // Whatever the summary says about commas, each entry is written as its own
                // audit-events child inside events. Two names give two child elements.
                this.EventsField = value;
            }
        }

        /// <summary>
        /// Audit record format
        /// </summary>
        [XmlElement("format")]
        public string Format {
            get {
                return this.FormatField;
            }
            set {
                this.FormatField = value;
            }
        }

        /// <summary>
        /// Whether auditing is enabled or disabled
        /// </summary>
        [XmlElement("is-enabled")]
        public bool? IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
                this.IsEnabledSpecified = true;
            }
        }

        /// <summary>
        /// The maximum number of rotated log files that should
        /// remain. If this is omitted, then all rotated log files
        /// should remain.
        /// </summary>
        [XmlElement("rotate-limit")]
        public long? RotateLimit {
            get {
                return this.RotateLimitField;
            }
            set {
                this.RotateLimitField = value;
                // Null leaves the limit unset, which the summary ties to keeping every rotated
                // file. A 0 is a real value and is not the same as null.
                this.RotateLimitSpecified = true;
            }
        }

        /// <summary>
        /// The comma-delimited list of days this rotation schedule is
        /// triggered.
        /// The default value is 0-30
        /// </summary>

        [XmlArray("rotate-schedule-day")]
        [XmlArrayItem("cron-day-of-month")]

        public int[] RotateScheduleDay {
            get {
                return this.RotateScheduleDayField;
            }
            set {
                // A null array writes no rotate-schedule-day element, while an empty array writes
                // an empty one. The two are not interchangeable.
                this.RotateScheduleDayField = value;
            }
        }

        /// <summary>
        /// The comma-delimited list of days of the week this
        /// rotation schedule is triggered.
        /// The default value is 0-6.
        /// </summary>

        [XmlArray("rotate-schedule-dayofweek")]
        [XmlArrayItem("cron-day-of-week")]

        public int[] RotateScheduleDayofweek {
            get {
                return this.RotateScheduleDayofweekField;
            }
            set {
                this.RotateScheduleDayofweekField = value;
            }
        }

        /// <summary>
        /// The comma-delimited list of hours this rotation schedule
        /// is triggered
        /// The default value is 0-23
        /// </summary>

        [XmlArray("rotate-schedule-hour")]
        [XmlArrayItem("cron-hour")]

        public int[] RotateScheduleHour {
            get {
                return this.RotateScheduleHourField;
            }
            set {
                // The schedule fields combine like cron fields. Hours {0, 12} with minutes {0}
                // trigger at 00:00 and 12:00 on every matching day.
                this.RotateScheduleHourField = value;
            }
        }

        /// <summary>
        /// The comma-delimited list of minutes this rotation
        /// schedule is triggered
        /// The default value is 0, which indicates the top of the hour.
        /// </summary>

        [XmlArray("rotate-schedule-minute")]
        [XmlArrayItem("cron-minute")]

        public int[] RotateScheduleMinute {
            get {
                return this.RotateScheduleMinuteField;
            }
            set {
                this.RotateScheduleMinuteField = value;
            }
        }

        /// <summary>
        /// The comma-delimited list of months this rotation schedule
        /// is triggered
        /// The default value is 0-12.
        /// </summary>

        [XmlArray("rotate-schedule-month")]
        [XmlArrayItem("cron-month")]

        public int[] RotateScheduleMonth {
            get {
                return this.RotateScheduleMonthField;
            }
            set {
                this.RotateScheduleMonthField = value;
            }
        }

        /// <summary>
        /// Maximum log size in bytes that triggers rotation.
        /// If it is omitted, removes the size based rotation.
        /// </summary>
        [XmlElement("rotate-size")]
        public decimal RotateSize {
            get {
                return this.RotateSizeField;
            }
            set {
                // A plain decimal cannot be null and has no Specified flag here, so an unassigned
                // RotateSize reads as 0 and cannot be told apart from an explicit 0.
                this.RotateSizeField = value;
            }
        }

        /// <summary>
        /// Log rotation schedule as a human-readable abbreviated
        /// string.
        /// </summary>
        [XmlElement("rotation-schedule-description")]
        public string RotationScheduleDescription {
            get {
                return this.RotationScheduleDescriptionField;
            }
            set {
                this.RotationScheduleDescriptionField = value;
            }
        }

        /// <summary>
        /// Vserver operations must be directed to
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
