namespace GaldaLor.Filer.Cluster.Ems {
[global::System.Xml.Serialization.XmlRoot("results")]
public partial class EmsMailHistoryDestroyResult : global::GaldaLor.ApiResult {
}
}
