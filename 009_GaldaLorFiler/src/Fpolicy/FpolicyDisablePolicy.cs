using System.Xml.Serialization;


namespace GaldaLor.Filer.Fpolicy {
    /// <summary>
    /// Disables the specified FPolicy policy on the Vserver.
    /// </summary>
    [XmlRoot("fpolicy-disable-policy")]
    public partial class FpolicyDisablePolicy : NaApi<FpolicyDisablePolicyResult> {
        
        
        /// <summary>
        /// Name of the FPolicy policy to disable. Null omits &lt;policy-name&gt;.
        /// </summary>
        private string PolicyNameField;
        
        /// <summary>
        /// This element specifies the name of the policy to be disabled.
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
    }
}
