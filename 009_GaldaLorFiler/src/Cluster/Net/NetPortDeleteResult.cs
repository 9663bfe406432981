using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Output of the "net-port-delete" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetPortDelete" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public class NetPortDeleteResult: ApiResult {
  }
}
