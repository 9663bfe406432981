/*
 * Carries event-management configuration as XML: three strings plus optional flags and sizes. Each
 * nullable member pairs with an XmlIgnore Specified flag that its setter raises, and the
 * serializer writes the member only while that flag is true. A freshly built object therefore
 * emits only the strings that have been given values.
 */
namespace GaldaLor.Filer.Cluster.Ems
{

    using global::System.Xml.Serialization;

    [XmlRoot( "ems-config-info" )]
    public partial class EmsConfigInfo : GaldaLor.NaSerializable
    {
        private bool? ConsoleField;
        /// <summary>
        /// Assigning null still raises the flag; only writing false to the flag itself clears it
        /// and drops the element again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConsoleSpecified;
        /// <summary>
        /// ConsoleLogLevel, MailFrom and MailServer are plain strings with no flag, written
        /// whenever they are non-null.
        /// </summary>
        private string ConsoleLogLevelField;
        private string MailFromField;
        private string MailServerField;
        private int? MaxLogShowSizeField;
        /// <summary>
        /// The four int? sizes share this pattern and are read as whole numbers, so fractional text
        /// in the XML fails to parse.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxLogShowSizeSpecified;
        private int? MaxTargetEventBytesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTargetEventBytesSpecified;
        private int? MaxTargetLogSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTargetLogSizeSpecified;
        private bool? SuppressionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SuppressionSpecified;
        private int? TraceLogSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TraceLogSizeSpecified;
        [XmlElement( "console" )]
            public bool? Console { get { return ConsoleField; }
                set { ConsoleField = value; ConsoleSpecified = true; } }

        [XmlElement( "console-log-level" )]
            public string ConsoleLogLevel
            { get { return ConsoleLogLevelField; } set { ConsoleLogLevelField = value; } }

        [XmlElement( "mail-from" )]
            public string MailFrom
            { get { return MailFromField; } set { MailFromField = value; } }

        [XmlElement( "mail-server" )]
            public string MailServer
            { get { return MailServerField; } set { MailServerField = value; } }

        [XmlElement( "max-log-show-size" )]
            public int? MaxLogShowSize { get { return MaxLogShowSizeField; }
                set { MaxLogShowSizeField = value; MaxLogShowSizeSpecified = true; } }

        [XmlElement( "max-target-event-bytes" )]
            public int? MaxTargetEventBytes { get { return MaxTargetEventBytesField; }
                set { MaxTargetEventBytesField = value; MaxTargetEventBytesSpecified = true; } }

        [XmlElement( "max-target-log-size" )]
            public int? MaxTargetLogSize { get { return MaxTargetLogSizeField; }
                set { MaxTargetLogSizeField = value; MaxTargetLogSizeSpecified = true; } }

        [XmlElement( "suppression" )]
            public bool? Suppression { get { return SuppressionField; }
                set { SuppressionField = value; SuppressionSpecified = true; } }

        [XmlElement( "trace-log-size" )]
            public int? TraceLogSize { get { return TraceLogSizeField; }
                set { TraceLogSizeField = value; TraceLogSizeSpecified = true; } }
    }
}
