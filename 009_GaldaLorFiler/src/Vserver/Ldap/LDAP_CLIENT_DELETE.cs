namespace GaldaLor.Filer.Vserver.Ldap
{
  using global::System.Xml.Serialization;

  [XmlRoot("ldap-client-delete")]
  public partial class LdapClientDelete : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Ldap.LdapClientDeleteResult>
  {
    private string LdapClientConfigField;
    /// <summary>
    /// <attribute, ldap client config, 0 - Yes>
    ///
    /// Name of the LDAP client configuration
    ///
    /// </summary>
    [XmlElement("ldap-client-config")]
    public string LdapClientConfig
    {
      get
      {
        return this.LdapClientConfigField;
      }
      set
      {
        // This names the LDAP client configuration to delete. It is required.
        this.LdapClientConfigField = value;
      }

    }

  } // LdapClientDelete

  /// <summary>
  /// This adds no members beyond GaldaLor.ApiResult. It is not partial.
  /// </summary>
  [XmlRoot("results")]
  public class LdapClientDeleteResult : GaldaLor.ApiResult
  {
  } // LdapClientDeleteResult
}
