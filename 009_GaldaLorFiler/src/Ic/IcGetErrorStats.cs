using System;

namespace GaldaLor.Filer.Ic {
  [global::System.Xml.Serialization.XmlRootAttribute("ic-get-error-stats")]
  public partial class IcGetErrorStats : NaApi<IcGetErrorStatsResult> {
    private global::System.Nullable<bool> VerboseField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
    
    [global::System.Xml.Serialization.XmlElementAttribute("verbose")]
    public global::System.Nullable<bool> Verbose {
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
