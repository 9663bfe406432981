/*
 * Builds a net-interface-migrate request naming the LIF, its vserver, source node, destination
 * node and port, plus an optional force flag. The results type is empty.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Net {
[XmlRoot("net-interface-migrate")]
public partial class NetInterfaceMigrate: NaApi< GaldaLor.Filer.Cluster.Net.NetInterfaceMigrateResult>  {
private bool? ForceField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
[XmlElement("destination-node")]
public string DestinationNode {
    get; set; }
[XmlElement("destination-port")]
public string DestinationPort {
    get; set; }
[XmlElement("force")]
public bool? Force {
    get { return ForceField; }
    // ForceSpecified is raised even when false is assigned, so an explicit false is sent, while an
    // untouched Force is left out.
    set {
        ForceField = value;
        ForceSpecified = true;
    }
}
/// <summary>
/// As with every string here, a null Lif produces no lif element.
/// </summary>
[XmlElement("lif")]
public string Lif {
    get; set; }
[XmlElement("source-node")]
public string SourceNode {
    get; set; }
[XmlElement("vserver")]
public string Vserver {
    get; set; }
}
[XmlRoot("results")]
public class NetInterfaceMigrateResult: GaldaLor.ApiResult {
}
}
