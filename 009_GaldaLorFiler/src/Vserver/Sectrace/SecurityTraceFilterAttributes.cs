/*
 * Maps a security-trace-filter-attributes element: a filter index, vserver, path, client address,
 * Unix and Windows names, and its state. Index, TimeEnabled and TraceAllow are nullable value
 * types, and their matching Specified flags tell XmlSerializer whether to write them. The six
 * string properties are written only when they are not null.
 */
namespace GaldaLor.Filer.Vserver.Sectrace {
    using global::System.Xml.Serialization;
    
    [global::System.Xml.Serialization.XmlRootAttribute("security-trace-filter-attributes")]
    public partial class SecurityTraceFilterAttributes : NaSerializable {
        /// <summary>
        /// XmlSerializer matches this flag to Index by name. The Index setter raises it, and
        /// nothing in this class sets it back to false, so once it is set the element stays in the
        /// output.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IndexSpecified;
        /// <summary>
        /// Raised by the TimeEnabled setter or by XmlSerializer when it reads time-enabled.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeEnabledSpecified;
        /// <summary>
        /// Paired with TraceAllow, so a false value can still be written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TraceAllowSpecified;
        
        private string clientIpField;
        
        private string enabledField;
        
        private long? indexField;
        
        private string pathField;
        
        private long? timeEnabledField;
        
        private bool? traceAllowField;
        
        private string unixNameField;
        
        private string vserverField;
        
        private string windowsNameField;
        
        /// <summary>
        /// Held as text; the address is neither parsed nor validated here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("client-ip")]
        public string ClientIp {
            get {
                return this.clientIpField;
            }
            set {
                this.clientIpField = value;
            }
        }
        
        /// <summary>
        /// Enabled is a string rather than a bool, so whatever text is assigned is written verbatim
        /// and no Specified flag applies.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("enabled")]
        public string Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        /// <summary>
        /// Setting Index = 3 stores 3 and raises IndexSpecified, producing
        /// &lt;index&gt;3&lt;/index&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("index")]
        public long? Index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
                IndexSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <summary>
        /// A long? gated by its own flag; no unit or range is checked here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("time-enabled")]
        public long? TimeEnabled {
            get {
                return this.timeEnabledField;
            }
            set {
                this.timeEnabledField = value;
                TimeEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Assigning false still raises TraceAllowSpecified, so
        /// &lt;trace-allow&gt;false&lt;/trace-allow&gt; is written rather than left out.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("trace-allow")]
        public bool? TraceAllow {
            get {
                return this.traceAllowField;
            }
            set {
                this.traceAllowField = value;
                TraceAllowSpecified = true;
            }
        }
        
        /// <summary>
        /// UnixName and WindowsName are independent strings with no check between them.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("unix-name")]
        public string UnixName {
            get {
                return this.unixNameField;
            }
            set {
                this.unixNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.vserverField;
            }
            set {
                this.vserverField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("windows-name")]
        public string WindowsName {
            get {
                return this.windowsNameField;
            }
            set {
                this.windowsNameField = value;
            }
        }
    }
}
