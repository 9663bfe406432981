namespace GaldaLor.Filer.Vserver.Exports {
    using global::System.Xml.Serialization;
    
    
    [XmlRoot("export-policy-info")]
    public partial class ExportPolicyInfo : NaSerializable {
        private decimal? PolicyIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PolicyIdSpecified;
        private string PolicyNameField;
        private string VserverField;
        
        /// <summary>
        /// Gets or sets the "policy-id" element.<br/>
        /// <br/>
        /// policy-id: (integer) Export policy identifier
        /// </summary>
        [XmlElement("policy-id")]
        public decimal? PolicyId {
            // An integer identifier carried as decimal. Assigning sets PolicyIdSpecified, which
            // governs whether policy-id is written.
            get {
                return this.PolicyIdField;
            }
            set {
                this.PolicyIdField = value;
                this.PolicyIdSpecified = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the "policy-name" element.<br/>
        /// <br/>
        /// policy-name: (string) Name of the exports policy
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "vserver" element.<br/>
        /// <br/>
        /// vserver: (string) Vserver that contains this export policy
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            // The vserver that contains this export policy.
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
