/*
 * Contract used to inject the logging-service client. HttpClientService implements it. Each verb
 * sends JSON to BaseAddress joined with the route and returns the deserialized reply.
 */
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.HttpClientManagementService.Interfaces
{
    public interface ILoggingHttpClientService
    {
        string BaseAddress { get; }

        /// <summary>
        /// In HttpClientService, a tenantId of -1 means no tenant header is sent.
        /// </summary>
        Task<T> Get<T>(string route, object body = null, int tenantId = -1);
        Task<T> Put<T>(string route, object body = null, int tenantId = -1);
        Task<T> Post<T>(string route, object body = null, int tenantId = -1);
        Task<T> Delete<T>(string route, object body = null, int tenantId = -1);
    }
}
