namespace GaldaLor.Filer.Vserver.Ldap {
    /// <summary>
    /// Results from call to function LdapClientSchemaModify
    /// Possible errors: 
    ///  15661079: Specified LDAP client schema does not exist
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class LdapClientSchemaModifyResult : GaldaLor.ApiResult {
        /// <summary>
        /// No payload. Error 15661079 reports an unknown schema name.
        /// </summary>
        public LdapClientSchemaModifyResult() {
        }
    }
}
