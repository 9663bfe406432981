using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    /// <summary>
    /// Interface for provider service, containing methods regarding the operations with providers.
    /// </summary>
    public interface IAuthProviderService
    {
        /// <summary>
        /// Creates a new provider.
        /// </summary>
        /// <param name="provider">The new provider containing the data.</param>
        /// <returns>The result of the create operation.</returns>
        Task<int> CreateProviderAsync(AuthProviderDto provider);

        /// <summary>
        /// Gets a certain provider.
        /// </summary>
        /// <param name="providerId">The id of the provider to be retrieved.</param>
        /// <returns>The provider object.</returns>
        Task<AuthProviderDto> GetProviderAsync(int providerId);

        /// <summary>
        /// Takes the same provider id and returns the same AuthProviderDto type as
        /// GetProviderAsync. The signature alone does not tell the two apart. Which fields of the
        /// returned provider are filled depends on the implementation, so a caller should pick the
        /// variant by the data it actually needs and should not pass the result on further than
        /// that.
        /// </summary>
        Task<AuthProviderDto> GetProviderAsyncWithSecret(int providerId);

        /// <summary>
        /// Gets the providers in a specified tenant.
        /// </summary>
        /// <returns>A collection of providers.</returns>
        Task<IEnumerable<AuthProviderDto>> GetProvidersAsync();

        /// <summary>
        /// Updates the provider.
        /// </summary>
        /// <param name="provider">The new provider.</param>
        /// <returns>The result of the update operation.</returns>
        Task<bool> UpdateProviderAsync(AuthProviderDto provider);


        /// <summary>
        /// Deletes a provider.
        /// </summary>
        /// <param name="providerId">The id of the to be deleted provider.</param>
        /// <returns>The result of the delete operation.</returns>
        Task<bool> DeleteProviderAsync(int providerId);

        /// <summary>
        /// Gets the providers for a specified tenant, as registered in a tenant.
        /// </summary>
        /// <param name="tenant">The tenant name.</param>
        /// <returns>The list of providers.</returns>
        Task<List<GetProviderTypeViewModel>> GetProvidersForTenantAsync(string tenant);

        /// <summary>
        /// Gets a provider type for a tenant and provider type.
        /// </summary>
        /// <param name="providerType">The provider type.</param>
        /// <returns>The result of the operation.</returns>
        Task<AuthProviderDto> GetProviderForTenantByTypeAsync(GetProviderTypeViewModel providerType);

        /// <summary>
        /// Returns the image from the database for the provider with the given id.
        /// </summary>
        /// <param name="providerId">The id of the provider.</param>
        /// <returns>The binary data for the respective image</returns>
        Task<byte[]> GetProviderImageAsync(int providerId);

        /// <summary>
        /// Updates the image from the database for the provider with the given id.
        /// </summary>
        /// <param name="providerId">The id of the selected provider.</param>
        /// <param name="data">The binary data of the image.</param>
        /// <returns>True if the update was successfull.</returns>
        Task<bool> UpdateProviderImageAsync(int providerId, byte[] data);


        /// <summary>
        /// Checks whether a certain provider is being used.
        /// </summary>
        /// <param name="providerId">The id of the provider.</param>
        /// <returns>True or false.</returns>
        Task<bool> CheckProviderInUse(int providerId);
    }
}
