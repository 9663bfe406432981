using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cf {
  /// <summary>
  /// Get the node details about partner in a high availability configuration.
  /// </summary>
  [XmlRoot("cf-get-partner")]
  public partial class CfGetPartner : NaApi<CfGetPartnerResult> {
    private string NodeField;
    /// <summary>
    /// Name of the node from which to retrieve system information.
    /// </summary>
    [XmlElement("node")]
    public string Node {
      get {
        // This is the node whose partner is looked up. The result's Partner holds the other node's
        // name.
        return this.NodeField;
      }
      set {
        this.NodeField = value;
      }
    }
  }
  /// <summary>
  /// Get the node details about partner in a high availability configuration.
  /// </summary>
  [XmlRoot("results")]
  public partial class CfGetPartnerResult : ApiResult {
    private string PartnerField;
    /// <summary>
    /// Partner node in a high availability configuration.
    /// </summary>
    [XmlElement("partner")]
    public string Partner {
      get {
        // Null when the response carries no partner element.
        return this.PartnerField;
      }
      set {
        this.PartnerField = value;
      }
    }
  }
}
