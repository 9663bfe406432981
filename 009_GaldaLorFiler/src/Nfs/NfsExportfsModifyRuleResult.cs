namespace GaldaLor.Filer.Nfs {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NfsExportfsModifyRuleResult : global::GaldaLor.ApiResult {
    }
}
