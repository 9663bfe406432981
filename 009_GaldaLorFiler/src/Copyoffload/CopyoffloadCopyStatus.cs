using System;

namespace GaldaLor.Filer.Copyoffload {
  [global::System.Xml.Serialization.XmlRootAttribute("copyoffload-copy-status")]
  public partial class CopyoffloadCopyStatus : NaApi<CopyoffloadCopyStatusResult> {
    private global::System.String CopyIdField;
    
    /// <summary>
    /// The only parameter, sent as the copy-id element exactly as assigned.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute("copy-id")]
    public global::System.String CopyId {
      get {
	return this.CopyIdField;
      }
      set {
	this.CopyIdField = value;
      }
    }
  }
}
