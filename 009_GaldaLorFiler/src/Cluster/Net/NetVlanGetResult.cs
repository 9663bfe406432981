using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Output of the "net-vlan-get" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetVlanGet" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public partial class NetVlanGetResult: ApiResult {
    private VlanInfo AttributesField;
    /// <summary>
    ///  <p>
    /// Returns information about the VLAN.
    ///  </p>
    /// 
    ///  <p>
    /// This structure is identical to the structure that is returned from the
    /// vlan-info element in the "net-vlan-get-iter" API.
    ///  </p>
    /// </summary>
    [XmlElement("attributes")]
    public VlanInfo Attributes {
      // Uses the same vlan-info shape as the get-iter records. It is null if the reply carried no
      // attributes element.
      get {
        return AttributesField;
      }
      set {
        AttributesField = value;
      }
    }
  }
}
