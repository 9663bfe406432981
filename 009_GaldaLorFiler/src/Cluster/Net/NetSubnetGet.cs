using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Gets information about a specified subnet.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetSubnetGetResult" />
  ///
  ///<summary>
  [XmlRoot("net-subnet-get")]
  public partial class NetSubnetGet: NaApi<NetSubnetGetResult> {
    private NetSubnetInfo DesiredAttributesField;
    private string IpspaceField;
    private string SubnetNameField;
    /// <summary>
    ///  <p>
    /// Describes subnet.
    ///  </p>
    /// </summary>
    [XmlElement("desired-attributes")]
    public NetSubnetInfo DesiredAttributes {
      // Lists which net-subnet-info fields come back. The subnet itself is chosen by ipspace and
      // subnet-name.
      get {
        return DesiredAttributesField;
      }
      set {
        DesiredAttributesField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// IPspace of interest. IPspace names can be obtained by invoking the
    /// "net-ipspaces-get-iter" API.
    /// </p>
    /// </summary>
    [XmlElement("ipspace")]
    public string Ipspace {
      // The subnet name is given within this IPspace. Valid IPspace names come from
      // net-ipspaces-get-iter.
      get {
        return IpspaceField;
      }
      set {
        IpspaceField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Subnet name whose information is to be returned.
    /// </p>
    /// </summary>
    [XmlElement("subnet-name")]
    public string SubnetName {
      get {
        return SubnetNameField;
      }
      set {
        SubnetNameField = value;
      }
    }
  }
}
