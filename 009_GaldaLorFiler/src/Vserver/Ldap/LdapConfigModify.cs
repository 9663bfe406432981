/*
 * Request for ldap-config-modify, typed to LdapConfigModifyResult, carrying a client-config string
 * and an optional client-enabled flag.
 */
namespace GaldaLor.Filer.Vserver.Ldap {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("ldap-config-modify")]
    public partial class LdapConfigModify : NaApi<LdapConfigModifyResult> {
        /// <summary>
        /// Raised by the ClientEnabled setter; while it is false, client-enabled is omitted, so a
        /// request can carry ClientConfig alone without sending the flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClientEnabledSpecified;
        
        private string clientConfigField;
        
        private bool? clientEnabledField;
        
        public LdapConfigModify() {
        }
        
        [XmlElement("client-config")]
        public string ClientConfig {
            get {
                return this.clientConfigField;
            }
            set {
                this.clientConfigField = value;
            }
        }
        
        [XmlElement("client-enabled")]
        public bool? ClientEnabled {
            get {
                return this.clientEnabledField;
            }
            set {
                this.clientEnabledField = value;
                this.ClientEnabledSpecified = true;
            }
        }
    }
}
