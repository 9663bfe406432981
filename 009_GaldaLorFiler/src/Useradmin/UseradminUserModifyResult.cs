namespace GaldaLor.Filer.Useradmin {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class UseradminUserModifyResult : global::GaldaLor.ApiResult {
    }
}
