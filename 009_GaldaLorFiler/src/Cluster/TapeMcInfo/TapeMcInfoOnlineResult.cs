/*
 * Empty reply type for the media changer online call, declaring nothing beyond ApiResult.
 */
namespace GaldaLor.Filer.Cluster.TapeMcInfo {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

[XmlRoot("results")]
public class TapeMcInfoOnlineResult : GaldaLor.ApiResult {
}
}
