/*
 * Maps a <security-trace-filter-attributes> element. It has text fields for client address, path,
 * user names, vserver and an enabled value, plus a numeric index, a numeric time-enabled value and
 * a boolean trace-allow. Each of the three value-type members has a Specified flag that its setter
 * raises, and those flags decide whether the elements are written.
 */
namespace GaldaLor.Filer.Cluster.Sectrace {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("security-trace-filter-attributes")]
    public partial class SecurityTraceFilterAttributes : GaldaLor.NaSerializable {
        /// <summary>
        /// Held as text, so no address format is checked here.
        /// </summary>
        private string ClientIpField;
        /// <summary>
        /// Kept as a string while TraceAllow is a nullable bool. This value is passed through as
        /// whatever text the XML holds and is not parsed.
        /// </summary>
        private string EnabledField;
        private global::System.Nullable<long> IndexField;
        /// <summary>
        /// Starts false. Index = 5 sets the field to 5 and this flag to true, which makes
        /// XmlSerializer write &lt;index&gt;5&lt;/index&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IndexSpecified;
        private string PathField;
        private global::System.Nullable<long> TimeEnabledField;
        /// <summary>
        /// Raised by the TimeEnabled setter. XmlSerializer reads it to decide whether
        /// &lt;time-enabled&gt; appears, and sets it when the element is present on input.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeEnabledSpecified;
        private global::System.Nullable<bool> TraceAllowField;
        /// <summary>
        /// Raised by the TraceAllow setter, including when null is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TraceAllowSpecified;
        /// <summary>
        /// Null strings such as this one are not written.
        /// </summary>
        private string UnixNameField;
        private string VserverField;
        private string WindowsNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("client-ip")]
        public string ClientIp {
            get {
                return this.ClientIpField;
            }
            set {
                this.ClientIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("enabled")]
        public string Enabled {
            get {
                return this.EnabledField;
            }
            set {
                this.EnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("index")]
        public System.Nullable<long> Index {
            get {
                return this.IndexField;
            }
            set {
                this.IndexField = value;
                this.IndexSpecified = true;
            }
        }
        
        /// <summary>
        /// A null value leaves &lt;path&gt; out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("time-enabled")]
        public System.Nullable<long> TimeEnabled {
            get {
                return this.TimeEnabledField;
            }
            set {
                this.TimeEnabledField = value;
                this.TimeEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("trace-allow")]
        public System.Nullable<bool> TraceAllow {
            get {
                return this.TraceAllowField;
            }
            set {
                this.TraceAllowField = value;
                this.TraceAllowSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("unix-name")]
        public string UnixName {
            get {
                return this.UnixNameField;
            }
            set {
                this.UnixNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("windows-name")]
        public string WindowsName {
            get {
                return this.WindowsNameField;
            }
            set {
                this.WindowsNameField = value;
            }
        }
    }
}
