using System;

namespace GaldaLor.Filer.Fcp {
  [global::System.Xml.Serialization.XmlRootAttribute("fcp-wwpnalias-remove")]
  public partial class FcpWwpnaliasRemove : NaApi<FcpWwpnaliasRemoveResult> {
    private global::System.String AliasField;
    private global::System.String WwpnField;
    
    /// <summary>
    /// Alias and wwpn are separate strings; each is written only when it is not null.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute("alias")]
    public global::System.String Alias {
      get {
	return this.AliasField;
      }
      set {
	this.AliasField = value;
      }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute("wwpn")]
    public global::System.String Wwpn {
      get {
	return this.WwpnField;
      }
      set {
	this.WwpnField = value;
      }
    }
  }
}
