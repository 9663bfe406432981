namespace GaldaLor.Filer.Cluster.Qos {
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QosPolicyGroupDeleteResult : GaldaLor.ApiResult {
    }
}
