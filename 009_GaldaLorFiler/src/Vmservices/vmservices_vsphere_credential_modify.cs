using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vmservices {
  /// <summary>
  /// Update a credential for VMware vCenter Web Services.
  /// </summary>
  [XmlRoot("vmservices-vsphere-credential-modify")]
  public partial class VmservicesVsphereCredentialModify : NaApi<VmservicesVsphereCredentialModifyResult> {
    private string PasswordField;
    private string ServerField;
    private string UsernameField;
    /// <summary>
    /// The user's password.
    /// </summary>
    [XmlElement("password")]
    public string Password {
      // Sent as an element of the request body, the same way as every other string field.
      get {
        return this.PasswordField;
      }
      set {
        this.PasswordField = value;
      }
    }
    /// <summary>
    /// The server identifier.  This should be the
    /// IP address or the fully-qualified domain name.
    /// </summary>
    [XmlElement("server")]
    public string Server {
      // Expected to be an IP address or a fully-qualified domain name. The value is not checked
      // here.
      get {
        return this.ServerField;
      }
      set {
        this.ServerField = value;
      }
    }
    /// <summary>
    /// The user's login name.
    /// </summary>
    [XmlElement("username")]
    public string Username {
      get {
        return this.UsernameField;
      }
      set {
        this.UsernameField = value;
      }
    }
  }
  /// <summary>
  /// Update a credential for VMware vCenter Web Services.
  /// </summary>
  [XmlRoot("results")]
  public class VmservicesVsphereCredentialModifyResult : ApiResult {
  }
}
