namespace GaldaLor.Filer.Cluster.Perf {
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PerfPresetModifyResult : GaldaLor.ApiResult {
    }
}
