namespace GaldaLor.Filer.Cluster.Lun {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunImportCreateResult : GaldaLor.ApiResult {}
}
