namespace GaldaLor.Filer.Vserver.Ldap
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Modify a Vserver's LDAP client configuration information. Applies
    /// only to administrative Vservers.</para>
    /// </summary>
    [XmlRoot("results")]
    public class LdapClientModifyResult : ApiResult
    {
    }
}
