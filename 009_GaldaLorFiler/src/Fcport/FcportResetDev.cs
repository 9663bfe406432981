using System;

namespace GaldaLor.Filer.Fcport {
  [global::System.Xml.Serialization.XmlRootAttribute("fcport-reset-dev")]
  public partial class FcportResetDev : NaApi<FcportResetDevResult> {
    private global::System.String DeviceIdField;
    
    /// <summary>
    /// The sole parameter; the device id is sent as text exactly as assigned.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute("device-id")]
    public global::System.String DeviceId {
      get {
	return this.DeviceIdField;
      }
      set {
	this.DeviceIdField = value;
      }
    }
  }
}
