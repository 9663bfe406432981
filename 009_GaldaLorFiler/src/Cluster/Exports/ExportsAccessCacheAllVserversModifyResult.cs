namespace GaldaLor.Filer.Cluster.Exports {
[global::System.Xml.Serialization.XmlRoot("results")]
public partial class ExportsAccessCacheAllVserversModifyResult : global::GaldaLor.ApiResult {
}
}
