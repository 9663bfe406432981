using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Output of the "net-subnet-destroy" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetSubnetDestroy" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public class NetSubnetDestroyResult: ApiResult {
  }
}
