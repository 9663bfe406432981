namespace GaldaLor.Filer.Cluster.Lun
{
    using global::GaldaLor.Filer.Cluster.Lun;
    
    
    /// <summary>
    /// Result of the lun import pause invocation
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class LunImportPauseResult : ApiResult
    {
    }
}
