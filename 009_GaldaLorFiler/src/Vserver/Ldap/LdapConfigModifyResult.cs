/*
 * Empty results shape for ldap-config-modify, with no members beyond ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Ldap {
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class LdapConfigModifyResult : ApiResult {
        
        public LdapConfigModifyResult() {
        }
    }
}
