namespace GaldaLor.Filer.Snapmirror {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapmirrorBreakResult : global::GaldaLor.ApiResult {
    }
}
