namespace GaldaLor.Filer.StorageInitiator
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The storage-initiator-balance API balances higher priority mpaths by aborting the I/O on lower priority mpaths.
    /// </summary>
    [XmlRoot("storage-initiator-balance")]
    public class StorageInitiatorBalance : GaldaLor.NaApi<GaldaLor.Filer.StorageInitiator.StorageInitiatorBalanceResult>
    {
    }
}
