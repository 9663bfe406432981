/*
 * ic-get-infiniband-hw-stats sends no parameters. Its result sorts counters into eight categories,
 * and each category is an array of ic-counter elements inside its own wrapper element, such as
 * packet-stats or doorbell-stats.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ic
{
  /// <summary>
  /// The request declares no members of its own; the root element name and the result type argument
  /// are what set it apart.
  /// </summary>
  [XmlRoot("ic-get-infiniband-hw-stats")]
  public class IcGetInfinibandHwStats : NaApi<GaldaLor.Filer.Ic.IcGetInfinibandHwStatsResult> 
  {
  }  
  [XmlRoot("results")]
  public class IcGetInfinibandHwStatsResult : ApiResult 
  {
    [XmlArray("context-stats")]
    [XmlArrayItem("ic-counter")]
    public IcCounter[] ContextStats { get; set; }
    /// <summary>
    /// Across these properties, XmlArrayItem and XmlArray appear in either order, and the order of
    /// attributes has no effect on the XML.
    /// </summary>
    [XmlArrayItem("ic-counter")]
    [XmlArray("doorbell-stats")]
    public IcCounter[] DoorbellStats { get; set; }
    [XmlArray("overflow-stats")]
    [XmlArrayItem("ic-counter")]
    public IcCounter[] OverflowStats { get; set; }
    [XmlArrayItem("ic-counter")]
    [XmlArray("packet-stats")]
    public IcCounter[] PacketStats { get; set; }
    [XmlArray("remote-abort-stats")]
    [XmlArrayItem("ic-counter")]
    public IcCounter[] RemoteAbortStats { get; set; }
    [XmlArray("remote-ops-stats")]
    [XmlArrayItem("ic-counter")]
    public IcCounter[] RemoteOpsStats { get; set; }
    [XmlArrayItem("ic-counter")]
    [XmlArray("requester-stats")]
    public IcCounter[] RequesterStats { get; set; }
    [XmlArray("responder-stats")]
    [XmlArrayItem("ic-counter")]
    public IcCounter[] ResponderStats { get; set; }
  }  
}
