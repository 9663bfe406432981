namespace GaldaLor.Filer.Sis {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SisSetConfigResult : global::GaldaLor.ApiResult {
    }
}
