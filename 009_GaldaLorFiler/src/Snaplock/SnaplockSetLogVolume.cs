/*
 * Sets the SnapLock log volume by name, with an optional is-force flag that is sent only once
 * IsForce is assigned; the result has no fields of its own.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
  [XmlRoot("snaplock-set-log-volume")]
  public partial class SnaplockSetLogVolume : NaApi<GaldaLor.Filer.Snaplock.SnaplockSetLogVolumeResult> 
  {
    private bool? IsForceField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsForceSpecified;
    [XmlElement("is-force")]
    public bool?  IsForce
    {
      get { return IsForceField; }
      // Setting IsForce to null still marks it as specified.
      set
      {
        IsForceField = value;
        IsForceSpecified = true;
      }
    }
    [XmlElement("log-volume")]
    public string LogVolume { get; set; }
  }  
  [XmlRoot("results")]
  public class SnaplockSetLogVolumeResult : ApiResult 
  {
  }  
}
