/*
 * Manages authentication providers stored in a tenant database through Entity Framework, covering
 * create, read, update, delete, login listing and icon handling. Most methods use the injected
 * FlowsterContext. The tenant lookups and CreateProviderAsync first use FlowsterMasterContext to
 * map a tenant to its database and then open a FlowsterContext on it. Client secrets are
 * AES-encrypted before every write and decrypted on single-provider reads in GetProviderAsync.
 * OpenID providers keep their extra settings in a separate OpenIdconfigure row, keyed by
 * IdProvider, which is written after the provider row has been saved and has its Id.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using DbAuthProviderType = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.AuthProviderType;
using DtoAuthProviderType = RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums.AuthProviderType;

namespace RALVIDOR.Flowster.AuthenticationService
{
    public class AuthProviderService : IAuthProviderService
    {
        private FlowsterMasterContext _flowsterMasterContext;
        /// <summary>
        /// Not readonly: CreateProviderAsync can replace it with a context for another tenant, and
        /// later calls on the same instance then use that database.
        /// </summary>
        private FlowsterContext _context;
        private ILoggingService _loggingService;

        public AuthProviderService(FlowsterMasterContext flowsterMasterContext, ILoggingService loggingService, FlowsterContext context)
        {
            _flowsterMasterContext = flowsterMasterContext;
            _context = context;
            _loggingService = loggingService;
        }

        /// <summary>
        /// Takes an authproviderID and removes the provider from the specified tenants Database (Default first)
        /// </summary>
        /// <param name="providerId">AuthproviderId to remove</param>
        /// <returns>True if success else false</returns>
        public async Task<bool> DeleteProviderAsync(int providerId)
        {
            // Read untracked so the stub entity removed below does not collide with a tracked
            // instance of the same key.
            var provider = await _context.AuthProvider.AsNoTracking().FirstOrDefaultAsync(x => x.Id == providerId);

            var attachedDomainId = provider.AdDomainId;

            // Removing a new entity that carries only the Id attaches it as Deleted, so EF issues
            // the DELETE without loading the row into the change tracker.
            _context.AuthProvider.Remove(new AuthProvider { Id = providerId });

            // The attached domain and the OpenID settings are only removed once the provider row
            // itself was deleted; if nothing was deleted the method returns false and leaves them
            // untouched.
            if (await _context.SaveChangesAsync() > 0)
            {
                if (attachedDomainId != null)
                {
                    // Same stub-delete pattern, using the domain id captured before the provider
                    // was removed.
                    _context.AdDomains.Remove(new AdDomains { Id = (int)attachedDomainId });
                    await _context.SaveChangesAsync();
                }

                // ProviderType is read from the untracked copy loaded at the start, which stays
                // available after the row is gone.
                if (provider.ProviderType == DbAuthProviderType.OpenID)
                {
                    var openIdConfigure = await _context.OpenIdconfigure.FirstOrDefaultAsync(x => x.IdProvider == providerId);

                    if (openIdConfigure != null)
                    {
                        _context.OpenIdconfigure.Remove(openIdConfigure);
                        await _context.SaveChangesAsync();
                    }

                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes an authproviderId and returns it from the specified tenants Database (Default first)
        /// </summary>
        /// <param name="providerId">The providers ID</param>
        /// <returns>An DTO authprovider</returns>
        public async Task<AuthProviderDto> GetProviderAsync(int providerId)
        {
            AuthProvider provider = null;
            AuthProviderDto result = null;
            try
            {
                provider = await _context.AuthProvider.AsNoTracking().FirstOrDefaultAsync(p => p.Id == providerId);
                if (provider != null)
                {
                    // The DTO comes from the entity's explicit conversion; the OpenID settings and
                    // the decrypted secret are layered onto it afterwards.
                    result = (AuthProviderDto)provider;

                    if (provider.ProviderType == DbAuthProviderType.OpenID)
                    {
                        var openidConfigure = await _context.OpenIdconfigure.FirstOrDefaultAsync(x => x.IdProvider == providerId);
                        result.OpenIDConfiguration = openidConfigure;
                    }

                    // Decrypts with the same key expression that UpdateProviderAsync and
                    // CreateProviderAsync use for encryption, so secrets written by those methods
                    // round-trip here.
                    result.ClientSecret = Decrypt.WithAES(result.ClientSecret, Globals.GetString(Globals.lsb));
                    return result;
                }
            }
            catch (Exception)
            {
                // Recovery path: when a step after the load throws and the stored secret is
                // non-blank, the DTO built so far is handed to UpdateProviderAsync, which encrypts
                // its ClientSecret and saves it. If that save reports changes, the provider is
                // read again from scratch. If the provider was never loaded, the secret is blank
                // or the update saved nothing, the original exception is rethrown.
                if (provider != null && !string.IsNullOrWhiteSpace(provider.ClientSecret))
                {
                    var res = await UpdateProviderAsync(result);
                    if (res)
                    {
                        return await GetProviderAsync(providerId);
                    }
                }
                throw;
            }

            // Reached only when no provider has the given id.
            return null;
        }

        /// <summary>
        /// Get all Providers for selected tenant.
        /// </summary>
        /// <returns>List of DTO AuthProviders</returns>
        public async Task<IEnumerable<AuthProviderDto>> GetProvidersAsync()
        {
            // The whole table is materialised first, and the conversion to DTOs runs lazily in
            // memory when the result is enumerated. Secrets stay in their stored form here.
            return (await _context.AuthProvider.ToListAsync()).Select(p =>
            {
                return (AuthProviderDto)p;
            });
        }

        /// <summary>
        /// Takes a provider dto and a check whether that provider is in use or not
        /// </summary>
        /// <param name="provider">AuthoproviderDto object</param>
        /// <returns>True of providerType is in use else false</returns>
        public async Task<bool> CheckProviderInUseAsync(AuthProviderDto provider)
        {
            // Providers without a domain count as in use when any group child points at them by
            // ProviderId and has at least one GroupChildMapping row.
            if (provider.AdDomainId == null)
            {
                return _context.GroupChild.Any(x => x.ProviderId == provider.Id && x.GroupChildMapping.Any(y => y.IdGroupChild == x.Id));
            }

            // Providers with a domain are matched through the domain name rather than the provider
            // id, so every group child of that domain with a mapping counts.
            var domain = await _context.AdDomains.FirstOrDefaultAsync(x => x.Id == (int)provider.AdDomainId);
            return _context.GroupChild.Any(x => x.Domain == domain.Name && x.GroupChildMapping.Any(y => y.IdGroupChild == x.Id));
        }

        /// <summary>
        /// Takes a given AuthproviderDto and apply update in the specified tenants DB (Default first)
        /// </summary>
        /// <param name="provider">AuthproviderDTo object</param>
        /// <returns>True if succes else false</returns>
        public async Task<bool> UpdateProviderAsync(AuthProviderDto provider)
        {
            // A null icon means keep the stored one: it is copied from the current row so the full
            // update below does not overwrite it with null.
            if (provider.Icon == null)
            {
                var tempProvider = await _context.AuthProvider.AsNoTracking().FirstOrDefaultAsync(x => x.Id == provider.Id);
                if (tempProvider != null)
                {
                    provider.Icon = tempProvider.Icon;
                }
            }
            // The incoming secret is treated as plain text and encrypted before the update, so
            // callers must pass the decrypted value, as GetProviderAsync returns it.
            provider.ClientSecret = Encrypt.WithAES(provider.ClientSecret, Globals.GetString(Globals.lsb));
            // Update marks every column as modified, so every field of the DTO is written.
            _context.AuthProvider.Update((AuthProvider)provider);
            var changes = await _context.SaveChangesAsync();

            // The OpenID settings are replaced rather than edited: any existing row for the
            // provider is deleted and saved before the new one is added. This step assumes
            // OpenIDConfiguration is set for OpenID providers.
            if (provider.ProviderType == DtoAuthProviderType.OpenID)
            {
                provider.OpenIDConfiguration.IdProvider = provider.Id;
                var existingOpenIdConfigure = await _context.OpenIdconfigure.FirstOrDefaultAsync(x => x.IdProvider == provider.Id);
                if (existingOpenIdConfigure != null)
                {
                    _context.OpenIdconfigure.Remove(existingOpenIdConfigure);
                    await _context.SaveChangesAsync();
                    _context.OpenIdconfigure.Add(provider.OpenIDConfiguration);
                    await _context.SaveChangesAsync();
                }
                else
                {
                    _context.OpenIdconfigure.Add(provider.OpenIDConfiguration);
                    await _context.SaveChangesAsync();
                }

            }

            // The result reflects only the provider row save; the OpenID writes above do not
            // affect it.
            if (changes > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes a given AuthproviderDto and Add it to the selected tenant (Default first)
        /// </summary>
        /// <param name="providerDto">AuthproviderDto object to be added</param>
        /// <param name="tenantId">TenantId for the selected tenant</param>
        /// <returns>AuthproviderID</returns>
        public async Task<int> CreateProviderAsync(AuthProviderDto providerDto, int tenantId = 0)
        {
            // A positive tenantId switches the service to that tenant's database using its first
            // mapping; 0, the default, keeps the injected context.
            if (tenantId > 0)
            {
                var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                var db = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);
                // This replacement persists in the field for the rest of this instance's lifetime.
                _context = new FlowsterContext(db);
            }

            var provider = (AuthProvider)providerDto;

            if (provider != null)
            {
                // The secret is encrypted in place on the entity before it is added.
                provider.ClientSecret = Encrypt.WithAES(provider.ClientSecret, Globals.GetString(Globals.lsb));
                _context.AuthProvider.Add(provider);
                // Saving first lets EF fill in the generated provider Id, which the OpenID row
                // below needs as its IdProvider.
                await _context.SaveChangesAsync();

                if (provider.ProviderType == DbAuthProviderType.OpenID)
                {
                    providerDto.OpenIDConfiguration.IdProvider = provider.Id;
                    _context.OpenIdconfigure.Add(providerDto.OpenIDConfiguration);
                    await _context.SaveChangesAsync();
                }

                return provider.Id;
            }
            // -1 signals that the conversion produced no entity and nothing was written.
            return -1;
        }

        /// <summary>
        /// Get all providers without Full user details
        /// </summary>        
        /// <param name="tenantName">TenantName</param>
        /// <returns>List of authproviders</returns>
        public async Task<List<GetProviderTypeViewModel>> GetProvidersForTenantAsync(string tenantName)
        {
            // A blank tenant name is only accepted when exactly one tenant exists, in which case
            // that tenant is used; with zero or several tenants an empty list is returned.
            if (string.IsNullOrWhiteSpace(tenantName))
            {
                if(_flowsterMasterContext.Tenant.Count() == 1)
                {
                    Tenant tempTenant = await _flowsterMasterContext.Tenant.FirstOrDefaultAsync();
                    tenantName = tempTenant.Name;
                }
                else
                { 
                    return new List<GetProviderTypeViewModel>();
                }
            }

            List<GetProviderTypeViewModel> providers = new List<GetProviderTypeViewModel>();

            var tenant = await _flowsterMasterContext.Tenant.FirstOrDefaultAsync(t => t.Name == tenantName);
            if (tenant != null)
            {
                // Only the first database mapped to the tenant is used.
                var tenantMapping = _flowsterMasterContext.MappingTenantDatabase.Where(t => t.IdTenant == tenant.Id).Select(t => t.Database);
                var db = await tenantMapping.FirstOrDefaultAsync();

                // The context is created for this call and disposed afterwards, so the injected
                // context is unaffected.
                using (var context = new FlowsterContext(db))
                {
                    // Only providers flagged ShowProviderOnLogin are returned, projected to id,
                    // type number, tenant name, display name and icon; secrets are not selected.
                    providers = await context.AuthProvider.Where(p => p.ShowProviderOnLogin == true).Select(p => new GetProviderTypeViewModel(p.Id, (int)p.ProviderType, tenantName, p.DisplayName, p.Icon)).ToListAsync();
                }
            }

            return providers;
        }

        /// <summary>
        /// Get a provider by given provider type and specific tenants
        /// </summary>        
        /// <param name="providerVM">Object contains TenantName and ProviderType</param>
        /// <returns>Authprovider</returns>
        public async Task<AuthProviderDto> GetProviderForTenantByTypeAsync(GetProviderTypeViewModel providerVM)
        {
            AuthProviderDto provider = null;

            // Returns null when no tenant has the given name.
            var tenant = await _flowsterMasterContext.Tenant.FirstOrDefaultAsync(t => t.Name == providerVM.Tenant);
            if (tenant != null)
            {
                var tenantMapping = _flowsterMasterContext.MappingTenantDatabase.Where(t => t.IdTenant == tenant.Id).Select(t => t.Database);
                var db = await tenantMapping.FirstOrDefaultAsync();

                using (var context = new FlowsterContext(db))
                {
                    // The lookup is by the view model's Id; its provider type value is not used in
                    // the query.
                    var selectedProvider = await context.AuthProvider.FirstOrDefaultAsync(p => p.Id == providerVM.Id);
                    provider = (AuthProviderDto)selectedProvider;

                    // The secret is returned as stored, without decryption.
                    if (provider.ProviderType == DtoAuthProviderType.OpenID)
                    {
                        var openidConfigure = await context.OpenIdconfigure.FirstOrDefaultAsync(x => x.IdProvider == providerVM.Id);
                        provider.OpenIDConfiguration = openidConfigure;
                    }
                }
            }
            return provider;
        }

        /// <summary>
        /// Gets byte array from Icon column in authprovider table.
        /// </summary>
        /// <param name="id">Provider Id or type int</param>
        /// <returns>Byte Array</returns>
        public async Task<byte[]> GetProviderImageAsync(int id)
        {
            // Only the Icon column is selected, so the rest of the row is not loaded.
            var providerImage = await _context.AuthProvider.Where(a => a.Id == id).Select(a => a.Icon).FirstOrDefaultAsync();

            if (providerImage != null && providerImage.Length > 0)
            {
                return providerImage;
            }

            // Callers always get an array: a missing provider, a null icon or an empty icon all
            // yield a zero-length array.
            return new byte[0];
        }

        /// <summary>
        /// Takes in the provider's ID and updates the image in the DB.
        /// </summary>
        /// <param name="id">Provider id</param>
        /// <param name="image">Byte array - The image of the provider</param>
        /// <returns>True or False</returns>
        public async Task<bool> UpdateProviderImageAsync(int id, byte[] image)
        {
            // Loaded tracked, so setting Icon and saving writes the new bytes; a null image clears
            // the stored icon.
            var provider = await _context.AuthProvider.FirstOrDefaultAsync(a => a.Id == id);

            if (provider != null)
            {
                provider.Icon = image;

                _context.AuthProvider.Update(provider);

                await _context.SaveChangesAsync();

                // True means the provider existed and a save was issued, whatever row count the
                // save reported.
                return true;
            }

            return false;
        }
    }
}
