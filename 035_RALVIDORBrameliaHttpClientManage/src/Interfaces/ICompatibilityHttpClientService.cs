/*
 * Contract used to inject the compatibility-service client. HttpClientService implements it with
 * JSON verb calls that return default(T) for any reply other than 200 or 201.
 */
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.HttpClientManagementService.Interfaces
{
    public interface ICompatibilityHttpClientService
    {
        string BaseAddress { get; }

        /// <summary>
        /// In HttpClientService, a tenantId of -1 omits the X-Tenant-Id header.
        /// </summary>
        Task<T> Get<T>(string route, object body = null, int tenantId = -1);
        Task<T> Put<T>(string route, object body = null, int tenantId = -1);
        Task<T> Post<T>(string route, object body = null, int tenantId = -1);
        Task<T> Delete<T>(string route, object body = null, int tenantId = -1);
    }
}
