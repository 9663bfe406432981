/*
 * Pairs the net-ndp-prefix-get request, keyed by ipspace, node, port and prefix strings and
 * carrying a desired-attributes template, with results that return one NetNdpPrefixInfo under
 * attributes.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Net {
[XmlRoot("net-ndp-prefix-get")]
public class NetNdpPrefixGet: NaApi< GaldaLor.Filer.Cluster.Net.NetNdpPrefixGetResult>  {
[XmlElement("desired-attributes")]
public GaldaLor.Filer.Cluster.Net.NetNdpPrefixInfo DesiredAttributes {
    get; set; }
[XmlElement("ipspace")]
public string Ipspace {
    get; set; }
[XmlElement("node")]
public string Node {
    get; set; }
[XmlElement("port")]
public string Port {
    get; set; }
[XmlElement("prefix")]
public string Prefix {
    get; set; }
}
[XmlRoot("results")]
public class NetNdpPrefixGetResult: GaldaLor.ApiResult {
/// <summary>
/// Attributes is a single object rather than an array; it stays null when the reply lacks an
/// attributes element.
/// </summary>
[XmlElement("attributes")]
public GaldaLor.Filer.Cluster.Net.NetNdpPrefixInfo Attributes {
    get; set; }
}
}
