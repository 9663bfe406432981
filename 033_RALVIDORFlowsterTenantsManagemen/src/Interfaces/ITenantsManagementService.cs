namespace RALVIDOR.Flowster.TenantsManagementService.Interfaces
{
    using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
    using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface ITenantsManagementService
    {
        /// <summary>
        /// Gets the logo image by tenant.
        /// </summary>
        /// <param name="Id">The identifier.</param>
        /// <returns></returns>
        Task<byte[]> GetLogoByTenantId(int Id);

        /// <summary>
        /// Gets the tenants for the specified loggedInUser in its domain.
        /// </summary>
        /// <param name="loggedInUser">The logged in user.</param>
        /// <param name="domain">The domain.</param>
        /// <returns></returns>
        Task<List<Tenant>> GetTenantsForUser(string loggedInUser, string domain);

        /// <summary>
        /// Gets all tenant dtos for user in the specified domain.
        /// </summary>
        /// <param name="loggedInUser">The logged in user.</param>
        /// <param name="domain">The domain.</param>
        /// <returns></returns>
        Task<List<TenantDto>> GetTenantDtosForUser(string loggedInUser, string domain);

        /// <summary>
        /// Gets the tenants constrings aand ids.
        /// </summary>
        /// <returns></returns>
        Dictionary<int, string> GetTenantsConStringsAndIds();

        /// <summary>
        /// Gets the flowster context for tenant identifier.
        /// </summary>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <returns></returns>
        Task<FlowsterContext> GetTenantContextForTenantId(int tenantId);

        /// <summary>
        /// Gets all tenants.
        /// </summary>
        /// <returns></returns>
        Task<List<Tenant>> GetAllTenants();

        /// <summary>
        /// Verifies the access.
        /// </summary>
        /// <param name="sAMAccount">The s am account.</param>
        /// <param name="domain">The domain.</param>
        /// <returns></returns>
        Task<bool> VerifyAccess(string sAMAccount, string domain);

        /// <summary>
        /// Gets the centralized repository path.
        /// </summary>
        /// <returns></returns>
        Task<string> GetCentralizedRepositoryPath();

        /// <summary>
        /// Adds users with specified tenant id to be able to login to this tenant
        /// </summary>
        /// <param name="users">The users.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <returns></returns>
        Task<bool> AddTenantUsersMapping(List<UserDto> users, int tenantId);

        /// <summary>
        /// Adds groups with specified tenant id to be able to login to this tenant
        /// </summary>
        /// <param name="groups">The groups.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <returns></returns>
        Task<bool> AddTenantGroupsMapping(List<Group> groups, int tenantId);

        /// <summary>
        /// Removes the user from tenant.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <param name="requesterUser">The requester user.</param>
        /// <param name="requesterDomain">The requester domain.</param>
        /// <returns></returns>
        Task<bool> RemoveUserFromTenant(UserDto user, int tenantId, string requesterUser, string requesterDomain);

        /// <summary>
        /// Removes the group from tenant.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <param name="requesterUser">The requester user.</param>
        /// <param name="requesterDomain">The requester domain.</param>
        /// <returns></returns>
        Task<bool> RemoveGroupFromTenant(Group group, int tenantId, string requesterUser, string requesterDomain);

        /// <summary>
        /// Gets the tenant dtos from tenants list.
        /// </summary>
        /// <param name="tenants">The tenants.</param>
        /// <returns></returns>
        Task<List<TenantDto>> GetTenantDtosFromTenantsList(List<Tenant> tenants);

        /// <summary>
        /// Gets the unassigned tenant agents.
        /// </summary>
        /// <returns></returns>
        Task<List<Agents>> GetUnassignedAgents();

        /// <summary>
        /// Adds the tenant.
        /// </summary>
        /// <param name="tenantName">Name of the tenant.</param>
        /// <param name="databaseDto">The database dto.</param>
        /// <param name="image">The logo.</param>
        /// <param name="config">The config.</param>
        /// <returns>The add status (see enumeration below).</returns>
        ///
        /// -1 - Couldn't create the DB for database exception.
        ///  0 - Tenant already exists.
        ///  1 - Database is not accessible.
        ///  2 - Successfully added.
        Task<int> AddTenant(string tenantName, Database databaseDto, byte[] image = null, SqlConfigurationDto config = null);

        /// <summary>
        /// Deletes the tenant.
        /// </summary>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <returns></returns>
        Task<TenantDatabaseEnum> DeleteTenant(int tenantId);

        /// <summary>
        /// Adds the tenant agent mapping.
        /// </summary>
        /// <param name="agentToMap">The agent to map.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <returns></returns>
        Task<bool> AddTenantAgentMapping(Agents agentToMap, int tenantId);

        /// <summary>
        /// Removes the tenant agent mapping.
        /// </summary>
        /// <param name="agentId">The agent identifier.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <returns></returns>
        Task<bool> RemoveTenantAgentMapping(int agentId, int tenantId);

        /// <summary>
        /// Gets SQL data sources.
        /// </summary>
        /// <returns></returns>
        Task<List<string>> GetDataSources();

        /// <summary>
        /// Validates the new tenant database connection.
        /// </summary>
        /// <param name="newTenant">The new tenant.</param>
        /// <returns></returns>
        Task<TenantDatabaseEnum> ValidateNewTenantDatabaseConnection(NewTenantDatabaseConnectionVM newTenant);

        /// <summary>
        /// Gets the SQL configuration dto.
        /// </summary>
        /// <param name="newTenant">The new tenant.</param>
        /// <returns></returns>
        Task<SqlConfigurationDto> GetSqlConfigurationDto(NewTenantDatabaseConnectionVM newTenant);

        /// <summary>
        /// Gets the SQL databases using the credential from <paramref name="newTenant"/> and its SqlConfigurationDto
        /// </summary>
        /// <param name="newTenant">The new tenant.</param>
        /// <returns></returns>
        Task<List<string>> GetSQLDatabases(NewTenantDatabaseConnectionVM newTenant);

        /// <summary>
        /// Tests the LDAP connection.
        /// </summary>
        /// <param name="ldapConnection">The LDAP connection.</param>
        /// <returns></returns>
        bool TestLdapConnection(LdapConnectionVM ldapConnection);

        /// <summary>
        /// Tests the tenant database connection.
        /// </summary>
        /// <param name="tenantDto">The tenant dto.</param>
        /// <returns>
        /// OK - if connection is ok </returns>
        string TestTenantDbConnection(TenantDto tenantDto);

        /// <summary>
        /// Informations the save changes.
        /// </summary>
        /// <param name="tenantDto">The tenant dto.</param>
        /// <returns></returns>
        Task<string> InformationSaveChanges(TenantDto tenantDto);

        /// <summary>
        /// Gets the tenant name by primary key
        /// </summary>
        /// <param name="id">The tenant id.</param>
        /// <returns></returns>
        Task<string> GetTenantNameById(int id);

        /// <summary>
        /// Gets the tenant id by name
        /// </summary>
        /// <param name="name">the Tenant name</param>
        /// <returns></returns>
        Task<int?> GetTenantIdByName(string name);

        /// <summary>
        /// Toggles the is master for tenant user.
        /// </summary>
        /// <param name="userId">The user database identifier.</param>
        Task<bool> ToggleIsMasterForTenantUser(int userId);

        /// <summary>
        /// Checks if database object exist.
        /// </summary>
        /// <param name="databaseDto">The database dto.</param>
        Task<bool> DbTenantExists(DatabaseDto databaseDto);

        /// <summary>
        /// Tables the exists.
        /// </summary>
        /// <param name="tenantDto">The tenant dto.</param>
        Task<bool> TableExists(TenantDto tenantDto);

        /// <summary>
        /// Clears the tenants connection string and ids cache.
        /// </summary>
        void ClearTenantsConStringsAndIdsCache();
    }
}
