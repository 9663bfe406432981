namespace GaldaLor.Filer.StorageInitiator
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class StorageInitiatorBalanceResult : GaldaLor.ApiResult
    {
    }
}
