/*
 * Request for iscsi-initiator-delete-auth naming one initiator string, omitted when null. Its
 * response is IscsiInitiatorDeleteAuthResult.
 */
using System;

namespace GaldaLor.Filer.Iscsi {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("iscsi-initiator-delete-auth")]
  public partial class IscsiInitiatorDeleteAuth : NaApi<IscsiInitiatorDeleteAuthResult> {
    private global::System.String InitiatorField;
    
    [System.Xml.Serialization.XmlElementAttribute("initiator")]
    public System.String Initiator {
      get {
	return this.InitiatorField;
      }
      set {
	this.InitiatorField = value;
      }
    }
  }
}
