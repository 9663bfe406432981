/*
 * Creates a target portal group from a name and an optional numeric tag; the result returns a
 * tpgroup-tag value.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi
{
  [XmlRoot("iscsi-tpgroup-create")]
  public partial class IscsiTpgroupCreate : NaApi<GaldaLor.Filer.Iscsi.IscsiTpgroupCreateResult> 
  {
    private int? TpgroupTagField;
    /// <summary>
    /// TpgroupTag is written only when this flag is true, and the setter sets the flag, so a tag
    /// that is never assigned is left out of the request.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TpgroupTagSpecified;
    [XmlElement("tpgroup-name")]
    public string TpgroupName { get; set; }
    [XmlElement("tpgroup-tag")]
    public int?  TpgroupTag
    {
      get { return TpgroupTagField; }
      set
      {
        TpgroupTagField = value;
        TpgroupTagSpecified = true;
      }
    }
  }  
  [XmlRoot("results")]
  public class IscsiTpgroupCreateResult : ApiResult 
  {
    /// <summary>
    /// The result's tag has no Specified flag, unlike the request's.
    /// </summary>
    [XmlElement("tpgroup-tag")]
    public int?  TpgroupTag { get; set; }
  }  
}
