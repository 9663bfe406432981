using Microsoft.Graph;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces
{
    /// <summary>
    /// Declares asynchronous license operations. They assign one SKU to users and groups with
    /// chosen service plan ids disabled, remove SKUs, list the subscribed SKUs, and flatten SKUs or
    /// their service plans into nested string key-value lists.
    /// </summary>
    public interface IAzureADLicenseService
    {
        Task<List<string>> AddLicense(List<string> usernames, List<string> groupIds, System.Guid addedSkuId, List<System.Guid> disabledPlanIds);
        Task<bool> RemoveLicenses(List<string> usernames, List<string> groupIds, List<System.Guid> removeSkuIds);
        Task<List<SubscribedSku>> GetListOfSkus();
        Task<List<List<KeyValuePair<string, string>>>> FlattenSkusAsKeyValuePairs(List<SubscribedSku> skus);
        Task<List<List<KeyValuePair<string, string>>>> FlattenSkusServicePlansAsKeyValuePairs(List<SubscribedSku> skus);
    }
}
