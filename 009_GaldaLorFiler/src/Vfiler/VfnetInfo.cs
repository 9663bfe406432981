using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler {
  [XmlRoot("vfnet-info")]
  public partial class VfnetInfo : NaSerializable {
    private string InterfaceField;
    private string IpaddressField;
    private string NetmaskField;
    /// <summary>
    /// The name of the network interface.
    /// </summary>
    [XmlElement("interface")]
    public string Interface {
      get {
        return this.InterfaceField;
      }
      set {
        this.InterfaceField = value;
      }
    }
    /// <summary>
    /// IP address of listed node.
    /// </summary>
    [XmlElement("ipaddress")]
    public string Ipaddress {
      // Address and netmask are plain strings, and nothing here parses them or checks the address
      // family.
      get {
        return this.IpaddressField;
      }
      set {
        this.IpaddressField = value;
      }
    }
    /// <summary>
    /// The Netmask for use with the listed interface.
    /// </summary>
    [XmlElement("netmask")]
    public string Netmask {
      // The mask only has meaning together with the Ipaddress of the same entry.
      get {
        return this.NetmaskField;
      }
      set {
        this.NetmaskField = value;
      }
    }
  }
}
