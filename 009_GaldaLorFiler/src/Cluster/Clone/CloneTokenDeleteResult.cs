namespace GaldaLor.Filer.Cluster.Clone
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class CloneTokenDeleteResult : GaldaLor.ApiResult
    {
    }
}
