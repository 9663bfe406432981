using System;

namespace GaldaLor.Filer.File {
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class FileUsageStartResult : ApiResult {
	 private global::System.String CookieField;

	 /// <summary>
	 /// Kept as a string; nothing in this type parses or checks it.
	 /// </summary>
	 [global::System.Xml.Serialization.XmlElementAttribute("cookie")]
        public global::System.String Cookie {
            get {
              return this.CookieField;
            }
            set {
              this.CookieField = value;
            }
        }  }
}
