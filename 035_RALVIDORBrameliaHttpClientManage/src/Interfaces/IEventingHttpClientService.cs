/*
 * Contract used to inject the eventing-service client. HttpClientService implements it by sending
 * JSON to the base address and deserializing 200 or 201 replies.
 */
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.HttpClientManagementService.Interfaces
{
    public interface IEventingHttpClientService
    {
        string BaseAddress { get; }

        /// <summary>
        /// In HttpClientService, the body is sent only by Put and Post.
        /// </summary>
        Task<T> Get<T>(string route, object body = null, int tenantId = -1);
        Task<T> Put<T>(string route, object body = null, int tenantId = -1);
        Task<T> Post<T>(string route, object body = null, int tenantId = -1);
        Task<T> Delete<T>(string route, object body = null, int tenantId = -1);
    }
}
