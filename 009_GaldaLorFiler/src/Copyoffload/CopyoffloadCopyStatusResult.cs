/*
 * Reads the results of copyoffload-copy-status. Inside the copy-status wrapper, each
 * copyoffload-status-info child becomes one array entry. The property stays null when the wrapper
 * is absent.
 */
namespace GaldaLor.Filer.Copyoffload {
    using System = global::System;
    using GaldaLor.Filer.Copyoffload;
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class CopyoffloadCopyStatusResult : ApiResult {
	 private GaldaLor.Filer.Copyoffload.CopyoffloadStatusInfo[] CopyStatusField;

	 [System.Xml.Serialization.XmlArrayAttribute("copy-status")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("copyoffload-status-info")]
        public GaldaLor.Filer.Copyoffload.CopyoffloadStatusInfo[] CopyStatus {
            get {
              return this.CopyStatusField;
            }
            set {
              this.CopyStatusField = value;
            }
        }  }
}
