namespace GaldaLor.Filer.Volume {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeSetOptionResult : global::GaldaLor.ApiResult {
    }
}
