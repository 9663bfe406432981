namespace GaldaLor.Filer.Vserver.NameMapping {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    
    /// <summary>
    /// Information about a particular name mapping entry
    /// </summary>
    [XmlRoot("name-mapping-info")]
    public partial class NameMappingInfo : NaSerializable {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PositionSpecified;
        /// <summary>
        /// Direction, Pattern and Replacement are plain strings. A null one drops its element, and
        /// the class does not check the listed direction values.
        /// </summary>
        private string DirectionField;
        
        private string PatternField;
        
        private System.Nullable<int> PositionField;
        
        private string ReplacementField;
        
        private string VserverField;
        
        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public NameMappingInfo() {
        }
        
        /// <summary>
        /// The direction of the name mapping entry. Possible values:
        /// 
        /// <ul>
        /// <li> "win-unix"  - Applied to Windows (CIFS) to UNIX (NFS) authentication.</li>
        /// <li> "unix-win"  - Applied to UNIX (NFS) to Windows (CIFS) authentication.</li>
        /// <li> "krb-unix"  - Applied to Kerberos (NFS) to UNIX (NFS) authentication.</li>
        /// </ul>
        /// </summary>
        [XmlElement("direction")]
        public string Direction {
            get {
                return this.DirectionField;
            }
            set {
                this.DirectionField = value;
            }
        }
        
        /// <summary>
        /// A POSIX extended regular expression. This regular expression is matched
        /// against the user name or the name whose record we are trying to form.
        ///
        /// Support is limited for IP address patterns in
        /// the name mapping pattern-replacement pair.
        /// Clustered Data ONTAP only supports the corresponding IP address pattern.
        /// IP address masks and IPv6 formatted IP address patterns are not supported.
        /// </summary>
        [XmlElement("pattern")]
        public string Pattern {
            get {
                return this.PatternField;
            }
            set {
                this.PatternField = value;
            }
        }
        
        /// <summary>
        /// A number indicating where in the sequence of mappings this mapping
        /// must be inserted.
        /// </summary>
        [XmlElement("position")]
        public System.Nullable<int> Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
                // Any assignment sets PositionSpecified, including null, and XmlSerializer reads
                // that flag before it writes position. Nothing here clears it.
                this.PositionSpecified = true;
            }
        }
        
        /// <summary>
        /// A regular expression whose form depends on the value of the
        /// pattern. This parameter is similar to the Replacement string in
        /// a UNIX sed substitution.
        ///
        /// Support is limited for IP address patterns in the
        /// name mapping pattern-replacement pair.
        /// Clustered Data ONTAP only supports the corresponding IP address
        /// pattern. IP address masks and IPv6 formatted IP address patterns
        /// are not supported.
        /// </summary>
        [XmlElement("replacement")]
        public string Replacement {
            get {
                return this.ReplacementField;
            }
            set {
                this.ReplacementField = value;
            }
        }
        
        /// <summary>
        /// Name of the Vserver that owns the name mapping being created.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
