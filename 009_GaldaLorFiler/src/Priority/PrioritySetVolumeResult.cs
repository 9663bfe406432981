namespace GaldaLor.Filer.Priority {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PrioritySetVolumeResult : global::GaldaLor.ApiResult {
    }
}
