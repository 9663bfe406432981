/*
 * Holds the local and partner FCP node names as two strings read from an
 * invalid-nodename-setting-info element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
  [XmlRoot("invalid-nodename-setting-info")]
  public class InvalidNodenameSettingInfo : NaSerializable
  {
    [XmlElement("local-fcp-node-name")]
    public string LocalFcpNodeName { get; set; }
    [XmlElement("partner-fcp-node-name")]
    public string PartnerFcpNodeName { get; set; }
  }
}
