/*
 * Request for lun-clone-split-start on the LUN at path, optionally sending
 * space-efficient-split-disabled; the result declares no fields of its own.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
  [XmlRoot("lun-clone-split-start")]
  public partial class LunCloneSplitStart : NaApi<GaldaLor.Filer.Lun.LunCloneSplitStartResult> 
  {
    private bool? SpaceEfficientSplitDisabledField;
    /// <summary>
    /// The SpaceEfficientSplitDisabled setter sets this flag. Until that setter runs the element is
    /// left out, so the request carries only the path.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceEfficientSplitDisabledSpecified;
    [XmlElement("path")]
    public string Path { get; set; }
    [XmlElement("space-efficient-split-disabled")]
    public bool?  SpaceEfficientSplitDisabled
    {
      get { return SpaceEfficientSplitDisabledField; }
      set
      {
        SpaceEfficientSplitDisabledField = value;
        SpaceEfficientSplitDisabledSpecified = true;
      }
    }
  }  
  [XmlRoot("results")]
  public class LunCloneSplitStartResult : ApiResult 
  {
  }  
}
