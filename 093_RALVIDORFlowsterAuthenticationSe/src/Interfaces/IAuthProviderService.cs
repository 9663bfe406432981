/*
 * Declares the asynchronous operations for managing authentication providers: create, read, update
 * and delete by id; lookups by tenant and provider type; reading and storing a provider's image as
 * raw bytes; and checking whether a provider is in use.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AuthenticationService.Interfaces
{
    public interface IAuthProviderService
    {
        /// <summary>
        /// Callers that omit tenantId pass 0.
        /// </summary>
        Task<int> CreateProviderAsync(AuthProviderDto provider, int tenantId = 0);
        Task<AuthProviderDto> GetProviderAsync(int providerId);
        Task<IEnumerable<AuthProviderDto>> GetProvidersAsync();
        Task<bool> UpdateProviderAsync(AuthProviderDto provider);
        Task<bool> DeleteProviderAsync(int providerId);

        /// <summary>
        /// Identifies the tenant by a string, while CreateProviderAsync takes a numeric tenant id.
        /// </summary>
        Task<List<GetProviderTypeViewModel>> GetProvidersForTenantAsync(string tenant);
        /// <summary>
        /// Takes the same view model type that GetProvidersForTenantAsync returns, so a listed
        /// entry can be passed straight back.
        /// </summary>
        Task<AuthProviderDto> GetProviderForTenantByTypeAsync(GetProviderTypeViewModel provider);

        Task<byte[]> GetProviderImageAsync(int id);
        Task<bool> UpdateProviderImageAsync(int id, byte[] image);

        Task<bool> CheckProviderInUseAsync(AuthProviderDto provider);
    }
}
