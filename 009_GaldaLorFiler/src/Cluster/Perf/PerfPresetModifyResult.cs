namespace GaldaLor.Filer.Cluster.Perf {
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PerfPresetModifyResult : GaldaLor.ApiResult {
    }
}
