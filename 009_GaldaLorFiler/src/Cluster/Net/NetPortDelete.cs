using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Deletes a port.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetPortDeleteResult" />
  ///
  ///<summary>
  [XmlRoot("net-port-delete")]
  public partial class NetPortDelete: NaApi<NetPortDeleteResult> {
    private string NodeField;
    private string PortField;
    /// <summary>
    ///  <p>
    /// The node location of 'port' to delete.
    ///  </p>
    /// </summary>
    [XmlElement("node")]
    public string Node {
      get {
        // The port is named within a node, so node and port together identify the port to delete.
        return NodeField;
      }
      set {
        NodeField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The name of the port to delete.
    ///  </p>
    /// </summary>
    [XmlElement("port")]
    public string Port {
      get {
        return PortField;
      }
      set {
        PortField = value;
      }
    }
  }
}
