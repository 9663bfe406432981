namespace GaldaLor.Filer.Cluster.Autosupport
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class AutosupportInvokeResult : GaldaLor.ApiResult
    {
    }
}
