namespace GaldaLor.Filer.Cluster.Ems {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This API modifies existing ems configuration.
    ///
    /// Note that only these attributes can be set in a config-modify call:
    /// - suppression
    /// - max-target-event-bytes
    /// - mail-from
    /// - mail-server
    /// - max-event-send-rate
    /// - burst-multiplier
    ///
    /// The other attributes are required to be set in the config file.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("ems-config-modify")]
    public partial class EmsConfigModify : GaldaLor.NaApi<EmsConfigModifyResult> {
        private global::System.Nullable<bool> ConsoleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConsoleSpecified;
        private string ConsoleLogLevelField;
        private string MailFromField;
        private string MailServerField;
        private global::System.Nullable<int> MaxLogShowSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxLogShowSizeSpecified;
        private global::System.Nullable<int> MaxTargetEventBytesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTargetEventBytesSpecified;
        private global::System.Nullable<int> MaxTargetLogSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTargetLogSizeSpecified;
        private global::System.Nullable<bool> SuppressionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SuppressionSpecified;
        private global::System.Nullable<int> TraceLogSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TraceLogSizeSpecified;
        /// <summary>
        /// Declares whether or not EMS messages should be written to the system console.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("console")]
        public System.Nullable<bool> Console {
            // Console is not among the six attributes the summary lists as settable by this call.
            // Leaving the property untouched keeps ConsoleSpecified false, which keeps the element
            // out of the request; any assignment, null included, sets it.
            get {
                return this.ConsoleField;
            }
            set {
                this.ConsoleField = value;
                ConsoleSpecified = true;
            }
        }
        
        /// <summary>
        /// Minimal alert&gt;emergency&gt;critical&gt;error&gt;warning&gt;info&gt;debug log level of messages that should be
        /// logged to the system console.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("console-log-level")]
        public string ConsoleLogLevel {
            // Levels run from alert down to debug in the order listed above. The string is sent as
            // written, and null omits the element.
            get {
                return this.ConsoleLogLevelField;
            }
            set {
                this.ConsoleLogLevelField = value;
            }
        }
        
        /// <summary>
        /// ems mail-from address specifies the sender email address.
        /// If this parameter is not specified in the ems config send, the
        /// default sender email address will be "nobody".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mail-from")]
        public string MailFrom {
            // One of the attributes this call can set. Null omits the element.
            get {
                return this.MailFromField;
            }
            set {
                this.MailFromField = value;
            }
        }
        
        /// <summary>
        /// Host specifies a host through which all in-bound and out-bound email
        /// messages must pass.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mail-server")]
        public string MailServer {
            get {
                return this.MailServerField;
            }
            set {
                this.MailServerField = value;
            }
        }
        
        /// <summary>
        /// Specifies the maximum number of events that will ever be included
        /// in a 'historical' list of events (defaults to unlimited).  If a node has requested
        /// up to 5000 events, only the most recent 5000 of those events will be sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-log-show-size")]
        public System.Nullable<int> MaxLogShowSize {
            // Not in the summary's list of attributes settable by this call. As an int, the value
            // is capped at 2147483647.
            get {
                return this.MaxLogShowSizeField;
            }
            set {
                this.MaxLogShowSizeField = value;
                MaxLogShowSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the maximum number of bytes sent in the "event" xml element (defaults to
        /// unlimited).
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-target-event-bytes")]
        public System.Nullable<int> MaxTargetEventBytes {
            get {
                return this.MaxTargetEventBytesField;
            }
            set {
                this.MaxTargetEventBytesField = value;
                // One of the attributes this call can set. As an int, the largest value that can
                // be sent is 2147483647 bytes, about 2 GiB. Leave the property unset to send no
                // value.
                MaxTargetEventBytesSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the maximum number of bytes allowed in the "log" element of an XML request
        /// (defaults to unlimited).
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-target-log-size")]
        public System.Nullable<int> MaxTargetLogSize {
            get {
                return this.MaxTargetLogSizeField;
            }
            set {
                this.MaxTargetLogSizeField = value;
                // Not in the summary's settable list. As with the other int limits, any assignment
                // sets MaxTargetLogSizeSpecified.
                MaxTargetLogSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Declares whether or not EMS should be suppressed
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("suppression")]
        public System.Nullable<bool> Suppression {
            get {
                return this.SuppressionField;
            }
            set {
                this.SuppressionField = value;
                // One of the attributes this call can set. Once assigned, true and false are both
                // sent explicitly, while an untouched property leaves the element out.
                SuppressionSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the number of bytes that the in-memory trace log in the config process can grow to (not
        /// configurable).
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("trace-log-size")]
        public System.Nullable<int> TraceLogSize {
            get {
                return this.TraceLogSizeField;
            }
            set {
                this.TraceLogSizeField = value;
                TraceLogSizeSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class EmsConfigModifyResult : ApiResult {
    }
}
