/*
 * Sends a net-firewall-policy-modify request built from policy, service, vserver and an allow
 * list. Its results type declares no members.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Net {
[XmlRoot("net-firewall-policy-modify")]
public class NetFirewallPolicyModify: NaApi< GaldaLor.Filer.Cluster.Net.NetFirewallPolicyModifyResult>  {
/// <summary>
/// Written as an allow-list wrapper holding one ip-and-mask child per string. Null omits the
/// wrapper, and an empty array writes an empty one.
/// </summary>
[XmlArray("allow-list")]
[XmlArrayItem("ip-and-mask")]
public string[] AllowList {
    get; set; }
[XmlElement("policy")]
public string Policy {
    get; set; }
[XmlElement("service")]
public string Service {
    get; set; }
[XmlElement("vserver")]
public string Vserver {
    get; set; }
}
[XmlRoot("results")]
public class NetFirewallPolicyModifyResult: GaldaLor.ApiResult {
}
}
