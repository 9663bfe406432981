/*
 * Gives the receive-window-size-modify call a result type that maps the results element but adds
 * no members beyond ApiResult.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Net;

namespace GaldaLor.Filer.Cluster.Net {
[global::System.Xml.Serialization.XmlRootAttribute("results")]
public class NetConnectionsReceiveWindowSizeModifyResult : ApiResult {
}
}
