namespace GaldaLor.Filer.Quota {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QuotaSetEntryResult : global::GaldaLor.ApiResult {
    }
}
