namespace GaldaLor.Filer.Cluster.Lun {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <p class="Indent-0">
    /// Description of an enum value.
    /// </p>
    /// </summary>
    [XmlRoot("system-api-enum-value-info")]
    public class SystemApiEnumValueInfo : NaSerializable {
        
        /// <summary>
        /// Description is display text only, so match on Value instead.
        /// </summary>
        private string DescriptionField;
        
        /// <summary>
        /// Kept as a string because an enum value may be text or a number. Compare as text: "0" and
        /// "00" differ. Convert only when the enum is known to be numeric.
        /// </summary>
        private string ValueField;
        
        /// <summary>
        /// <p class="Indent-0">
        /// Brief description of the value.
        /// </p>
        /// <p>
        /// <code>description</code> is a human-readable text string that describes the element.
        /// </p>
        /// </summary>
        [XmlElement("description")]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// The actual value.
        /// </p>
        /// <p>
        /// <code>value</code> is a valid value of a given enum typedef. This can be
        /// a character string or an integer.
        /// </p>
        /// </summary>
        [XmlElement("value")]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}
