/*
 * Holds one per-item outcome of a firewall config modify-iter: an error code, an error message and
 * the NetFirewallConfigInfo key it refers to.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Net {
[XmlRoot("net-firewall-config-modify-iter-info")]
public partial class NetFirewallConfigModifyIterInfo: NaSerializable {
private long? ErrorCodeField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
[XmlElement("error-code")]
public long? ErrorCode {
    get { return ErrorCodeField; }
    set {
        // ErrorCodeSpecified rises on any assignment, so a code of 0 is still written, whereas an
        // unset code is omitted.
        ErrorCodeField = value;
        ErrorCodeSpecified = true;
    }
}
[XmlElement("error-message")]
public string ErrorMessage {
    get; set; }
/// <summary>
/// The key reuses NetFirewallConfigInfo rather than a separate key type.
/// </summary>
[XmlElement("net-firewall-config-key")]
public GaldaLor.Filer.Cluster.Net.NetFirewallConfigInfo NetFirewallConfigKey {
    get; set; }
}
}
