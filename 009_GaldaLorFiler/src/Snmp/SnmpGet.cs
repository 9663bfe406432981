namespace GaldaLor.Filer.Snmp {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets the value for the passed in object identifier.
    /// </summary>
    [XmlRoot("snmp-get")]
    public partial class SnmpGet : NaApi<SnmpGetResult> {
        private string ObjectIdField;
        
        /// <summary>
        /// The object identifier for which to get the value.
        /// </summary>
        [XmlElement("object-id", IsNullable=false)]
        public string ObjectId {
            get {
                return this.ObjectIdField;
            }
            set {
                // Object identifier in SNMP's dotted numeric form, passed as text. Null leaves the
                // element out.
                this.ObjectIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Gets the value for the passed in object identifier.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnmpGetResult : ApiResult {
        private bool? IsValueHexadecimalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValueHexadecimalSpecified;
        private string ValueField;
        
        /// <summary>
        /// True if the value field is a binary value.
        /// </summary>
        [XmlElement("is-value-hexadecimal")]
        public bool? IsValueHexadecimal {
            get {
                return this.IsValueHexadecimalField;
            }
            set {
                this.IsValueHexadecimalField = value;
                // When true, Value holds a binary value in hexadecimal text, two characters per
                // byte, so 4 bytes read as 8 characters.
                this.IsValueHexadecimalSpecified = true;
            }
        }
        
        /// <summary>
        /// The value of the object identifier.
        /// </summary>
        [XmlElement("value", IsNullable=false)]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                // Always text. Read it as hex when IsValueHexadecimal is true.
                this.ValueField = value;
            }
        }
    }
}
