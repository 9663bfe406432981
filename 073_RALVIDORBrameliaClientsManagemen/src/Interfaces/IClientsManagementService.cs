/*
 * Contract for finding clients by hash or id and reading their named string settings, either in
 * one context or across tenants.
 */
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ClientsManagementService.Interfaces
{
    public interface IClientsManagementService
    {
        /// <summary>
        /// Resolves to -1 when no tenant has the hash.
        /// </summary>
        public Task<int> GetClientIDForHash(string clientHash);
        public Task<string> GetClientSettingValue(int clientID, string clientSettingName);
        public Task<string> GetClientSettingValueByHash(string clientHash, string clientSettingName);
        public Task<string> GetCurrentTenantClientSettingValueByHash(string clientHash, string clientSettingName);
        public Task<List<ServicePortal>> GetClients();
    }
}
