namespace GaldaLor.Filer.Snapvault {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Snapcreate retention options.
    /// </summary>
    [XmlRoot("snapvault-snapcreate-options")]
    public partial class SnapvaultSnapcreateOptions : NaSerializable {
        private int? TriesCountField;
        
        /// <summary>
        /// Number of times to retry snapshot creation. If zero, creation is
        /// not retried.
        /// </summary>
        [XmlElement("tries-count")]
        public int? TriesCount {
            get {
                return this.TriesCountField;
            }
            set {
                // Counts retries, not attempts. 0 means one attempt with no retry.
                this.TriesCountField = value;
            }
        }
    }
}
