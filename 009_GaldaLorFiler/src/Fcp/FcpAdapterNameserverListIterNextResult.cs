/*
 * Reads one page of fcp-adapter-nameserver-list-iter-next results: an array of
 * fcp-adapter-nameserver-object-info entries and a records count.
 */
using System;

namespace GaldaLor.Filer.Fcp {
    using System = global::System;
    using GaldaLor.Filer.Fcp;
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class FcpAdapterNameserverListIterNextResult : ApiResult {
	 private GaldaLor.Filer.Fcp.FcpAdapterNameserverObjectInfo[] FcpAdapterNameserverObjectsField;
	 private global::System.Nullable<long> RecordsField;

	 [System.Xml.Serialization.XmlArrayAttribute("fcp-adapter-nameserver-objects")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("fcp-adapter-nameserver-object-info")]
        public GaldaLor.Filer.Fcp.FcpAdapterNameserverObjectInfo[] FcpAdapterNameserverObjects {
            get {
              return this.FcpAdapterNameserverObjectsField;
            }
            set {
              this.FcpAdapterNameserverObjectsField = value;
            }
        }

	 /// <summary>
	 /// Records is read from its own element and is not derived from the array. Code comparing it
	 /// with FcpAdapterNameserverObjects.Length should handle both a mismatch and a null array.
	 /// </summary>
	 [System.Xml.Serialization.XmlElementAttribute("records")]
        public System.Nullable<long> Records {
            get {
              return this.RecordsField;
            }
            set {
              this.RecordsField = value;
            }
        }  }
}
