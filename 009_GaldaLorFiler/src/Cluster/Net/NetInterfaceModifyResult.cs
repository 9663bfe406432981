/*
 * Maps the results element of the interface modify call, adding no members to ApiResult.
 */
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Net;

namespace GaldaLor.Filer.Cluster.Net {
[global::System.Xml.Serialization.XmlRootAttribute("results")]
public class NetInterfaceModifyResult : ApiResult {
}
}
