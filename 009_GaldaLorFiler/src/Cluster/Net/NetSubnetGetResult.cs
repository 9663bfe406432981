using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Output of the "net-subnet-get" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetSubnetGet" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public partial class NetSubnetGetResult: ApiResult {
    private NetSubnetInfo AttributesField;
    /// <summary>
    ///  <p>
    /// Returns information about the subnet.
    ///  </p>
    /// </summary>
    [XmlElement("attributes")]
    public NetSubnetInfo Attributes {
      // Null when the reply holds no attributes element, so check it before reading subnet fields.
      get {
        return AttributesField;
      }
      set {
        AttributesField = value;
      }
    }
  }
}
