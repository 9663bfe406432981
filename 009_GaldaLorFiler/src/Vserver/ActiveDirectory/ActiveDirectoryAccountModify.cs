/*
 * Carries the inputs of an active-directory-account-modify request, paired with
 * ActiveDirectoryAccountModifyResult. Domain, administrator user name and password are text, and
 * force-account-overwrite is an optional flag.
 */
namespace GaldaLor.Filer.Vserver.ActiveDirectory
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  /// <summary>
  /// Modifies configuration for an Active Directory account.
  ///</summary>
  [XmlRoot("active-directory-account-modify")]
  public partial class ActiveDirectoryAccountModify : GaldaLor.NaApi<ActiveDirectoryAccountModifyResult>
  {
    /// <summary>
    /// The password stays in this string field for the object's lifetime and is written as the
    /// admin-password element text whenever it is non-null.
    /// </summary>
    private string AdminPasswordField;
    private string AdminUsernameField;
    private string DomainField;
    private bool? ForceAccountOverwriteField;
    /// <summary>
    /// Set by the ForceAccountOverwrite setter. Left false, the overwrite element is not sent,
    /// which is not the same as sending false.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceAccountOverwriteSpecified;
    [XmlElement("admin-password")]
          public string AdminPassword
    {
      get { return this.AdminPasswordField; }
      set { this.AdminPasswordField = value; }
    }
    [XmlElement("admin-username")]
          public string AdminUsername
    {
      get { return this.AdminUsernameField; }
      set { this.AdminUsernameField = value; }
    }
    [XmlElement("domain")]
          public string Domain
    {
      get { return this.DomainField; }
      set { this.DomainField = value; }
    }
    [XmlElement("force-account-overwrite")]
          public bool? ForceAccountOverwrite
    {
      get { return this.ForceAccountOverwriteField; }
      set { this.ForceAccountOverwriteField = value; this.ForceAccountOverwriteSpecified = true; }
    }

  }
}
