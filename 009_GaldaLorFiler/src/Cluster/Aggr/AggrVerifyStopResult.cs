namespace GaldaLor.Filer.Cluster.Aggr {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class AggrVerifyStopResult : global::GaldaLor.ApiResult {
    }
}
