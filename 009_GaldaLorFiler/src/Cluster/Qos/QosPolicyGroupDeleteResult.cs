namespace GaldaLor.Filer.Cluster.Qos {
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QosPolicyGroupDeleteResult : GaldaLor.ApiResult {
    }
}
