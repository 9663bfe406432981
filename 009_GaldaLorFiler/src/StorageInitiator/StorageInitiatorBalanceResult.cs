namespace GaldaLor.Filer.StorageInitiator
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class StorageInitiatorBalanceResult : GaldaLor.ApiResult
    {
    }
}
