namespace GaldaLor.Filer.Cluster.Autosupport
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class AutosupportInvokeCoreUploadResult : GaldaLor.ApiResult
    {
    }
}
