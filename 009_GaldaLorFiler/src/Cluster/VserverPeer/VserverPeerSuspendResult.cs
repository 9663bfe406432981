namespace GaldaLor.Filer.Cluster.VserverPeer {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

/// <summary>
/// Empty reply for the peer suspend call, declaring nothing beyond ApiResult.
/// </summary>
[XmlRoot("results")]
public class VserverPeerSuspendResult : GaldaLor.ApiResult {
}
}
