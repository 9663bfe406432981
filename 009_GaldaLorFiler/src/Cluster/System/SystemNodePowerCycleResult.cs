namespace GaldaLor.Filer.Cluster.System
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SystemNodePowerCycleResult : global::GaldaLor.ApiResult
    {
    }
}
