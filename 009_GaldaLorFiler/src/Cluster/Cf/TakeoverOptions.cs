namespace GaldaLor.Filer.Cluster.Cf
{
    /// <summary>
    /// Options that control the behavior of autotakeover.  Autotakeover is the mechanism that causes a storage failover to
    /// occur automatically when certain events are detected.  For example, if the partner node
    /// becomes non-responsive and autotakeover is enabled, then
    /// a storage failover will occur.
    ///  
    /// The options are described below:
    /// takeover-detection-interval (Value Type: INT, Units: seconds) - The time that it takes to
    /// declare a partner node dead and initiate an autotakeover.  The system will attempt the take over within 1 or 2 minutes
    /// of the specified time.  The default is 15.  The
    /// valid range is 6 through 60 seconds.
    /// takeover-onreboot-enabled (Value Type: BOOL) - If on, then
    /// a node will allow an autotakeover to take place if the partner boots.  Otherwise, an 
    /// autotakeover will wait until the node has been running for 60 seconds.  This allows time for a
    /// a weak link to fail or a cluster interconnect port to be disconnected.  This option is hardware dependent,
    /// for some platforms (for example, the FAS-270), this option is not available. The default is on.
    /// takeover-onfailure-enabled (Value Type: BOOL) - If on, then an autotakeover will be initiated if
    /// one of various failures occur.  The default is on.  Note that an autotakeover may not be
    /// performed in certain conditions such as when the partner node is booted and takeover-onreboot-enabled
    /// is off.
    /// takeover-onpanic-enabled (Value Type: BOOL) - If on, then
    /// enables an autotakeover to occur if the partner node in question panics.  The default is on.
    /// takeover-onshort-uptime-enabled (Value Type: BOOL) - If on, then
    /// an autotakeover will be initiated if the partner node is booting and it has been up
    /// for a shorter time than the value set in the &lt;short-uptime-duration&gt; element.  The default is on.
    /// short-uptime-duration (Value Type: INT) - If takeover-onshort-uptime-enabled is on and the
    /// partner node has been up for fewer than this many minutes, then an autotakeover will occur if the partner
    /// node panics, reboots, or shutdowns.  The default is 40 minutes.
    /// bypass-takeover-optimization-enabled (Value Type: BOOL) - Causes a standard takeover to be
    /// performed instead of an optimized takeover. The default is off.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("takeover-options")]
    public partial class TakeoverOptions : GaldaLor.NaSerializable
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BypassTakeoverOptimizationEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShortUptimeDurationSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverDetectionIntervalSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverOnfailureEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverOnpanicEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverOnrebootEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverOnshortUptimeEnabledSpecified;

        /// <summary>
        /// Every option is nullable with a Specified flag, so only options that were assigned are
        /// written.
        /// </summary>
        private bool? BypassTakeoverOptimizationEnabledField;

        private int? ShortUptimeDurationField;

        private int? TakeoverDetectionIntervalField;

        private bool? TakeoverOnfailureEnabledField;

        private bool? TakeoverOnpanicEnabledField;

        private bool? TakeoverOnrebootEnabledField;

        private bool? TakeoverOnshortUptimeEnabledField;

        [global::System.Xml.Serialization.XmlElementAttribute("bypass-takeover-optimization-enabled")]
        public bool? BypassTakeoverOptimizationEnabled
        {
            get
            {
                return this.BypassTakeoverOptimizationEnabledField;
            }
            set
            {
                this.BypassTakeoverOptimizationEnabledField = value;
                // Default off. True asks for a standard takeover instead of an optimized one.
                this.BypassTakeoverOptimizationEnabledSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("short-uptime-duration")]
        public int? ShortUptimeDuration
        {
            get
            {
                return this.ShortUptimeDurationField;
            }
            set
            {
                this.ShortUptimeDurationField = value;
                // Minutes, default 40, and used only while takeover-onshort-uptime-enabled is on.
                // For example, with 40, a partner that panics 30 minutes after booting triggers an
                // autotakeover; at 50 minutes, this rule does not apply.
                this.ShortUptimeDurationSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("takeover-detection-interval")]
        public int? TakeoverDetectionInterval
        {
            get
            {
                return this.TakeoverDetectionIntervalField;
            }
            set
            {
                this.TakeoverDetectionIntervalField = value;
                // Seconds, valid 6 through 60, default 15; the setter does not check the range.
                // With 15, the partner is declared dead after 15 seconds, and the takeover is
                // attempted within 1 or 2 minutes of that.
                this.TakeoverDetectionIntervalSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("takeover-onfailure-enabled")]
        public bool? TakeoverOnfailureEnabled
        {
            get
            {
                return this.TakeoverOnfailureEnabledField;
            }
            set
            {
                this.TakeoverOnfailureEnabledField = value;
                // Default on. Even when on, no autotakeover follows a partner boot if
                // takeover-onreboot-enabled is off.
                this.TakeoverOnfailureEnabledSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("takeover-onpanic-enabled")]
        public bool? TakeoverOnpanicEnabled
        {
            get
            {
                return this.TakeoverOnpanicEnabledField;
            }
            set
            {
                this.TakeoverOnpanicEnabledField = value;
                // Default on. Covers the case where the partner node panics.
                this.TakeoverOnpanicEnabledSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("takeover-onreboot-enabled")]
        public bool? TakeoverOnrebootEnabled
        {
            get
            {
                return this.TakeoverOnrebootEnabledField;
            }
            set
            {
                this.TakeoverOnrebootEnabledField = value;
                // Default on. When off, autotakeover waits until the node has run for 60 seconds.
                // Not available on some platforms.
                this.TakeoverOnrebootEnabledSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("takeover-onshort-uptime-enabled")]
        public bool? TakeoverOnshortUptimeEnabled
        {
            get
            {
                return this.TakeoverOnshortUptimeEnabledField;
            }
            set
            {
                this.TakeoverOnshortUptimeEnabledField = value;
                // Default on. Turns on the short-uptime-duration rule.
                this.TakeoverOnshortUptimeEnabledSpecified = true;
            }
        }
    }
}
