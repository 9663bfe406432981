using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Gets information about a specified VLAN.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetVlanGetResult" />
  ///
  ///<summary>
  [XmlRoot("net-vlan-get")]
  public partial class NetVlanGet: NaApi<NetVlanGetResult> {
    private VlanInfo DesiredAttributesField;
    private string InterfaceNameField;
    private string NodeField;
    /// <summary>
    ///  <p>
    /// Describes particular VLAN.
    ///  </p>
    /// 
    ///  <p>
    /// This structure is identical to the structure that is returned from
    /// the vlan-info element in the "net-vlan-get-iter" API.
    ///  </p>
    /// </summary>
    [XmlElement("desired-attributes")]
    public VlanInfo DesiredAttributes {
      // This structure mirrors vlan-info from net-vlan-get-iter. The fields set here choose which
      // parts of the VLAN the reply fills in.
      get {
        return DesiredAttributesField;
      }
      set {
        DesiredAttributesField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// VLAN device in the format interface-name-vlan-id.
    /// </p>
    /// 
    ///  <p>
    /// Set this field to obtain information about a VLAN device that is connected to an
    /// Ethernet interface.
    ///  </p>
    /// </summary>
    [XmlElement("interface-name")]
    public string InterfaceName {
      // The expected format is the port name, a hyphen, then the VLAN ID. For example, port e0a
      // with VLAN 100 gives "e0a-100".
      get {
        return InterfaceNameField;
      }
      set {
        InterfaceNameField = value;
      }
    }
    /// <summary>
    ///  <p>
    ///node name
    /// </p> 
    /// <summary>
    [XmlElement("node")]
    public string Node {
      // XmlSerializer leaves null strings out of the request, so the node element is sent only
      // when it is set.
      get {
        return NodeField;
      }
      set {
        NodeField = value;
      }
    }
  }
}
