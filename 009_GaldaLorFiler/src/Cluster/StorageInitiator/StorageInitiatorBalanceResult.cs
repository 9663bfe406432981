/*
 * Empty results type for storage-initiator-balance with nothing beyond ApiResult.
 */
namespace GaldaLor.Filer.Cluster.StorageInitiator {
    using global::System.Xml.Serialization;


    [XmlRoot("results")]
    public class StorageInitiatorBalanceResult : GaldaLor.ApiResult {
    }
}
