namespace GaldaLor.Filer.Net
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Retrieves persistent network configuration
    ///</summary>
    
    [XmlRoot("net-config-get-persistent")]
    public  class NetConfigGetPersistent: NaApi<NetConfigGetPersistentResult>
    {
    }
}
