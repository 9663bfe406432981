/*
 * Holds one connected FC initiator as read from an fcp-connected-initiator-info element: its node
 * and port names, a numeric port address, a list of initiator group entries, and a list of
 * port-name aliases.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fcp
{
  [XmlRoot("fcp-connected-initiator-info")]
  public class FcpConnectedInitiatorInfo : NaSerializable
  {
    [XmlArray("initiator-group-list")]
    [XmlArrayItem("initiator-group-list-info")]
    public GaldaLor.Filer.Igroup.InitiatorGroupListInfo[] InitiatorGroupList { get; set; }
    [XmlElement("node-name")]
    public string NodeName { get; set; }
    [XmlElement("port-address")]
    public long?  PortAddress { get; set; }
    [XmlElement("port-name")]
    public string PortName { get; set; }
    /// <summary>
    /// The portname-alias-list wrapper holds one portname-alias-name element per array entry; the
    /// order of the two attributes does not change the XML.
    /// </summary>
    [XmlArrayItem("portname-alias-name")]
    [XmlArray("portname-alias-list")]
    public PortnameAliasName[] PortnameAliasList { get; set; }
  }
}
