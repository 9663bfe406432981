using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Removes an existing IPspace. Before this API can perform this function,
  /// all VLANs and broadcast domains associated with the IPspace must be
  /// removed.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetIpspacesDestroyResult" />
  ///
  ///<summary>
  [XmlRoot("net-ipspaces-destroy")]
  public partial class NetIpspacesDestroy: NaApi<NetIpspacesDestroyResult> {
    private string IpspaceField;
    /// <summary>
    ///  <p>
    /// Name of the IPspace to destroy.
    ///  </p>
    /// </summary>
    [XmlElement("ipspace")]
    public string Ipspace {
      get {
        // All VLANs and broadcast domains in this IPspace must be removed first, or the destroy
        // cannot go ahead.
        return IpspaceField;
      }
      set {
        IpspaceField = value;
      }
    }
  }
}
