using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vfiler {
  [XmlRoot("vfiler-migrate-complete")]
  public partial class VfilerMigrateComplete : NaApi<VfilerMigrateCompleteResult> {
    private Nullable<bool> MigrateTransparentField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MigrateTransparentSpecified;
    private AuthenticationInfo RemoteAuthenticationInfoField;
    private VfilerLocation RemoteVfilerLocationField;
    private Nullable<bool> UseSecureCommandChannelField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSecureCommandChannelSpecified;
    /// <summary>
    /// Specifies whether the volumes should be migrated along with
    /// the vfiler to the disaster site. This element is supported
    /// in Data ONTAP 8.0 7-Mode and later.
    /// </summary>
    [XmlElement("migrate-transparent")]
    public Nullable<bool> MigrateTransparent {
      // Unassigned flags are never sent, which leaves the choice to the server.
      get {
        return this.MigrateTransparentField;
      }
      set {
        this.MigrateTransparentField = value;
        this.MigrateTransparentSpecified = true;
      }
    }
    /// <summary>
    /// Specifies the administrative user login and password of the
    /// remote storage system on which the source vfiler resides.
    /// If this parameter is not specified, the administrative credentials
    /// of the vfiler0 on the remote storage system will be used to
    /// authenticate the requests.
    /// </summary>
    [XmlElement("remote-authentication-info")]
    public AuthenticationInfo RemoteAuthenticationInfo {
      // When null, the request falls back to the administrative credentials of vfiler0 on the
      // remote system. Set this whenever those credentials should not be used.
      get {
        return this.RemoteAuthenticationInfoField;
      }
      set {
        this.RemoteAuthenticationInfoField = value;
      }
    }
    /// <summary>
    /// Specifies the location of the remote storage system where the
    /// source vfiler resides.
    /// You can specify this parameter as IP address or as system name.
    /// </summary>
    [XmlElement("remote-vfiler-location")]
    public VfilerLocation RemoteVfilerLocation {
      // The location may be given as an IP address or as a system name.
      get {
        return this.RemoteVfilerLocationField;
      }
      set {
        this.RemoteVfilerLocationField = value;
      }
    }
    /// <summary>
    /// Specifies whether to use secure command channel or not.
    /// </summary>
    [XmlElement("use-secure-command-channel")]
    public Nullable<bool> UseSecureCommandChannel {
      get {
        // Assigning this, even as false, sends the element. Leaving it unassigned sends no choice
        // at all.
        return this.UseSecureCommandChannelField;
      }
      set {
        this.UseSecureCommandChannelField = value;
        this.UseSecureCommandChannelSpecified = true;
      }
    }
  }
  /// <summary>
  /// This type has no fields of its own, so anything the response returns comes through ApiResult.
  /// </summary>
  [XmlRoot("results")]
  public class VfilerMigrateCompleteResult : ApiResult {
  }
}
