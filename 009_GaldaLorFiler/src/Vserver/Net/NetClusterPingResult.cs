namespace GaldaLor.Filer.Vserver.Net {
using global::System.Xml.Serialization;

/// <summary>
/// Ping an IP address on a cluster node (physical or virtual IP).
/// </summary>
[XmlRootAttribute("results")]
public class NetClusterPingResult : GaldaLor.ApiResult {
}
}
