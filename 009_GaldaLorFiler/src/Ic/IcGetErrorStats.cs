using System;

namespace GaldaLor.Filer.Ic {
  [System.Xml.Serialization.XmlRootAttribute("ic-get-error-stats")]
  public partial class IcGetErrorStats : NaApi<IcGetErrorStatsResult> {
    
    [System.Xml.Serialization.XmlElementAttribute("verbose")]
    public System.Nullable<bool> Verbose {
      get {
	return this.VerboseField;
      }
      set {
	this.VerboseField = value;
	// Any assignment sets VerboseSpecified, so verbose is sent only after the setter has been
	// called.
	this.VerboseSpecified = true;
      }
    }
  }
}
