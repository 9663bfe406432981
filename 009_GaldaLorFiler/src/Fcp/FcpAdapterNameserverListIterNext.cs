/*
 * Request for fcp-adapter-nameserver-list-iter-next with a string tag and a nullable long maximum,
 * answered by FcpAdapterNameserverListIterNextResult.
 */
using System;

namespace GaldaLor.Filer.Fcp {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("fcp-adapter-nameserver-list-iter-next")]
  public partial class FcpAdapterNameserverListIterNext : NaApi<FcpAdapterNameserverListIterNextResult> {
    /// <summary>
    /// Maximum has no Specified flag, unlike the flagged nullable members elsewhere here. No flag
    /// governs whether it is written.
    /// </summary>
    private global::System.Nullable<long> MaximumField;
    private global::System.String TagField;
    
    [System.Xml.Serialization.XmlElementAttribute("maximum")]
    public System.Nullable<long> Maximum {
      get {
	return this.MaximumField;
      }
      set {
	this.MaximumField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("tag")]
    public System.String Tag {
      get {
	return this.TagField;
      }
      set {
	this.TagField = value;
      }
    }
  }
}
