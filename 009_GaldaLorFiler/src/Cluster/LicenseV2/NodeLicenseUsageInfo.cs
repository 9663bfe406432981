namespace GaldaLor.Filer.Cluster.LicenseV2 {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Brief summary of usage data.
    /// </summary>
    [XmlRoot("node-license-usage-info")]
    public class NodeLicenseUsageInfo : NaSerializable {
        
        /// <summary>
        /// InUse and IsLicensed are plain bool with no specified flag. An absent element reads as
        /// false, so "not reported" and "false" look the same.
        /// </summary>
        private bool InUseField;
        
        private bool IsLicensedField;
        
        /// <summary>
        /// There is one entry per node. NodeName and SerialNumber identify which node.
        /// </summary>
        private string NodeNameField;
        
        private string SerialNumberField;
        
        /// <summary>
        /// Boolean flag which indicates if this license is in use by this node.
        /// </summary>
        [XmlElement("in-use")]
        public bool InUse {
            get {
                return this.InUseField;
            }
            set {
                this.InUseField = value;
            }
        }
        
        /// <summary>
        /// Boolean flag which indicates if this license is applicable to use by this node.
        /// </summary>
        [XmlElement("is-licensed")]
        public bool IsLicensed {
            get {
                return this.IsLicensedField;
            }
            set {
                this.IsLicensedField = value;
            }
        }
        
        /// <summary>
        /// Node where this license is installed.
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        
        /// <summary>
        /// Serial number of the node.
        /// </summary>
        [XmlElement("serial-number")]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
    }
}
