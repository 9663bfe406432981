namespace GaldaLor.Filer.StorageInitiator
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class StorageInitiatorPathResumeResult : GaldaLor.ApiResult
    {
    }
}
