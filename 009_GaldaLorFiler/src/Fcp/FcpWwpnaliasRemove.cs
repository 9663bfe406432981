/*
 * Request for fcp-wwpnalias-remove with two string elements, alias and wwpn. Neither is required
 * by the class, so a request with both null sends neither element.
 */
using System;

namespace GaldaLor.Filer.Fcp {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("fcp-wwpnalias-remove")]
  public partial class FcpWwpnaliasRemove : NaApi<FcpWwpnaliasRemoveResult> {
    private global::System.String AliasField;
    private global::System.String WwpnField;
    
    [System.Xml.Serialization.XmlElementAttribute("alias")]
    public System.String Alias {
      get {
	return this.AliasField;
      }
      set {
	this.AliasField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("wwpn")]
    public System.String Wwpn {
      get {
	return this.WwpnField;
      }
      set {
	this.WwpnField = value;
      }
    }
  }
}
