namespace GaldaLor.Filer.Cluster.ClusterImage
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class ClusterImageUpdatePauseResult : GaldaLor.ApiResult
    {
    }
}
