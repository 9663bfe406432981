/*
 * Response of file-usage-start. Its single cookie element is read as an opaque string and stays
 * null if the response omits it.
 */
using System;

namespace GaldaLor.Filer.File {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class FileUsageStartResult : ApiResult {
	 private global::System.String CookieField;

	 [System.Xml.Serialization.XmlElementAttribute("cookie")]
        public System.String Cookie {
            get {
              return this.CookieField;
            }
            set {
              this.CookieField = value;
            }
        }  }
}
