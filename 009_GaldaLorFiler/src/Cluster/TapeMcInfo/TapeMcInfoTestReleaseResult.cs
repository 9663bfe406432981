namespace GaldaLor.Filer.Cluster.TapeMcInfo
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class TapeMcInfoTestReleaseResult : global::GaldaLor.ApiResult
    {
    }
}
