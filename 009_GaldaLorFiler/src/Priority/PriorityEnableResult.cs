namespace GaldaLor.Filer.Priority {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PriorityEnableResult : global::GaldaLor.ApiResult {
    }
}
