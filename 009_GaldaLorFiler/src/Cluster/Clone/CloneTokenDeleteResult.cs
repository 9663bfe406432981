namespace GaldaLor.Filer.Cluster.Clone
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class CloneTokenDeleteResult : GaldaLor.ApiResult
    {
    }
}
