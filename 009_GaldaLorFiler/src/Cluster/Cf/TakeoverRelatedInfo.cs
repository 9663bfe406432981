namespace GaldaLor.Filer.Cluster.Cf {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Takeover related information for the HA pair
    /// </summary>

    [XmlRoot("takeover-related-info")]
    public partial class TakeoverRelatedInfo : global::GaldaLor.NaSerializable
    {
        private string[] TakeoverByPartnerNotPossibleReasonField;
        private bool? TakeoverByPartnerPossibleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverByPartnerPossibleSpecified;
        private bool? TakeoverEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverEnabledSpecified;
        private string TakeoverFailureReasonField;
        private string TakeoverModuleField;
        private string[] TakeoverOfPartnerNotPossibleReasonField;
        private bool? TakeoverOfPartnerPossibleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverOfPartnerPossibleSpecified;
        private string TakeoverReasonField;
        private string TakeoverStateField;
        private long? TimeSinceTakeoverField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeSinceTakeoverSpecified;
        private long? TimeUntilTakeoverField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeUntilTakeoverSpecified;

        /// <summary>
        /// Reasons why takeover by this node was not possible, when applicable
        /// </summary>
        
        [XmlArray("takeover-by-partner-not-possible-reason")]
        [XmlArrayItem("reason-takeover-not-possible")]
        public string[] TakeoverByPartnerNotPossibleReason {
            get { return TakeoverByPartnerNotPossibleReasonField; }
            // Both reason lists use the same item name, reason-takeover-not-possible. Only the
            // wrapper element tells them apart, so the two XmlArray names must stay distinct.
            set { TakeoverByPartnerNotPossibleReasonField = value; }
        }
        
        /// <summary>
        /// Is takeover by the partner possible?
        /// </summary>
        
        [XmlElement("takeover-by-partner-possible")]
        public bool? TakeoverByPartnerPossible {
            get { return TakeoverByPartnerPossibleField; }
            // Any assignment, null included, flags TakeoverByPartnerPossibleSpecified. After a
            // read, null means the element was absent, not false.
            set { TakeoverByPartnerPossibleField = value; TakeoverByPartnerPossibleSpecified = true; }
        }
        
        /// <summary>
        /// Indicates if takeover is enabled
        /// </summary>
        
        [XmlElement("takeover-enabled")]
        public bool? TakeoverEnabled {
            get { return TakeoverEnabledField; }
            set { TakeoverEnabledField = value; TakeoverEnabledSpecified = true; }
        }
        
        /// <summary>
        /// Takeover failure reason, when applicable
        /// </summary>
        
        [XmlElement("takeover-failure-reason")]
        public string TakeoverFailureReason {
            get { return TakeoverFailureReasonField; }
            set { TakeoverFailureReasonField = value; }
        }
        
        /// <summary>
        /// The module name of the takeover service.
        /// </summary>
        
        [XmlElement("takeover-module")]
        public string TakeoverModule {
            get { return TakeoverModuleField; }
            set { TakeoverModuleField = value; }
        }
        
        /// <summary>
        /// Reasons why takeover of this node by the partner was not possible, when applicable
        /// </summary>
        
        [XmlArray("takeover-of-partner-not-possible-reason")]
        [XmlArrayItem("reason-takeover-not-possible")]
        public string[] TakeoverOfPartnerNotPossibleReason {
            get { return TakeoverOfPartnerNotPossibleReasonField; }
            // Uses the same item name as the other list. A missing wrapper leaves this null rather
            // than empty.
            set { TakeoverOfPartnerNotPossibleReasonField = value; }
        }
        
        /// <summary>
        /// Is takeover of the partner possible?
        /// </summary>
        
        [XmlElement("takeover-of-partner-possible")]
        public bool? TakeoverOfPartnerPossible {
            get { return TakeoverOfPartnerPossibleField; }
            // Same Specified rule. The matching reason list is TakeoverOfPartnerNotPossibleReason.
            set { TakeoverOfPartnerPossibleField = value; TakeoverOfPartnerPossibleSpecified = true; }
        }
        
        /// <summary>
        /// Reason for takeover, when applicable
        /// </summary>
        
        [XmlElement("takeover-reason")]
        public string TakeoverReason {
            get { return TakeoverReasonField; }
            set { TakeoverReasonField = value; }
        }
        
        /// <summary>
        /// Takeover state for this node
        /// 
        /// <br />
        /// 
        /// Possible values:
        /// 
        /// <ul>
        /// 
        ///   <li>"cannot-takeover"
        ///   </li>
        /// 
        /// 
        ///   <li>"can-takeover"
        ///   </li>
        /// 
        /// 
        ///   <li>"takeover-scheduled"
        ///   </li>
        /// 
        /// 
        ///   <li>"takeover-failed"
        ///   </li>
        /// 
        /// 
        ///   <li>"takeover-in-progress"
        ///   </li>
        /// 
        /// 
        ///   <li>"takeover-in-cap-unassim"
        ///   </li>
        /// 
        /// 
        ///   <li>"takeover-in-cap-assim"
        ///   </li>
        /// 
        /// 
        ///   <li>"in-takeover"
        ///   </li>
        /// 
        /// 
        ///   <li>"in-takeover-with-partner-halted"
        ///   </li>
        /// 
        /// 
        ///   <li>"waiting-for-giveback"
        ///   </li>
        /// 
        /// </ul>
        /// 
        /// 
        /// </summary>
        
        [XmlElement("takeover-state")]
        public string TakeoverState {
            get { return TakeoverStateField; }
            // Kept as text. Ten values are documented, and anything else is stored as received.
            set { TakeoverStateField = value; }
        }
        
        /// <summary>
        /// Time in seconds since last takeover
        /// </summary>
        
        [XmlElement("time-since-takeover")]
        public long? TimeSinceTakeover {
            get { return TimeSinceTakeoverField; }
            // In seconds, so 3600 means the last takeover was one hour ago.
            set { TimeSinceTakeoverField = value; TimeSinceTakeoverSpecified = true; }
        }
        
        /// <summary>
        /// Time in seconds until automatic takeover
        /// </summary>
        
        [XmlElement("time-until-takeover")]
        public long? TimeUntilTakeover {
            get { return TimeUntilTakeoverField; }
            // In seconds, so 90 means automatic takeover in a minute and a half.
            set { TimeUntilTakeoverField = value; TimeUntilTakeoverSpecified = true; }
        }
    }

    /// <summary>
    /// Information about takeover of a node
    /// </summary>

    [XmlRoot("takeover-info")]
    public partial class TakeoverInfo : global::GaldaLor.NaSerializable
    {
        private string ReasonField;

        /// <summary>
        /// Reason for a takeover or the reason why a node cannot take over
        /// </summary>
        
        [XmlElement("reason")]
        public string Reason {
            get { return ReasonField; }
            // One string holds either kind of reason, and the field does not say which kind it is.
            set { ReasonField = value; }
        }
    }
}
