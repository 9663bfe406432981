/*
 * Describes one event-management status record for XML, mixing counters, flags, three histograms
 * and several plain int fields. Most members are nullable and paired with an XmlIgnore Specified
 * flag that the setter raises, so the serializer writes only members that were assigned, and on
 * reading it marks the ones it found. The non-nullable ints and the strings have no flag and
 * follow the ordinary serializer rules instead.
 */
namespace GaldaLor.Filer.Cluster.Ems
{

    using global::System.Xml.Serialization;

    [XmlRoot( "ems-status-info" )]
    public partial class EmsStatusInfo : GaldaLor.NaSerializable
    {
        private long? AccumulatedBytesField;
        /// <summary>
        /// AccumulatedBytes, Drops and Indications are long? counters; check the value for null
        /// rather than trusting the flag, because assigning null also raises it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AccumulatedBytesSpecified;
        private bool? ChangeSinceField;
        /// <summary>
        /// ChangeSince and IsChatter are nullable booleans with three states, null, true and false;
        /// null means the element was absent or null was assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ChangeSinceSpecified;
        private long? DropsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DropsSpecified;
        private long? IndicationsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IndicationsSpecified;
        private bool? IsChatterField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsChatterSpecified;
        private long[] LastDayHistogramField;
        /// <summary>
        /// The histograms are long arrays serialized as an element holding one integer child per
        /// entry; the array length is whatever the response contains, and nothing here checks it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastDayHistogramSpecified;
        private long[] LastHourHistogramField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastHourHistogramSpecified;
        /// <summary>
        /// These three ints and StatStartingTime have no Specified flag, so they are always written
        /// and read back as 0 when their element is missing; a value outside the int range makes
        /// deserialization fail.
        /// </summary>
        private int LastTimeDroppedField;
        private int LastTimeOccurredField;
        private int LastTimeProcessedField;
        private long[] LastWeekHistogramField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastWeekHistogramSpecified;
        private string MessageNameField;
        private string NodeField;
        /// <summary>
        /// NumAsupDropped, NumConsoleDropped, NumEmailDropped, NumMgwdDropped and NumRouterDropped
        /// are decimal?, so they accept fractional text from the XML, which a long field would
        /// reject with a parse error.
        /// </summary>
        private decimal? NumAsupDroppedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumAsupDroppedSpecified;
        /// <summary>
        /// NumAutosuppressed, NumDupSuppressed, NumSuppressedSinceLast and NumTimerSuppressed are
        /// separate long? counts; no code here relates them or checks that one bounds another.
        /// </summary>
        private long? NumAutosuppressedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumAutosuppressedSpecified;
        private decimal? NumConsoleDroppedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumConsoleDroppedSpecified;
        private long? NumDupSuppressedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumDupSuppressedSpecified;
        private decimal? NumEmailDroppedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumEmailDroppedSpecified;
        /// <summary>
        /// NumLoggerDropped is the one dropped count typed long? rather than decimal?, so its XML
        /// text must be a whole number.
        /// </summary>
        private long? NumLoggerDroppedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumLoggerDroppedSpecified;
        private decimal? NumMgwdDroppedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumMgwdDroppedSpecified;
        private long? NumRateLimitedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumRateLimitedSpecified;
        private decimal? NumRouterDroppedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumRouterDroppedSpecified;
        private long? NumSuppressedSinceLastField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSuppressedSinceLastSpecified;
        private long? NumTimerSuppressedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumTimerSuppressedSpecified;
        /// <summary>
        /// Probability is int? with its own flag; no range is enforced here, so any int the
        /// response holds is accepted.
        /// </summary>
        private int? ProbabilityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ProbabilitySpecified;
        /// <summary>
        /// Severity is kept as raw text with no flag; nothing here maps it to fixed values, and a
        /// null severity is left out of the XML.
        /// </summary>
        private string SeverityField;
        private int StatStartingTimeField;
        /// <summary>
        /// Each setter stores the value and then raises the flag, with no validation, and each
        /// getter returns the field unchanged.
        /// </summary>
        [XmlElement( "accumulated-bytes" )]
            public long? AccumulatedBytes { get { return AccumulatedBytesField; }
                set { AccumulatedBytesField = value; AccumulatedBytesSpecified = true; } }

        [XmlElement( "change-since" )]
            public bool? ChangeSince { get { return ChangeSinceField; }
                set { ChangeSinceField = value; ChangeSinceSpecified = true; } }

        [XmlElement( "drops" )]
            public long? Drops { get { return DropsField; }
                set { DropsField = value; DropsSpecified = true; } }

        [XmlElement( "indications" )]
            public long? Indications { get { return IndicationsField; }
                set { IndicationsField = value; IndicationsSpecified = true; } }

        [XmlElement( "is-chatter" )]
            public bool? IsChatter { get { return IsChatterField; }
                set { IsChatterField = value; IsChatterSpecified = true; } }

        /// <summary>
        /// XmlArrayItem names each entry integer, so a histogram of [3, 0, 5] becomes a
        /// last-day-histogram element with three integer children holding 3, 0 and 5.
        /// </summary>
        [XmlArray( "last-day-histogram" ), XmlArrayItem( "integer" )]
            public long[] LastDayHistogram { get { return LastDayHistogramField; }
                set { LastDayHistogramField = value; LastDayHistogramSpecified = true; } }

        [XmlArray( "last-hour-histogram" ), XmlArrayItem( "integer" )]
            public long[] LastHourHistogram { get { return LastHourHistogramField; }
                set { LastHourHistogramField = value; LastHourHistogramSpecified = true; } }

        [XmlElement( "last-time-dropped" )]
            public int LastTimeDropped
            { get { return LastTimeDroppedField; } set { LastTimeDroppedField = value; } }

        [XmlElement( "last-time-occurred" )]
            public int LastTimeOccurred
            { get { return LastTimeOccurredField; } set { LastTimeOccurredField = value; } }

        [XmlElement( "last-time-processed" )]
            public int LastTimeProcessed
            { get { return LastTimeProcessedField; } set { LastTimeProcessedField = value; } }

        [XmlArray( "last-week-histogram" ), XmlArrayItem( "integer" )]
            public long[] LastWeekHistogram { get { return LastWeekHistogramField; }
                set { LastWeekHistogramField = value; LastWeekHistogramSpecified = true; } }

        [XmlElement( "message-name" )]
            public string MessageName
            { get { return MessageNameField; } set { MessageNameField = value; } }

        [XmlElement( "node" )]
            public string Node
            { get { return NodeField; } set { NodeField = value; } }

        /// <summary>
        /// On deserialization a missing num-asup-dropped leaves this null and its flag false; a
        /// present element sets both through the setter.
        /// </summary>
        [XmlElement( "num-asup-dropped" )]
            public decimal? NumAsupDropped { get { return NumAsupDroppedField; }
                set { NumAsupDroppedField = value; NumAsupDroppedSpecified = true; } }

        [XmlElement( "num-autosuppressed" )]
            public long? NumAutosuppressed { get { return NumAutosuppressedField; }
                set { NumAutosuppressedField = value; NumAutosuppressedSpecified = true; } }

        [XmlElement( "num-console-dropped" )]
            public decimal? NumConsoleDropped { get { return NumConsoleDroppedField; }
                set { NumConsoleDroppedField = value; NumConsoleDroppedSpecified = true; } }

        [XmlElement( "num-dup-suppressed" )]
            public long? NumDupSuppressed { get { return NumDupSuppressedField; }
                set { NumDupSuppressedField = value; NumDupSuppressedSpecified = true; } }

        [XmlElement( "num-email-dropped" )]
            public decimal? NumEmailDropped { get { return NumEmailDroppedField; }
                set { NumEmailDroppedField = value; NumEmailDroppedSpecified = true; } }

        [XmlElement( "num-logger-dropped" )]
            public long? NumLoggerDropped { get { return NumLoggerDroppedField; }
                set { NumLoggerDroppedField = value; NumLoggerDroppedSpecified = true; } }

        [XmlElement( "num-mgwd-dropped" )]
            public decimal? NumMgwdDropped { get { return NumMgwdDroppedField; }
                set { NumMgwdDroppedField = value; NumMgwdDroppedSpecified = true; } }

        /// <summary>
        /// NumRateLimited is long?, so text such as 12 reads fine, while 12.5 fails the whole
        /// deserialization.
        /// </summary>
        [XmlElement( "num-rate-limited" )]
            public long? NumRateLimited { get { return NumRateLimitedField; }
                set { NumRateLimitedField = value; NumRateLimitedSpecified = true; } }

        [XmlElement( "num-router-dropped" )]
            public decimal? NumRouterDropped { get { return NumRouterDroppedField; }
                set { NumRouterDroppedField = value; NumRouterDroppedSpecified = true; } }

        [XmlElement( "num-suppressed-since-last" )]
            public long? NumSuppressedSinceLast { get { return NumSuppressedSinceLastField; }
                set { NumSuppressedSinceLastField = value; NumSuppressedSinceLastSpecified = true; } }

        [XmlElement( "num-timer-suppressed" )]
            public long? NumTimerSuppressed { get { return NumTimerSuppressedField; }
                set { NumTimerSuppressedField = value; NumTimerSuppressedSpecified = true; } }

        [XmlElement( "probability" )]
            public int? Probability { get { return ProbabilityField; }
                set { ProbabilityField = value; ProbabilitySpecified = true; } }

        [XmlElement( "severity" )]
            public string Severity
            { get { return SeverityField; } set { SeverityField = value; } }

        /// <summary>
        /// StatStartingTime is stored as an int exactly as sent; nothing here converts it to any
        /// other form.
        /// </summary>
        [XmlElement( "stat-starting-time" )]
            public int StatStartingTime
            { get { return StatStartingTimeField; } set { StatStartingTimeField = value; } }
    }
}
