/*
 * Request for fpolicy-disable-policy, typed to FpolicyDisablePolicyResult and carrying one
 * policy-name string.
 */
namespace GaldaLor.Filer.Vserver.Fpolicy {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("fpolicy-disable-policy")]
    public class FpolicyDisablePolicy : NaApi<FpolicyDisablePolicyResult> {
        
        private string policyNameField;
        
        public FpolicyDisablePolicy() {
        }
        
        /// <summary>
        /// A null name is omitted from the XML, and no check happens here.
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName {
            get {
                return this.policyNameField;
            }
            set {
                this.policyNameField = value;
            }
        }
    }
}
