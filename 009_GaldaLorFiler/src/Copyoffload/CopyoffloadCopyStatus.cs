/*
 * Request for copyoffload-copy-status carrying one copy-id string element.
 * CopyoffloadCopyStatusResult is bound as its response type through NaApi.
 */
using System;

namespace GaldaLor.Filer.Copyoffload {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("copyoffload-copy-status")]
  public partial class CopyoffloadCopyStatus : NaApi<CopyoffloadCopyStatusResult> {
    private global::System.String CopyIdField;
    
    [System.Xml.Serialization.XmlElementAttribute("copy-id")]
    public System.String CopyId {
      get {
	return this.CopyIdField;
      }
      set {
	this.CopyIdField = value;
      }
    }
  }
}
