/*
 * Holds one adapter's link state read from XML: the adapter name, its link-state text, and a
 * nested fc-port-info element mapped to FcPorts.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fcport
{
  [XmlRoot("link-state-info")]
  public class LinkStateInfo : NaSerializable
  {
    [XmlElement("adapter-name")]
    public string AdapterName { get; set; }
    [XmlElement("fc-port-info")]
    public FcPorts FcPortInfo { get; set; }
    [XmlElement("link-state")]
    public string LinkState { get; set; }
  }
}
