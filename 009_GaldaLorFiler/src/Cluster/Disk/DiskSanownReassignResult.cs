namespace GaldaLor.Filer.Cluster.Disk {
[global::System.Xml.Serialization.XmlRoot("results")]
public partial class DiskSanownReassignResult : global::GaldaLor.ApiResult {
}
}
