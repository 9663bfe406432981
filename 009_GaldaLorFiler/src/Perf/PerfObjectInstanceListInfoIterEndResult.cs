namespace GaldaLor.Filer.Perf {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PerfObjectInstanceListInfoIterEndResult : global::GaldaLor.ApiResult {
    }
}
