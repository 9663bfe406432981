namespace GaldaLor.Filer.Cluster.ClusterImage
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class ClusterImageUpdatePauseResult : GaldaLor.ApiResult
    {
    }
}
