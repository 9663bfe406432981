/*
 * Reports web service settings as the system-services-web-info XML element: two ports, a status
 * string and several on/off switches for external access and protocol options. Each value-typed
 * property is nullable, with a Specified flag that its setter raises. As a result, only values
 * actually assigned, or read from XML, are written back out.
 */
namespace GaldaLor.Filer.Cluster.System {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Web service information
    /// </summary>
    [XmlRoot("system-services-web-info")]
    public partial class SystemServicesWebInfo : NaSerializable {
        /// <summary>
        /// The nullable bools give three states. When a flag such as ExternalSpecified is false,
        /// the element is omitted, which is distinct from sending false.
        /// </summary>
        private bool? ExternalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExternalSpecified;
        /// <summary>
        /// Ports are int? with no check against the 0 to 65535 port range. A number outside the int
        /// range in the XML makes deserialization fail rather than being stored.
        /// </summary>
        private int? HttpPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HttpPortSpecified;
        private int? HttpsPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HttpsPortSpecified;
        private bool? SslFipsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SslFipsEnabledSpecified;
        private bool? Sslv3EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Sslv3EnabledSpecified;
        /// <summary>
        /// Status is free text with no Specified flag, and it is omitted only when null.
        /// </summary>
        private string StatusField;
        private bool? Tlsv1EnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Tlsv1EnabledSpecified;
        /// <summary>
        /// External connections allowed?
        /// </summary>
        [XmlElement("external")]
        public bool? External {
            get {
                return this.ExternalField;
            }
            set {
                this.ExternalField = value;
                this.ExternalSpecified = true;
            }
        }
        
        /// <summary>
        /// HTTP port
        /// </summary>
        [XmlElement("http-port")]
        public int? HttpPort {
            get {
                return this.HttpPortField;
            }
            // Assigning null here still sets HttpPortSpecified to true, because the setter raises
            // the flag on any assignment. Reset the flag directly to stop the element being sent.
            set {
                this.HttpPortField = value;
                this.HttpPortSpecified = true;
            }
        }
        
        /// <summary>
        /// HTTPS port
        /// </summary>
        [XmlElement("https-port")]
        public int? HttpsPort {
            get {
                return this.HttpsPortField;
            }
            set {
                this.HttpsPortField = value;
                this.HttpsPortSpecified = true;
            }
        }
        
        /// <summary>
        /// Is ssl-fips enabled?
        /// </summary>
        [XmlElement("ssl-fips-enabled")]
        public bool? SslFipsEnabled {
            get {
                return this.SslFipsEnabledField;
            }
            set {
                this.SslFipsEnabledField = value;
                this.SslFipsEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Is SSLv3 enabled?
        /// </summary>
        [XmlElement("sslv3-enabled")]
        public bool? Sslv3Enabled {
            get {
                return this.Sslv3EnabledField;
            }
            set {
                this.Sslv3EnabledField = value;
                this.Sslv3EnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Status
        /// </summary>
        [XmlElement("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        /// Is TLSv1 enabled?
        /// </summary>
        [XmlElement("tlsv1-enabled")]
        public bool? Tlsv1Enabled {
            get {
                return this.Tlsv1EnabledField;
            }
            set {
                this.Tlsv1EnabledField = value;
                // These protocol switches follow the same rule: the last assignment wins, and the
                // flag stays raised until it is cleared by hand.
                this.Tlsv1EnabledSpecified = true;
            }
        }
    }
}
