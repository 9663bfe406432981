namespace GaldaLor.Filer.Vserver.Clock {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: clock-get-clock<br/>
    /// </summary>
    /// <remarks>
    /// Returns the clock information.<br/>
    /// Input Parameters:<br/>
    /// <br/>
    /// * is-compliance-clock (boolean, optional, default: false) Flag that indicates whether
    /// or not to return the compliance clock.<br/>
    /// Output Parameters:<br/>
    /// <br/>
    /// * local-time (integer, optional) Specifies the current time of
    /// the node converted to its timezone.<br/>
    /// * utc-time (integer, optional) Specifies the current time in GMT UTC seconds.
    /// </remarks>
    [XmlRoot("clock-get-clock")]
    public partial class ClockGetClock : NaApi<ClockGetClockResult> {
        private bool? IsComplianceClockField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsComplianceClockSpecified;
        
        /// <summary>
        /// Gets or sets the "is-compliance-clock" element.<br/>
        /// <br/>
        /// is-compliance-clock: (boolean, optional, default: false) Flag that indicates whether or not to
        /// return the compliance clock.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("is-compliance-clock")]
        public bool? IsComplianceClock {
            // Default is false, so the compliance clock is returned only when this is set to true.
            // Assigning sets IsComplianceClockSpecified.
            get {
                return this.IsComplianceClockField;
            }
            set {
                this.IsComplianceClockField = value;
                this.IsComplianceClockSpecified = true;
            }
        }
    }
    /// <summary>
    /// Output Result: clock-get-clock<br/>
    /// </summary>
    [XmlRoot("results")]
    public partial class ClockGetClockResult : ApiResult {
        private int? LocalTimeField;
        private int? UtcTimeField;
        
        /// <summary>
        /// Gets or sets the "local-time" element.<br/>
        /// <br/>
        /// local-time: (integer, optional) Specifies the current time of the node converted to its
        /// timezone.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("local-time")]
        public int? LocalTime {
            // The node's current time converted to its own timezone, unlike UtcTime, which is in
            // UTC.
            get {
                return this.LocalTimeField;
            }
            set {
                this.LocalTimeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "utc-time" element.<br/>
        /// <br/>
        /// utc-time: (integer, optional) Specifies the current time in GMT UTC seconds.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("utc-time")]
        public int? UtcTime {
            // Seconds in UTC held in an int, so the largest value it can carry is 2,147,483,647.
            get {
                return this.UtcTimeField;
            }
            set {
                this.UtcTimeField = value;
            }
        }
    }
}
