/*
 * Serves auth provider reads, lookups by tenant, image reads and writes, and create, update and
 * delete over HTTP, with every action only passing its route or body values to the injected
 * IAuthProviderService. Each action catches any exception and rethrows it as a FlowsterException
 * with the same message and the original as inner exception. As a result, FlowsterExceptionFilter,
 * when it handles these, always takes its FlowsterException branch and answers 500, even when the
 * inner exception was an UnauthorizedAccessException. The controller keeps no state of its own
 * besides the service reference.
 */
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.RestApi.Controllers
{

    /// <summary>
    /// "[controller]" resolves to "AuthProvider", so routes are api/AuthProvider/...; every action
    /// requires an authorized caller, and the controller is left out of generated API descriptions.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class AuthProviderController : ControllerBase
    {
        #region Properties

        /// <summary>
        /// Supplied through constructor injection and only read afterwards.
        /// </summary>
        private readonly IAuthProviderService _providerService; 

        #endregion

        #region Constructor
        public AuthProviderController(IAuthProviderService providerService)
        {
            _providerService = providerService;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Gets All Providers
        /// </summary>
        /// <returns>All the providers</returns>
        [HttpGet]
        public async Task<List<AuthProviderDto>> GetAllAsync()
        {
            // Wrapping keeps the message, so the error text a client sees is the service's own
            // message.
            try
            {
                var providers = await _providerService.GetProvidersAsync();
                // Materializes the service's sequence so the response is a concrete list.
                return providers.ToList();
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Makes two service calls: it loads the provider by id, then passes that DTO to the in-use
        /// check.
        /// </summary>
        [HttpGet]
        [Route("CheckProviderInUse/{providerId}")]
        public async Task<bool> CheckProviderInUse(int providerId)
        {
            try
            {
                var provider = await _providerService.GetProviderAsync(providerId);

                return await _providerService.CheckProviderInUseAsync(provider);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets a Provider bu provider Id
        /// </summary>
        /// <returns>Provider</returns>
        [HttpGet("{id}")]
        public async Task<AuthProviderDto> GeAsync(int id)
        {
            try
            {
                // Served at GET api/AuthProvider/{id}.
                var provider = await _providerService.GetProviderAsync(id);
                return provider;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Gets a Provider Image by providerId id
        /// </summary>
        /// <returns>Provider</returns>
        [HttpGet("image/{id}")]
        public async Task<byte[]> GeProviderImageAsync(int id)
        {
            try
            {
                // Raw image bytes; a JSON response serializes a byte array as a base64 string.
                var provider = await _providerService.GetProviderImageAsync(id);
                return provider;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Updated Provider Image by provider id
        /// </summary>
        /// <returns>Whether the image was updated</returns>
        [HttpPut("image/{id}")]
        public async Task<bool> UpdateProviderImageAsync(int id, [FromBody]byte[] image)
        {
            try
            {
                // A JSON body is expected as a base64 string, which model binding turns into this
                // byte array.
                var provider = await _providerService.UpdateProviderImageAsync(id, image);
                return provider;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets a all Providers
        /// </summary>
        /// <returns>Providers</returns>
        [HttpPost("tenant")]
        public async Task<List<GetProviderTypeViewModel>> GetProvidersForTenantAsync([FromBody] string tenant)
        {
            try
            {
                // The tenant comes from the request body as a JSON string, so clients send it
                // quoted, not as a route or query value.
                var providers = await _providerService.GetProvidersForTenantAsync(tenant);
                return providers;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets a Providers by type and label
        /// </summary>
        /// <returns>Providers</returns>
        [HttpPost("tenantType")]
        public async Task<AuthProviderDto> GetProviderForTenantByTypeAsync([FromBody] GetProviderTypeViewModel provider)
        {
            try
            {
                // Takes the same view model type that the tenant listing returns, so an entry from
                // that list can be posted back as the lookup key.
                var providers = await _providerService.GetProviderForTenantByTypeAsync(provider);
                return providers;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }


        [HttpPost]
        public async Task<int> CreateAsync([FromBody] AuthProviderDto provider)
        {
            try
            {
                // This endpoint always passes 0 as the second argument and returns the id the
                // service reports for the new provider.
                var providerId = await _providerService.CreateProviderAsync(provider, 0);
                return providerId;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The {id} route value is not bound to any parameter here, so which provider gets updated
        /// depends only on the body passed to the service.
        /// </summary>
        [HttpPut("{id}")]
        public async Task<bool> UpdateAsync([FromBody] AuthProviderDto provider)
        {
            try
            {
                var providerId = await _providerService.UpdateProviderAsync(provider);
                return providerId;
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [HttpDelete("{id}")]
        public async Task<bool> DeleteAsync(int id)
        {
            try
            {
                // Returns the service's result unchanged.
                var result = await _providerService.DeleteProviderAsync(id);
                return result;
            }
            catch(Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }
        #endregion
    }
}
