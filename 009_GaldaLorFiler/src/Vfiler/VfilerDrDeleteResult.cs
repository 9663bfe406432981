namespace GaldaLor.Filer.Vfiler {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VfilerDrDeleteResult : global::GaldaLor.ApiResult {
    }
}
