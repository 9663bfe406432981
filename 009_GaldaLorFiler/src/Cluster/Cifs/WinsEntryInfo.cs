using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cifs {
  [XmlRoot("wins-entry-info")]
  public partial class WinsEntryInfo : NaSerializable {
    private string WinsAddressField;
    private string WinsStateField;
    /// <summary>
    /// Specifies the address of primary WINS server.
    /// Possible values:
    /// * <ip_address> - IP of primary WINS server.
    /// </summary>
    [XmlElement("wins-address")]
    public string WinsAddress {
      get {
        // The address is kept as text, and nothing here parses or validates it.
        return this.WinsAddressField;
      }
      set {
        this.WinsAddressField = value;
      }
    }
    /// <summary>
    /// Specifies the state of primary WINS server.
    /// Possible values:
    /// * "disabled" - Primary WINS server is not
    /// configured.
    /// * "enabled" - Primary WINS server is up and responding.
    /// * "unenabled" - Primary WINS server is not responding.
    /// </summary>
    [XmlElement("wins-state")]
    public string WinsState {
      get {
        // This is free-form text. Compare it against "disabled", "enabled" and "unenabled" rather
        // than treating it as a boolean.
        return this.WinsStateField;
      }
      set {
        this.WinsStateField = value;
      }
    }
  }
}
