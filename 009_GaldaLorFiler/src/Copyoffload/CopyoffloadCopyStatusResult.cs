namespace GaldaLor.Filer.Copyoffload {
    using GaldaLor.Filer.Copyoffload;
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class CopyoffloadCopyStatusResult : ApiResult {
	 private GaldaLor.Filer.Copyoffload.CopyoffloadStatusInfo[] CopyStatusField;

	 /// <summary>
	 /// Items are copyoffload-status-info inside copy-status; null when the wrapper is missing.
	 /// </summary>
	 [global::System.Xml.Serialization.XmlArrayAttribute("copy-status")]
	 [global::System.Xml.Serialization.XmlArrayItemAttribute("copyoffload-status-info")]
        public GaldaLor.Filer.Copyoffload.CopyoffloadStatusInfo[] CopyStatus {
            get {
              return this.CopyStatusField;
            }
            set {
              this.CopyStatusField = value;
            }
        }  }
}
