namespace GaldaLor.Filer.Cluster.Lun {
    using global::System.Xml.Serialization;

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunImportCreateResult : GaldaLor.ApiResult {}
}
