/*
 * Request for ic-get-error-stats with one optional verbose flag, written only after the Verbose
 * setter raises VerboseSpecified. The response type is IcGetErrorStatsResult.
 */
using System;

namespace GaldaLor.Filer.Ic {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("ic-get-error-stats")]
  public partial class IcGetErrorStats : NaApi<IcGetErrorStatsResult> {
    private global::System.Nullable<bool> VerboseField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute("verbose")]
    public System.Nullable<bool> Verbose {
      get {
	return this.VerboseField;
      }
      set {
	this.VerboseField = value;
	this.VerboseSpecified = true;
      }
    }
  }
}
