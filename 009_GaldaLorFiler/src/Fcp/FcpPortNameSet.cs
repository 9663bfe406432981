/*
 * Request for fcp-port-name-set holding two string elements, fcp-adapter and port-name, each
 * written only when not null. FcpPortNameSetResult is its response type.
 */
using System;

namespace GaldaLor.Filer.Fcp {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("fcp-port-name-set")]
  public partial class FcpPortNameSet : NaApi<FcpPortNameSetResult> {
    private global::System.String FcpAdapterField;
    /// <summary>
    /// The port name is passed as plain text; its format is not checked here.
    /// </summary>
    private global::System.String PortNameField;
    
    [System.Xml.Serialization.XmlElementAttribute("fcp-adapter")]
    public System.String FcpAdapter {
      get {
	return this.FcpAdapterField;
      }
      set {
	this.FcpAdapterField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("port-name")]
    public System.String PortName {
      get {
	return this.PortNameField;
      }
      set {
	this.PortNameField = value;
      }
    }
  }
}
