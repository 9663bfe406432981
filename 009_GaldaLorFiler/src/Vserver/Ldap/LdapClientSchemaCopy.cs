/*
 * Request that copies the LDAP client schema named by Schema under NewSchemaName. Its reply type
 * declares no fields beyond ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Ldap
{
    [XmlRoot("ldap-client-schema-copy")]
    public class LdapClientSchemaCopy : NaApi<LdapClientSchemaCopyResult>
    {
        [XmlElement("new-schema-name")]
        public string NewSchemaName { get; set; }
        
        [XmlElement("schema")]
        public string Schema { get; set; }
        
    }

    [XmlRoot("results")]
    public class LdapClientSchemaCopyResult : ApiResult {}
}
