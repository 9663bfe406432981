namespace GaldaLor.Filer.Cluster.Clock
{
    /// <summary>
    /// Gets the current date/time information on the system.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("clock-get-clock")]
    public partial class ClockGetClock : GaldaLor.NaApi<ClockGetClockResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsComplianceClockSpecified;

        private bool? IsComplianceClockField;

        /// <summary>
        /// If true, returns the compliance-clock-time instead.
        /// The default is false.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-compliance-clock")]
        public bool? IsComplianceClock
        {
            get
            {
                return this.IsComplianceClockField;
            }
            set
            {
                this.IsComplianceClockField = value;
                // Assigning the flag, even false, writes is-compliance-clock. Left unassigned, the
                // element is omitted and the default of false applies.
                this.IsComplianceClockSpecified = true;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class ClockGetClockResult : GaldaLor.ApiResult
    {

        /// <summary>
        /// Both times are seconds since 1/1/1970. Null means the element was not returned. For
        /// example, utc-time 1000 with local-time 4600 means local time is 3600 seconds, one hour,
        /// ahead.
        /// </summary>
        private int? LocalTimeField;

        private int? UtcTimeField;

        /// <summary>
        /// Seconds since 1/1/1970 (UTC), in the local
        /// timezone.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("local-time")]
        public int? LocalTime
        {
            get
            {
                return this.LocalTimeField;
            }
            set
            {
                this.LocalTimeField = value;
            }
        }

        /// <summary>
        /// Seconds since 1/1/1970 (UTC), in the UTC
        /// timezone.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("utc-time")]
        public int? UtcTime
        {
            get
            {
                return this.UtcTimeField;
            }
            set
            {
                this.UtcTimeField = value;
            }
        }
    }
}
