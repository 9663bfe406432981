/*
 * Finds service portal clients by hash and reads their named settings, either from the single
 * injected context or by searching every tenant's database in turn. Cross-tenant lookups open one
 * context per tenant through the tenants service and dispose of it before moving to the next. Each
 * method logs any exception under its own name through the logging service and then rethrows it,
 * so callers still see the failure.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;

namespace RALVIDOR.Flowster.ClientsManagementService
{
    public class ClientsManagementService : IClientsManagementService
    {
        /// <summary>
        /// Injected context used by the methods that stay within one database and do no tenant
        /// search.
        /// </summary>
        private FlowsterContext _flowsterContext;
        /// <summary>
        /// Supplies the tenant keys and builds a separate context for each tenant during
        /// cross-tenant searches.
        /// </summary>
        private ITenantsManagementService _tenantsManagement;
        private ILoggingService _loggingService;

        public ClientsManagementService(FlowsterContext flowsterContext, ITenantsManagementService tenantsManagement, ILoggingService loggingService)
        {
            _flowsterContext = flowsterContext;
            _tenantsManagement = tenantsManagement;
            _loggingService = loggingService;
        }

        public async Task<int> GetClientIDForHash(string clientHash)
        {
            ServicePortal? client;
            try
            {
                
                // Each entry's Key is passed as the tenant id, and the first tenant holding the
                // hash wins, so a hash repeated across tenants resolves to whichever tenant comes
                // first.
                foreach (var tenantConStrAndId in _tenantsManagement.GetTenantsConStringsAndIds())
                {
                    // The using block disposes of each tenant context before the next one is
                    // opened, and also when the method returns early from inside it.
                    using(var context = await _tenantsManagement.GetTenantContextForTenantId(tenantConStrAndId.Key))
                    {
                        client = await context.ServicePortal.FirstOrDefaultAsync(sp => sp.Hash == clientHash);
                        if (client != null)
                            return client.Id;
                    }
                }

                // -1 tells the caller that no tenant has a portal with this hash.
                return -1;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(GetClientIDForHash)}()", ex);
                throw ex;
            }
        }

        public async Task<string> GetClientSettingValue(int clientID, string clientSettingName)
        {
            try
            {
                var setting = await _flowsterContext.ServicePortalSetting.FirstOrDefaultAsync(p => p.IdServicePortal == clientID && p.Name == clientSettingName);
                // An empty string is returned both when no setting row matches and when the row's
                // Value is null, so callers cannot tell the two cases apart.
                return setting?.Value ?? "";
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(GetClientSettingValue)}()", ex);
                throw ex;
            }
        }

        public async Task<string> GetClientSettingValueByHash(string clientHash, string clientSettingName)
        {
            ServicePortal? client;
            try
            {
                foreach (var tenantConStrAndId in _tenantsManagement.GetTenantsConStringsAndIds())
                {
                    using (var context = await _tenantsManagement.GetTenantContextForTenantId(tenantConStrAndId.Key))
                    {
                        client = await context.ServicePortal.FirstOrDefaultAsync(sp => sp.Hash == clientHash);
                        // A tenant without the hash is skipped, but once the hash is found the
                        // search stops in that tenant.
                        if (client == null)
                            continue;
                        // The setting is read through the same tenant context that held the
                        // client, so client.Id is matched against settings in that same database.
                        var setting = await context.ServicePortalSetting.FirstOrDefaultAsync(p => p.IdServicePortal == client.Id && p.Name == clientSettingName);
                        // If the tenant that has the client lacks this setting, "" is returned
                        // without checking later tenants.
                        return setting?.Value ?? "";
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(GetClientSettingValueByHash)}()", ex);
                throw ex;
            }
        }

        public async Task<List<ServicePortal>> GetClients()
        {
            try
            {
                //Getting clients only in the current context (matching the current tenant)
                return await _flowsterContext.ServicePortal.ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(GetClients)}()", ex);
                throw ex;
            }
        }

        public async Task<string> GetCurrentTenantClientSettingValueByHash(string clientHash, string clientSettingName)
        {
            try
            {
                // Unlike GetClientSettingValueByHash, only the injected context is searched, so a
                // hash that exists only in another tenant yields "".
                var client = await _flowsterContext.ServicePortal.FirstOrDefaultAsync(sp => sp.Hash == clientHash);

                if (client != null)
                {
                    var setting = await _flowsterContext.ServicePortalSetting.FirstOrDefaultAsync(p => p.IdServicePortal == client.Id && p.Name == clientSettingName);
                    return setting?.Value ?? "";
                }
                return "";
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(GetCurrentTenantClientSettingValueByHash)}()", ex);
                throw ex;
            }
        }
    }
}
