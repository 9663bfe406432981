namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// If 'is-schedule-enabled' is true the
    /// periodic machine account password change schedule
    /// will use all other input fields as the schedule.
    /// If 'is-schedule-enabled' is false all
    /// other input fields are ignored.
    ///
    /// <p>
    /// Cluster mode equivalent of '7-mode' API
    /// system-cli cifs domain password schedule modify -enable.
    /// </p>
    /// </summary>
    [XmlRoot("cifs-domain-password-schedule-modify")]
    public partial class CifsDomainPasswordScheduleModify : NaApi<GaldaLor.Filer.Vserver.Cifs.CifsDomainPasswordScheduleModifyResult> {
        private bool? IsScheduleEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsScheduleEnabledSpecified;
        private int ScheduleDayOfWeekField;
        private int? ScheduleRandomizedMinuteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScheduleRandomizedMinuteSpecified;
        private string ScheduleTimeOfDayField;
        private int? ScheduleWeeklyIntervalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScheduleWeeklyIntervalSpecified;
        [XmlElement("is-schedule-enabled")]
        public bool? IsScheduleEnabled {
            // Nullable, so that leaving it unassigned keeps the element out of the request.
            get {
                return this.IsScheduleEnabledField;
            }
            set {
                this.IsScheduleEnabledField = value;
                // Any assignment, including null, raises the specified flag. Nothing in this class
                // clears it again, so create a new request to drop the field.
                this.IsScheduleEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Value must be between 1
        /// (Monday) and 7 (Sunday) inclusive.
        /// </summary>
        [XmlElement("schedule-day-of-week")]
        public int ScheduleDayOfWeek {
            // A plain int with no specified flag. The documented 1 to 7 range is not checked here,
            // and any value is serialized as given.
            get {
                return this.ScheduleDayOfWeekField;
            }
            set {
                this.ScheduleDayOfWeekField = value;
            }
        }
        
        /// <summary>
        /// Time in minutes,
        /// default is 60.
        /// Value must be between 0 and 3600.
        /// This randomized change is used to help avoid the
        /// Domain Controllers from being swamped with requests.
        /// If set to 0 then no randomization will occur and
        /// the time will be fixed based on
        /// 'schedule-day-of-week',
        /// 'schedule-time-of-day' and
        /// 'schedule-weekly-interval'.
        /// </summary>
        [XmlElement("schedule-randomized-minute")]
        public int? ScheduleRandomizedMinute {
            // The 0 to 3600 range is not enforced on the client. A value outside it is sent
            // unchanged.
            get {
                return this.ScheduleRandomizedMinuteField;
            }
            set {
                this.ScheduleRandomizedMinuteField = value;
                // Marks the element as specified on every assignment, the same as the other
                // nullable fields.
                this.ScheduleRandomizedMinuteSpecified = true;
            }
        }
        
        /// <summary>
        /// Format 'HH:mm' (24 hr clock).
        /// </summary>
        [XmlElement("schedule-time-of-day")]
        public string ScheduleTimeOfDay {
            // Kept as text in 24-hour form, for example "23:30". It is not parsed or validated
            // here, so a malformed value is serialized unchanged.
            get {
                return this.ScheduleTimeOfDayField;
            }
            set {
                this.ScheduleTimeOfDayField = value;
            }
        }
        
        /// <summary>
        /// Default is 1
        /// and the minimum value `ONTAP`
        /// will accept is 1.
        /// </summary>
        [XmlElement("schedule-weekly-interval")]
        public int? ScheduleWeeklyInterval {
            // Values below the minimum of 1 are not rejected here.
            get {
                return this.ScheduleWeeklyIntervalField;
            }
            set {
                this.ScheduleWeeklyIntervalField = value;
                this.ScheduleWeeklyIntervalSpecified = true;
            }
        }
    }
    
    /// <summary>
    /// Results for "cifs-domain-password-schedule-modify" query.
    /// </summary>
    [XmlRoot("results")]
    public partial class CifsDomainPasswordScheduleModifyResult : ApiResult {
    }
}
