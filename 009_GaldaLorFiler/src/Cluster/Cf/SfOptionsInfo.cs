/*
 * Maps an sf-options-info element of HA failover settings. It covers giveback and send-home
 * automation, the hardware-assist partner address, port, interval and retry count, mailbox-disk
 * status intervals, takeover detection time and the conditions that trigger takeover. Only
 * AggregateMigrationTimeout and BypassTakeoverOptimization have Specified flags, raised by their
 * setters; every other member is a plain pass-through property with no flag. Numbers are long?,
 * and the partner IP and mode are strings with no format checks.
 */
namespace GaldaLor.Filer.Cluster.Cf
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Summary for SfOptionsInfo
    ///
    /// NOTE: This class is not documented
    /// </summary>
    [XmlRoot("sf-options-info")]
    public partial class SfOptionsInfo : NaSerializable
    {
        /// <summary>
        /// Here AggregateMigrationTimeout is long?, while the advanced-options record in the same
        /// namespace declares it int?. Copying from this one into that one needs a narrowing cast,
        /// and any value above int.MaxValue (2147483647) would not survive it unchanged.
        /// </summary>
        private long? AggregateMigrationTimeoutField;
        /// <summary>
        /// Starts false; the setter below is the only code in this class that sets it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AggregateMigrationTimeoutSpecified;
        private bool? BypassTakeoverOptimizationField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BypassTakeoverOptimizationSpecified;
        /// <summary>
        /// From GivebackAuto on, fields have no Specified companion, so assigning a value changes
        /// only the field.
        /// </summary>
        private bool? GivebackAutoField;
        private bool? HwassistEnableField;
        /// <summary>
        /// The interval, port and retry count are taken as given. With no range check here, a port
        /// of 70000 is stored and written unchanged.
        /// </summary>
        private long? HwassistHealthCheckIntervalField;
        /// <summary>
        /// HwassistPartnerIp is a plain string; it is not parsed as an address, so any text passes
        /// through.
        /// </summary>
        private string HwassistPartnerIpField;
        private long? HwassistPartnerPortField;
        private long? HwassistRetryCountField;
        /// <summary>
        /// Mode is free text as well; no set of allowed values is enforced.
        /// </summary>
        private string ModeField;
        /// <summary>
        /// NodeStatusInMailboxDisks and its read and write intervals are stored separately; setting
        /// the flag to false does not clear the intervals.
        /// </summary>
        private bool? NodeStatusInMailboxDisksField;
        private long? NodeStatusInMailboxDisksReadIntervalField;
        private long? NodeStatusInMailboxDisksWriteIntervalField;
        private bool? SendHomeAutoField;
        /// <summary>
        /// SendHomeAutoAttempts and SendHomeAutoAttemptsMinutes are two independent numbers; the
        /// class never combines them into a rate.
        /// </summary>
        private long? SendHomeAutoAttemptsField;
        private long? SendHomeAutoAttemptsMinutesField;
        /// <summary>
        /// The value is stored as a bare long with no unit conversion; only the name indicates
        /// seconds.
        /// </summary>
        private long? SendHomeAutoDelaySecondsField;
        private bool? SendHomeCheckPartnerWaitingField;
        /// <summary>
        /// TakeoverDetectionTime has no unit in its type; it is a bare long passed through as read.
        /// </summary>
        private long? TakeoverDetectionTimeField;
        /// <summary>
        /// The four TakeoverOn flags are separate bool? values; setting one has no effect on the
        /// others.
        /// </summary>
        private bool? TakeoverOnFailureField;
        private bool? TakeoverOnPanicField;
        private bool? TakeoverOnRebootField;
        private bool? TakeoverOnShortUptimeField;
        /// <summary>
        /// The AggregateMigrationTimeout property
        /// </summary>
        [XmlElement("aggregate-migration-timeout")]
        public long? AggregateMigrationTimeout
        {
            get { return this.AggregateMigrationTimeoutField; }
            set
            {
                this.AggregateMigrationTimeoutField = value;
                // Raising the flag here means the value is written after any assignment, null
                // included.
                this.AggregateMigrationTimeoutSpecified = true;
            }
        }

        /// <summary>
        /// The BypassTakeoverOptimization property
        /// </summary>
        [XmlElement("bypass-takeover-optimization")]
        public bool? BypassTakeoverOptimization
        {
            get { return this.BypassTakeoverOptimizationField; }
            set
            {
                this.BypassTakeoverOptimizationField = value;
                // As with AggregateMigrationTimeout, an explicit false is written, not left out.
                this.BypassTakeoverOptimizationSpecified = true;
            }
        }

        /// <summary>
        /// The GivebackAuto property
        /// </summary>
        [XmlElement("giveback-auto")]
        public bool? GivebackAuto
        {
            get { return this.GivebackAutoField; }
            // No flag is set here, unlike the two setters above.
            set { this.GivebackAutoField = value; }
        }

        /// <summary>
        /// The HwassistEnable property
        /// </summary>
        [XmlElement("hwassist-enable")]
        public bool? HwassistEnable
        {
            get { return this.HwassistEnableField; }
            set { this.HwassistEnableField = value; }
        }

        /// <summary>
        /// The HwassistHealthCheckInterval property
        /// </summary>
        [XmlElement("hwassist-health-check-interval")]
        public long? HwassistHealthCheckInterval
        {
            get { return this.HwassistHealthCheckIntervalField; }
            set { this.HwassistHealthCheckIntervalField = value; }
        }

        /// <summary>
        /// The HwassistPartnerIp property
        /// </summary>
        [XmlElement("hwassist-partner-ip")]
        public string HwassistPartnerIp
        {
            get { return this.HwassistPartnerIpField; }
            set { this.HwassistPartnerIpField = value; }
        }

        /// <summary>
        /// The HwassistPartnerPort property
        /// </summary>
        [XmlElement("hwassist-partner-port")]
        public long? HwassistPartnerPort
        {
            get { return this.HwassistPartnerPortField; }
            set { this.HwassistPartnerPortField = value; }
        }

        /// <summary>
        /// The HwassistRetryCount property
        /// </summary>
        [XmlElement("hwassist-retry-count")]
        public long? HwassistRetryCount
        {
            get { return this.HwassistRetryCountField; }
            set { this.HwassistRetryCountField = value; }
        }

        /// <summary>
        /// The Mode property
        /// </summary>
        [XmlElement("mode")]
        public string Mode
        {
            get { return this.ModeField; }
            set { this.ModeField = value; }
        }

        /// <summary>
        /// The NodeStatusInMailboxDisks property
        /// </summary>
        [XmlElement("node-status-in-mailbox-disks")]
        public bool? NodeStatusInMailboxDisks
        {
            get { return this.NodeStatusInMailboxDisksField; }
            set { this.NodeStatusInMailboxDisksField = value; }
        }

        /// <summary>
        /// The NodeStatusInMailboxDisksReadInterval property
        /// </summary>
        [XmlElement("node-status-in-mailbox-disks-read-interval")]
        public long? NodeStatusInMailboxDisksReadInterval
        {
            get { return this.NodeStatusInMailboxDisksReadIntervalField; }
            set { this.NodeStatusInMailboxDisksReadIntervalField = value; }
        }

        /// <summary>
        /// The NodeStatusInMailboxDisksWriteInterval property
        /// </summary>
        [XmlElement("node-status-in-mailbox-disks-write-interval")]
        public long? NodeStatusInMailboxDisksWriteInterval
        {
            get { return this.NodeStatusInMailboxDisksWriteIntervalField; }
            set { this.NodeStatusInMailboxDisksWriteIntervalField = value; }
        }

        /// <summary>
        /// The SendHomeAuto property
        /// </summary>
        [XmlElement("send-home-auto")]
        public bool? SendHomeAuto
        {
            get { return this.SendHomeAutoField; }
            set { this.SendHomeAutoField = value; }
        }

        /// <summary>
        /// The SendHomeAutoAttempts property
        /// </summary>
        [XmlElement("send-home-auto-attempts")]
        public long? SendHomeAutoAttempts
        {
            get { return this.SendHomeAutoAttemptsField; }
            set { this.SendHomeAutoAttemptsField = value; }
        }

        /// <summary>
        /// The SendHomeAutoAttemptsMinutes property
        /// </summary>
        [XmlElement("send-home-auto-attempts-minutes")]
        public long? SendHomeAutoAttemptsMinutes
        {
            get { return this.SendHomeAutoAttemptsMinutesField; }
            set { this.SendHomeAutoAttemptsMinutesField = value; }
        }

        /// <summary>
        /// The SendHomeAutoDelaySeconds property
        /// </summary>
        [XmlElement("send-home-auto-delay-seconds")]
        public long? SendHomeAutoDelaySeconds
        {
            get { return this.SendHomeAutoDelaySecondsField; }
            set { this.SendHomeAutoDelaySecondsField = value; }
        }

        /// <summary>
        /// The SendHomeCheckPartnerWaiting property
        /// </summary>
        [XmlElement("send-home-check-partner-waiting")]
        public bool? SendHomeCheckPartnerWaiting
        {
            get { return this.SendHomeCheckPartnerWaitingField; }
            set { this.SendHomeCheckPartnerWaitingField = value; }
        }

        /// <summary>
        /// The TakeoverDetectionTime property
        /// </summary>
        [XmlElement("takeover-detection-time")]
        public long? TakeoverDetectionTime
        {
            get { return this.TakeoverDetectionTimeField; }
            set { this.TakeoverDetectionTimeField = value; }
        }

        /// <summary>
        /// The TakeoverOnFailure property
        /// </summary>
        [XmlElement("takeover-on-failure")]
        public bool? TakeoverOnFailure
        {
            get { return this.TakeoverOnFailureField; }
            set { this.TakeoverOnFailureField = value; }
        }

        /// <summary>
        /// The TakeoverOnPanic property
        /// </summary>
        [XmlElement("takeover-on-panic")]
        public bool? TakeoverOnPanic
        {
            get { return this.TakeoverOnPanicField; }
            set { this.TakeoverOnPanicField = value; }
        }

        /// <summary>
        /// The TakeoverOnReboot property
        /// </summary>
        [XmlElement("takeover-on-reboot")]
        public bool? TakeoverOnReboot
        {
            get { return this.TakeoverOnRebootField; }
            set { this.TakeoverOnRebootField = value; }
        }

        /// <summary>
        /// The TakeoverOnShortUptime property
        /// </summary>
        [XmlElement("takeover-on-short-uptime")]
        public bool? TakeoverOnShortUptime
        {
            get { return this.TakeoverOnShortUptimeField; }
            // As with the other takeover flags, null here means the element was absent from parsed
            // XML or the property was never assigned.
            set { this.TakeoverOnShortUptimeField = value; }
        }
    }
}
