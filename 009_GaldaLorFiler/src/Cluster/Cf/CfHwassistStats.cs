/*
 * Models a cf-hwassist-stats request, which names one node, and the results element that comes
 * back with values for hardware-assisted failover events, one per cause. Every value in the result
 * is a string, not a number, so it is kept exactly as received and any arithmetic needs a parse by
 * the caller. No result field has a Specified flag, and no property does more than read or write
 * its field. The NaApi base gets CfHwassistStatsResult as its type argument.
 */
namespace GaldaLor.Filer.Cluster.Cf
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Display the counts of recent high-availability (HA) configuration
    /// hardware-assisted failover events.
    /// </summary>
    [XmlRoot("cf-hwassist-stats")]
    public partial class CfHwassistStats : NaApi<CfHwassistStatsResult>
    {
        /// <summary>
        /// Node is the only request member; a null value leaves the node element out of the
        /// request.
        /// </summary>
        private string NodeField;
        /// <summary>
        /// The Node property
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }
    }

    /// <summary>
    /// The Cf Hwassist Stats Result object
    /// </summary>
    [XmlRoot("results")]
    public partial class CfHwassistStatsResult : ApiResult
    {
        /// <summary>
        /// Each string holds what the response reported for one cause. An element missing from the
        /// response leaves its field null, so null and "0" are different cases.
        /// </summary>
        private string HwassistStatsAbnormalRebootField;
        private string HwassistStatsBadNvramIdField;
        private string HwassistStatsKeepAliveField;
        private string HwassistStatsLossOfHeartbeatField;
        private string HwassistStatsPostErrorField;
        /// <summary>
        /// The power-cycle, power-off and reset causes each come as a pair, one ending in Rlm and
        /// one in Sp, each mapped to its own element. They are separate fields and are never summed
        /// here.
        /// </summary>
        private string HwassistStatsPowerCycleViaRlmField;
        private string HwassistStatsPowerCycleViaSpField;
        private string HwassistStatsPowerLossField;
        private string HwassistStatsPowerOffViaRlmField;
        private string HwassistStatsPowerOffViaSpField;
        private string HwassistStatsResetViaRlmField;
        private string HwassistStatsResetViaSpField;
        private string HwassistStatsSsMismatchField;
        private string HwassistStatsTestField;
        /// <summary>
        /// TimesThrottled is a string like the rest, so comparing two readings means parsing both;
        /// as text, "10" sorts before "9".
        /// </summary>
        private string HwassistStatsTimesThrottledField;
        private string HwassistStatsUnknownAlertsField;
        private string HwassistStatsWatchdogResetField;
        /// <summary>
        /// NoStats is read from its own no-stats element; it is not set or cleared based on whether
        /// the other fields are filled.
        /// </summary>
        private string NoStatsField;
        /// <summary>
        /// The HwassistStatsAbnormalReboot property
        /// </summary>
        [XmlElement("hwassist-stats-abnormal-reboot")]
        public string HwassistStatsAbnormalReboot
        {
            // The getters and setters in this result only pass the string through, with no
            // trimming or validation.
            get { return this.HwassistStatsAbnormalRebootField; }
            set { this.HwassistStatsAbnormalRebootField = value; }
        }

        /// <summary>
        /// The HwassistStatsBadNvramId property
        /// </summary>
        [XmlElement("hwassist-stats-bad-nvram-id")]
        public string HwassistStatsBadNvramId
        {
            get { return this.HwassistStatsBadNvramIdField; }
            set { this.HwassistStatsBadNvramIdField = value; }
        }

        /// <summary>
        /// The HwassistStatsKeepAlive property
        /// </summary>
        [XmlElement("hwassist-stats-keep-alive")]
        public string HwassistStatsKeepAlive
        {
            get { return this.HwassistStatsKeepAliveField; }
            set { this.HwassistStatsKeepAliveField = value; }
        }

        /// <summary>
        /// The HwassistStatsLossOfHeartbeat property
        /// </summary>
        [XmlElement("hwassist-stats-loss-of-heartbeat")]
        public string HwassistStatsLossOfHeartbeat
        {
            get { return this.HwassistStatsLossOfHeartbeatField; }
            set { this.HwassistStatsLossOfHeartbeatField = value; }
        }

        /// <summary>
        /// The HwassistStatsPostError property
        /// </summary>
        [XmlElement("hwassist-stats-post-error")]
        public string HwassistStatsPostError
        {
            get { return this.HwassistStatsPostErrorField; }
            set { this.HwassistStatsPostErrorField = value; }
        }

        /// <summary>
        /// The HwassistStatsPowerCycleViaRlm property
        /// </summary>
        [XmlElement("hwassist-stats-power-cycle-via-rlm")]
        public string HwassistStatsPowerCycleViaRlm
        {
            get { return this.HwassistStatsPowerCycleViaRlmField; }
            set { this.HwassistStatsPowerCycleViaRlmField = value; }
        }

        /// <summary>
        /// The HwassistStatsPowerCycleViaSp property
        /// </summary>
        [XmlElement("hwassist-stats-power-cycle-via-sp")]
        public string HwassistStatsPowerCycleViaSp
        {
            get { return this.HwassistStatsPowerCycleViaSpField; }
            set { this.HwassistStatsPowerCycleViaSpField = value; }
        }

        /// <summary>
        /// The HwassistStatsPowerLoss property
        /// </summary>
        [XmlElement("hwassist-stats-power-loss")]
        public string HwassistStatsPowerLoss
        {
            // PowerLoss is kept apart from the power-cycle and power-off pairs; nothing here
            // combines them.
            get { return this.HwassistStatsPowerLossField; }
            set { this.HwassistStatsPowerLossField = value; }
        }

        /// <summary>
        /// The HwassistStatsPowerOffViaRlm property
        /// </summary>
        [XmlElement("hwassist-stats-power-off-via-rlm")]
        public string HwassistStatsPowerOffViaRlm
        {
            get { return this.HwassistStatsPowerOffViaRlmField; }
            set { this.HwassistStatsPowerOffViaRlmField = value; }
        }

        /// <summary>
        /// The HwassistStatsPowerOffViaSp property
        /// </summary>
        [XmlElement("hwassist-stats-power-off-via-sp")]
        public string HwassistStatsPowerOffViaSp
        {
            get { return this.HwassistStatsPowerOffViaSpField; }
            set { this.HwassistStatsPowerOffViaSpField = value; }
        }

        /// <summary>
        /// The HwassistStatsResetViaRlm property
        /// </summary>
        [XmlElement("hwassist-stats-reset-via-rlm")]
        public string HwassistStatsResetViaRlm
        {
            get { return this.HwassistStatsResetViaRlmField; }
            set { this.HwassistStatsResetViaRlmField = value; }
        }

        /// <summary>
        /// The HwassistStatsResetViaSp property
        /// </summary>
        [XmlElement("hwassist-stats-reset-via-sp")]
        public string HwassistStatsResetViaSp
        {
            get { return this.HwassistStatsResetViaSpField; }
            set { this.HwassistStatsResetViaSpField = value; }
        }

        /// <summary>
        /// The HwassistStatsSsMismatch property
        /// </summary>
        [XmlElement("hwassist-stats-ss-mismatch")]
        public string HwassistStatsSsMismatch
        {
            get { return this.HwassistStatsSsMismatchField; }
            set { this.HwassistStatsSsMismatchField = value; }
        }

        /// <summary>
        /// The HwassistStatsTest property
        /// </summary>
        [XmlElement("hwassist-stats-test")]
        public string HwassistStatsTest
        {
            get { return this.HwassistStatsTestField; }
            set { this.HwassistStatsTestField = value; }
        }

        /// <summary>
        /// The HwassistStatsTimesThrottled property
        /// </summary>
        [XmlElement("hwassist-stats-times-throttled")]
        public string HwassistStatsTimesThrottled
        {
            get { return this.HwassistStatsTimesThrottledField; }
            set { this.HwassistStatsTimesThrottledField = value; }
        }

        /// <summary>
        /// The HwassistStatsUnknownAlerts property
        /// </summary>
        [XmlElement("hwassist-stats-unknown-alerts")]
        public string HwassistStatsUnknownAlerts
        {
            get { return this.HwassistStatsUnknownAlertsField; }
            set { this.HwassistStatsUnknownAlertsField = value; }
        }

        /// <summary>
        /// The HwassistStatsWatchdogReset property
        /// </summary>
        [XmlElement("hwassist-stats-watchdog-reset")]
        public string HwassistStatsWatchdogReset
        {
            // Reading any of these before the result has been filled returns null.
            get { return this.HwassistStatsWatchdogResetField; }
            set { this.HwassistStatsWatchdogResetField = value; }
        }

        /// <summary>
        /// The NoStats property
        /// </summary>
        [XmlElement("no-stats")]
        public string NoStats
        {
            get { return this.NoStatsField; }
            set { this.NoStatsField = value; }
        }
    }
}
