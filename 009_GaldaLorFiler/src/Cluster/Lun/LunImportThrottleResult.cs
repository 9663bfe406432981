namespace GaldaLor.Filer.Cluster.Lun
{
    using global::GaldaLor.Filer.Cluster.Lun;
    
    
    /// <summary>
    /// Result of the lun import throttle invocation
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class LunImportThrottleResult : ApiResult
    {
    }
}
