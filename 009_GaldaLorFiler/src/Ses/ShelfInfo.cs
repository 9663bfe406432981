/*
 * Maps a shelf-info element: strings for the shelf's name, type, uid and channel, state text for
 * the shelf and its module, two firmware revisions, a nested bay element, and lists of PHY
 * expanders and port hubs. Every scalar here is a string except shelf-id, so that int is the only
 * value that gets parsed.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses
{
  [XmlRoot("shelf-info")]
  public class ShelfInfo : NaSerializable
  {
    [XmlElement("channel-name")]
    public string ChannelName { get; set; }
    /// <summary>
    /// The element names end in capital A and B, and XML element matching is case-sensitive, so
    /// incoming names must match that case exactly.
    /// </summary>
    [XmlElement("firmware-rev-A")]
    public string FirmwareRevA { get; set; }
    [XmlElement("firmware-rev-B")]
    public string FirmwareRevB { get; set; }
    [XmlElement("module")]
    public string Module { get; set; }
    [XmlElement("module-state")]
    public string ModuleState { get; set; }
    [XmlArrayItem("phy-expander-info")]
    [XmlArray("phy-expander-list")]
    public PhyExpanderInfo[] PhyExpanderList { get; set; }
    [XmlArrayItem("port-hub-info")]
    [XmlArray("port-hub-list")]
    public PortHubInfo[] PortHubList { get; set; }
    [XmlElement("shelf-bay-info")]
    public ShelfBayInfo ShelfBayInfo { get; set; }
    /// <summary>
    /// Nullable, so a missing shelf-id leaves null rather than 0; a value that is not an integer
    /// makes deserialization fail.
    /// </summary>
    [XmlElement("shelf-id")]
    public int?  ShelfId { get; set; }
    [XmlElement("shelf-name")]
    public string ShelfName { get; set; }
    [XmlElement("shelf-state")]
    public string ShelfState { get; set; }
    [XmlElement("shelf-type")]
    public string ShelfType { get; set; }
    [XmlElement("shelf-uid")]
    public string ShelfUid { get; set; }
    [XmlElement("termination-switch")]
    public string TerminationSwitch { get; set; }
  }
}
