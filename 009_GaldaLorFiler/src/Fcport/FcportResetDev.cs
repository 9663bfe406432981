/*
 * Request for fcport-reset-dev with a single device-id string, omitted when null. Its response is
 * FcportResetDevResult.
 */
using System;

namespace GaldaLor.Filer.Fcport {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("fcport-reset-dev")]
  public partial class FcportResetDev : NaApi<FcportResetDevResult> {
    private global::System.String DeviceIdField;
    
    [System.Xml.Serialization.XmlElementAttribute("device-id")]
    public System.String DeviceId {
      get {
	return this.DeviceIdField;
      }
      set {
	this.DeviceIdField = value;
      }
    }
  }
}
