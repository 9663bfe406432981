/*
 * Request for iscsi-initiator-modify-chap-params. It names an initiator and carries inbound and
 * outbound user names and passwords as plain string elements, plus two optional flags, radius and
 * remove-outbound. The result type declares no fields of its own.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi
{
  [XmlRoot("iscsi-initiator-modify-chap-params")]
  public partial class IscsiInitiatorModifyChapParams : NaApi<GaldaLor.Filer.Iscsi.IscsiInitiatorModifyChapParamsResult> 
  {
    private bool? RadiusField;
    /// <summary>
    /// Radius and RemoveOutbound each have a Specified companion. XmlSerializer emits the element
    /// only when that flag is true, and the property setter sets the flag on every assignment.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RadiusSpecified;
    private bool? RemoveOutboundField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RemoveOutboundSpecified;
    [XmlElement("initiator")]
    public string Initiator { get; set; }
    [XmlElement("outbound-password")]
    public string OutboundPassword { get; set; }
    [XmlElement("outbound-user-name")]
    public string OutboundUserName { get; set; }
    [XmlElement("password")]
    public string Password { get; set; }
    [XmlElement("radius")]
    public bool?  Radius
    {
      get { return RadiusField; }
      set
      {
        RadiusField = value;
        RadiusSpecified = true;
      }
    }
    [XmlElement("remove-outbound")]
    public bool?  RemoveOutbound
    {
      get { return RemoveOutboundField; }
      set
      {
        RemoveOutboundField = value;
        RemoveOutboundSpecified = true;
      }
    }
    [XmlElement("user-name")]
    public string UserName { get; set; }
  }  
  /// <summary>
  /// The result carries nothing beyond what ApiResult defines.
  /// </summary>
  [XmlRoot("results")]
  public class IscsiInitiatorModifyChapParamsResult : ApiResult 
  {
  }  
}
