using System;

namespace GaldaLor.Filer.File {
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class FileUsageStartResult : ApiResult {

	 /// <summary>
	 /// Kept as a string; nothing in this type parses or checks it.
	 /// </summary>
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
