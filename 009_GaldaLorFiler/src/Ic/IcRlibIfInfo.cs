/*
 * Names one interface and its IP address, both kept as plain strings read from an ic-rlib-if-info
 * element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ic
{
  [XmlRoot("ic-rlib-if-info")]
  public class IcRlibIfInfo : NaSerializable
  {
    [XmlElement("interface-ip")]
    public string InterfaceIp { get; set; }
    [XmlElement("interface-name")]
    public string InterfaceName { get; set; }
  }
}
