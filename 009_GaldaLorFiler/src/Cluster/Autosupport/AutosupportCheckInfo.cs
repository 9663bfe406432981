namespace GaldaLor.Filer.Cluster.Autosupport {
    using global::System.Xml.Serialization;

    /// <summary>
    /// All-inclusive autosupport check status info
    /// </summary>

    [XmlRoot("autosupport-check-info")]
    public partial class AutosupportCheckInfo : global::GaldaLor.NaSerializable
    {
        private string CheckCategoryField;
        private string CheckTypeField;
        private string CorrectiveActionField;
        private string ErrorDetailField;
        private string NodeNameField;
        private string StatusField;

        /// <summary>
        /// Autosupport connectivity check category.
        /// </summary>
        
        [XmlElement("check-category")]
        public string CheckCategory {
            get { return CheckCategoryField; }
            set { CheckCategoryField = value; }
        }
        
        /// <summary>
        /// Autosupport connectivity check type.
        /// </summary>
        
        [XmlElement("check-type")]
        public string CheckType {
            get { return CheckTypeField; }
            set { CheckTypeField = value; }
        }
        
        /// <summary>
        /// Corrective action to take if the connectivity check fails.
        /// </summary>
        
        [XmlElement("corrective-action")]
        public string CorrectiveAction {
            get { return CorrectiveActionField; }
            // Meaningful when Status is "error". It gives the remedy, while ErrorDetail says what
            // went wrong.
            set { CorrectiveActionField = value; }
        }
        
        /// <summary>
        /// Detailed errors encountered while performing this check.
        /// </summary>
        
        [XmlElement("error-detail")]
        public string ErrorDetail {
            get { return ErrorDetailField; }
            set { ErrorDetailField = value; }
        }
        
        /// <summary>
        /// Node name where this check was performed.
        /// </summary>
        
        [XmlElement("node-name")]
        public string NodeName {
            get { return NodeNameField; }
            // Identifies the node that ran the check, so results from several nodes can be told
            // apart.
            set { NodeNameField = value; }
        }
        
        /// <summary>
        /// Status of this check - "ok" or "error".
        /// </summary>
        
        [XmlElement("status")]
        public string Status {
            get { return StatusField; }
            // Only "ok" and "error" are documented. Compare as text, and treat any other value as
            // unknown rather than as success.
            set { StatusField = value; }
        }
    }
}
