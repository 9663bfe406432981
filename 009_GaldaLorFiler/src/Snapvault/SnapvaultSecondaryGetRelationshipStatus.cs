namespace GaldaLor.Filer.Snapvault {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets the status for the specified SnapVault secondary.
    /// </summary>
    [XmlRoot("snapvault-secondary-get-relationship-status")]
    public partial class SnapvaultSecondaryGetRelationshipStatus : NaApi<SnapvaultSecondaryGetRelationshipStatusResult> {
        private string SystemPathField;
        
        /// <summary>
        /// The path to a qtree. If empty, all qtrees on the system are
        /// returned.
        /// </summary>
        [XmlElement("system-path", IsNullable=false)]
        public string SystemPath {
            get {
                return this.SystemPathField;
            }
            set {
                // Per the element description, an empty path returns every qtree. Null instead
                // omits the system-path element.
                this.SystemPathField = value;
            }
        }
    }
    
    /// <summary>
    /// The output of snapvault-secondary-get-relationship-status.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapvaultSecondaryGetRelationshipStatusResult : ApiResult {
        private SnapvaultStatusInfo[] StatusField;
        
        /// <summary>
        /// Qtree status information.
        /// </summary>
        [XmlArray("status")]
        [XmlArrayItem("snapvault-status-info")]
        public SnapvaultStatusInfo[] Status {
            get {
                return this.StatusField;
            }
            set {
                // Null when the reply has no status element. Otherwise there is one entry per
                // qtree.
                this.StatusField = value;
            }
        }
    }
}
