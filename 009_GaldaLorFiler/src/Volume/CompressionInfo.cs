namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Compression information for all flexible volumes in all aggregates.
    /// </summary>
    [XmlRoot("compression-info")]
    public partial class CompressionInfo : NaSerializable {
        private string IsCompressionEnabledField;
        
        /// <summary>
        /// Compression on flexible volumes is enabled. For example:
        /// <ul>
        /// <li> "true" indicates that compression is enabled on the
        /// flexible volume
        /// <li> "false" indicates that compression is disabled on the
        /// flexible volume </ul>
        /// </summary>
        [XmlElement("is-compression-enabled", IsNullable=false)]
        public string IsCompressionEnabled {
            get {
                return this.IsCompressionEnabledField;
            }
            set {
                // Typed as string, so the reply's "true" or "false" is kept as text. Compare it as
                // a string rather than reading it as a bool.
                this.IsCompressionEnabledField = value;
            }
        }
    }
}
