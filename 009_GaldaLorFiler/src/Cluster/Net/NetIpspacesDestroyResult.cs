using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Output of the "net-ipspaces-destroy" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetIpspacesDestroy" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public class NetIpspacesDestroyResult: ApiResult {
  }
}
