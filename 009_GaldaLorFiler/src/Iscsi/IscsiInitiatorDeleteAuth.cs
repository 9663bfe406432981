using System;

namespace GaldaLor.Filer.Iscsi {
  [global::System.Xml.Serialization.XmlRootAttribute("iscsi-initiator-delete-auth")]
  public partial class IscsiInitiatorDeleteAuth : NaApi<IscsiInitiatorDeleteAuthResult> {
    private global::System.String InitiatorField;
    
    /// <summary>
    /// The only parameter this request declares, sent as the initiator element.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute("initiator")]
    public global::System.String Initiator {
      get {
	return this.InitiatorField;
      }
      set {
	this.InitiatorField = value;
      }
    }
  }
}
