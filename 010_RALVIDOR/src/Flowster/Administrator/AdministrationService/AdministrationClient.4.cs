/*
 * Sends administration operations to a remote service through the WCF channel that
 * System.ServiceModel.ClientBase creates and holds for this client instance. Every member is a
 * one-line pass-through: it hands its arguments to base.Channel unchanged and in the same order,
 * and returns the channel's result or lets the channel's exception through. Most operations come
 * in pairs: a blocking form, and an Async form that returns the channel's Task without awaiting
 * it. The channel is the only state the members share, so the client's communication state applies
 * to every call alike. Once a call faults the channel, later calls on the same instance fail too,
 * and the usual WCF practice is to abort it and build a new client.
 */
namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    using System;
    
    
    public partial class AdministrationClient : System.ServiceModel.ClientBase<IAdministration>, IAdministration {
        
        /// <summary>
        /// Hands back the channel's task itself rather than awaiting it, so no continuation is
        /// captured here. A fault the service reports through the task shows up only when the
        /// caller awaits or inspects it. An exception the channel throws while starting the call,
        /// for example because the client is already faulted, is thrown here at once, because this
        /// method is not async.
        /// </summary>
        public System.Threading.Tasks.Task<bool> UpdateAgentAsync(CAgent agent, int tenantId, string token) {
            return base.Channel.UpdateAgentAsync(agent, tenantId, token);
        }
        
        /// <summary>
        /// oldName travels beside the setting object as a separate string. This client never
        /// compares the two, so the service decides what a mismatch means. The call blocks until
        /// the reply arrives or the binding's send timeout expires; a timeout surfaces as an
        /// exception, not as false.
        /// </summary>
        public bool UpdateAgentSetting(CAgentSetting setting, string oldName, int tenantId, string token) {
            return base.Channel.UpdateAgentSetting(setting, oldName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateAgentSettingAsync(CAgentSetting setting, string oldName, int tenantId, string token) {
            return base.Channel.UpdateAgentSettingAsync(setting, oldName, tenantId, token);
        }
        
        /// <summary>
        /// Nothing is cached here, so each call is a full round trip. The returned list is a fresh
        /// object built from the reply, so changing it affects only the caller's copy.
        /// </summary>
        public System.Collections.Generic.List<CClient> GetClientsData(int tenantId, string token) {
            return base.Channel.GetClientsData(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CClient>> GetClientsDataAsync(int tenantId, string token) {
            return base.Channel.GetClientsDataAsync(tenantId, token);
        }
        
        /// <summary>
        /// Unlike most members, this one sends no token argument, only the flag and the tenant id.
        /// The bool returned is the service's own answer, passed through untouched.
        /// </summary>
        public bool SetDebugMode(bool debugMode, int tenantId) {
            return base.Channel.SetDebugMode(debugMode, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> SetDebugModeAsync(bool debugMode, int tenantId) {
            return base.Channel.SetDebugModeAsync(debugMode, tenantId);
        }
        
        /// <summary>
        /// The client is chosen by a numeric id, not by a hash or a name. GetClientIDForHash and
        /// GetClientIDForName return int values that a caller can feed in here, at the cost of one
        /// extra round trip each.
        /// </summary>
        public string GetClientSettingValue(int clientID, string clientSettingName, int tenantId, string token) {
            return base.Channel.GetClientSettingValue(clientID, clientSettingName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetClientSettingValueAsync(int clientID, string clientSettingName, int tenantId, string token) {
            return base.Channel.GetClientSettingValueAsync(clientID, clientSettingName, tenantId, token);
        }
        
        /// <summary>
        /// Sends only the hash and the token, with no tenant id, unlike GetClientIDForName below.
        /// Whatever int the service returns, including any not-found value, reaches the caller
        /// unchanged, because no check is made here.
        /// </summary>
        public int GetClientIDForHash(string clientHash, string token) {
            return base.Channel.GetClientIDForHash(clientHash, token);
        }
        
        public System.Threading.Tasks.Task<int> GetClientIDForHashAsync(string clientHash, string token) {
            return base.Channel.GetClientIDForHashAsync(clientHash, token);
        }
        
        /// <summary>
        /// Takes a tenant id as well as the name, so the same name under two tenants is resolved by
        /// the tenantId argument the caller passes.
        /// </summary>
        public int GetClientIDForName(string clientName, int tenantId, string token) {
            return base.Channel.GetClientIDForName(clientName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetClientIDForNameAsync(string clientName, int tenantId, string token) {
            return base.Channel.GetClientIDForNameAsync(clientName, tenantId, token);
        }
        
        /// <summary>
        /// Identifies the setting by client hash, agent hash and setting name, which are three
        /// adjacent string parameters. Swapping any two of them still compiles and simply sends a
        /// different lookup, so callers must keep the positional order.
        /// </summary>
        public string GetAgentSetting(string clientHash, string agentHash, string settingName, int tenantId, string token) {
            return base.Channel.GetAgentSetting(clientHash, agentHash, settingName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetAgentSettingAsync(string clientHash, string agentHash, string settingName, int tenantId, string token) {
            return base.Channel.GetAgentSettingAsync(clientHash, agentHash, settingName, tenantId, token);
        }
        
        /// <summary>
        /// sGroup and domain are sent as given. No trimming or case folding happens on this side,
        /// so any normalisation of the group name is up to the service.
        /// </summary>
        public System.Collections.Generic.List<string> GetUsersInGroup(string sGroup, string domain, int tenantId, string token) {
            return base.Channel.GetUsersInGroup(sGroup, domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetUsersInGroupAsync(string sGroup, string domain, int tenantId, string token) {
            return base.Channel.GetUsersInGroupAsync(sGroup, domain, tenantId, token);
        }
        
        /// <summary>
        /// Five of the seven parameters are strings (requester, owner, share_name, accessType,
        /// link), so a misordered call compiles silently. No token is passed, only the tenant id.
        /// The DateTime goes through the data contract serializer as given, without any conversion
        /// to UTC here.
        /// </summary>
        public bool SaveRequestData(string requester, string owner, System.DateTime timestamp, string share_name, string accessType, string link, int tenantId) {
            return base.Channel.SaveRequestData(requester, owner, timestamp, share_name, accessType, link, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> SaveRequestDataAsync(string requester, string owner, System.DateTime timestamp, string share_name, string accessType, string link, int tenantId) {
            return base.Channel.SaveRequestDataAsync(requester, owner, timestamp, share_name, accessType, link, tenantId);
        }
        
        /// <summary>
        /// Carries only the tenant id and the token. The bool is the service's result; a transport
        /// failure arrives as an exception, not as false.
        /// </summary>
        public bool UpdateGroupChildNames(int tenantId, string token) {
            return base.Channel.UpdateGroupChildNames(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateGroupChildNamesAsync(int tenantId, string token) {
            return base.Channel.UpdateGroupChildNamesAsync(tenantId, token);
        }
        
        /// <summary>
        /// Writes the per-tenant connection string. The value is forwarded verbatim and without a
        /// token; SetMasterConnectionStringForSql below is the form that takes no tenant id at all.
        /// </summary>
        public bool SetConnectionStringForSql(string setValue, int tenantId) {
            return base.Channel.SetConnectionStringForSql(setValue, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> SetConnectionStringForSqlAsync(string setValue, int tenantId) {
            return base.Channel.SetConnectionStringForSqlAsync(setValue, tenantId);
        }
        
        /// <summary>
        /// The master variant takes only the value, so the service alone decides where it is
        /// stored. Nothing here checks that the string is a valid connection string before it is
        /// sent.
        /// </summary>
        public bool SetMasterConnectionStringForSql(string setValue) {
            return base.Channel.SetMasterConnectionStringForSql(setValue);
        }
        
        public System.Threading.Tasks.Task<bool> SetMasterConnectionStringForSqlAsync(string setValue) {
            return base.Channel.SetMasterConnectionStringForSqlAsync(setValue);
        }
        
        /// <summary>
        /// Takes no arguments, not even a tenant id, even though its setter
        /// SetConnectionStringForSql is tenant-scoped. Which value comes back is therefore decided
        /// entirely by the service.
        /// </summary>
        public string GetConnectionStringForSql() {
            return base.Channel.GetConnectionStringForSql();
        }
        
        public System.Threading.Tasks.Task<string> GetConnectionStringForSqlAsync() {
            return base.Channel.GetConnectionStringForSqlAsync();
        }
        
        /// <summary>
        /// Read counterpart of SetMasterConnectionStringForSql. Like it, it carries no tenant or
        /// token.
        /// </summary>
        public string GetMasterConnectionString() {
            return base.Channel.GetMasterConnectionString();
        }
        
        public System.Threading.Tasks.Task<string> GetMasterConnectionStringAsync() {
            return base.Channel.GetMasterConnectionStringAsync();
        }
        
        /// <summary>
        /// The key is the SETTING enum rather than a free string, so only members of that enum can
        /// be asked for. SetSettingValue further down is the matching write and uses the same key
        /// type plus the tenant id and token.
        /// </summary>
        public string GetSettingValue(SETTING settingName, int tenantId, string token) {
            return base.Channel.GetSettingValue(settingName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetSettingValueAsync(SETTING settingName, int tenantId, string token) {
            return base.Channel.GetSettingValueAsync(settingName, tenantId, token);
        }
        
        /// <summary>
        /// Sends the JWT string as ordinary message data. It is separate from the per-call token
        /// strings that most other members pass explicitly.
        /// </summary>
        public bool SetJWTToken(string jwt) {
            return base.Channel.SetJWTToken(jwt);
        }
        
        public System.Threading.Tasks.Task<bool> SetJWTTokenAsync(string jwt) {
            return base.Channel.SetJWTTokenAsync(jwt);
        }
        
        /// <summary>
        /// Takes no arguments; the string returned is whatever the service holds, passed through
        /// without parsing or validation here.
        /// </summary>
        public string GetJWTToken() {
            return base.Channel.GetJWTToken();
        }
        
        public System.Threading.Tasks.Task<string> GetJWTTokenAsync() {
            return base.Channel.GetJWTTokenAsync();
        }
        
        /// <summary>
        /// Returns an ADDomain object built from the reply for the given domain string. The client
        /// does not cache it, so repeated calls each query the service.
        /// </summary>
        public ADDomain GetLDAPValue(string domain, int tenantId, string token) {
            return base.Channel.GetLDAPValue(domain, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<ADDomain> GetLDAPValueAsync(string domain, int tenantId, string token) {
            return base.Channel.GetLDAPValueAsync(domain, tenantId, token);
        }
        
        /// <summary>
        /// Write pair of GetSettingValue, keyed by the same SETTING enum. settingValue is always
        /// sent as a string, so any typed value must be converted by the caller first.
        /// </summary>
        public bool SetSettingValue(SETTING settingName, string settingValue, int tenantId, string token) {
            return base.Channel.SetSettingValue(settingName, settingValue, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SetSettingValueAsync(SETTING settingName, string settingValue, int tenantId, string token) {
            return base.Channel.SetSettingValueAsync(settingName, settingValue, tenantId, token);
        }
        
        /// <summary>
        /// Keyed by fullusername and tenant id, with no token. Together with GetUserColor and
        /// DeleteUserColorSettings it makes up the colour-setting trio, all three sharing that
        /// token-free shape.
        /// </summary>
        public bool AddOrUpdateUserColor(string fullusername, string color, int tenantId) {
            return base.Channel.AddOrUpdateUserColor(fullusername, color, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> AddOrUpdateUserColorAsync(string fullusername, string color, int tenantId) {
            return base.Channel.AddOrUpdateUserColorAsync(fullusername, color, tenantId);
        }
        
        /// <summary>
        /// Scoped only by tenant id, with no user name argument, so the whole tenant's colour
        /// settings are the target, not a single user's.
        /// </summary>
        public bool DeleteUserColorSettings(int tenantId) {
            return base.Channel.DeleteUserColorSettings(tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteUserColorSettingsAsync(int tenantId) {
            return base.Channel.DeleteUserColorSettingsAsync(tenantId);
        }
        
        /// <summary>
        /// Takes the same fullusername string used by AddOrUpdateUserColor, so callers must build
        /// it the same way for a lookup to match.
        /// </summary>
        public string GetUserColor(string fullusername, int tenantId) {
            return base.Channel.GetUserColor(fullusername, tenantId);
        }
        
        public System.Threading.Tasks.Task<string> GetUserColorAsync(string fullusername, int tenantId) {
            return base.Channel.GetUserColorAsync(fullusername, tenantId);
        }
        
        /// <summary>
        /// Returns a LicenseInfo object built from the reply. Each call reaches the service again,
        /// because no result is kept on this client.
        /// </summary>
        public LicenseInfo GetLicense(int tenantId, string token) {
            return base.Channel.GetLicense(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<LicenseInfo> GetLicenseAsync(int tenantId, string token) {
            return base.Channel.GetLicenseAsync(tenantId, token);
        }
        
        /// <summary>
        /// Has no result to return. Any exception the channel raises during the call propagates
        /// straight to the caller.
        /// </summary>
        public void ActivateDCenterLicense(int tenantId, string token) {
            base.Channel.ActivateDCenterLicense(tenantId, token);
        }
        
        public System.Threading.Tasks.Task ActivateDCenterLicenseAsync(int tenantId, string token) {
            return base.Channel.ActivateDCenterLicenseAsync(tenantId, token);
        }
        
        /// <summary>
        /// Checks licensing by tenant id and token only. Use it together with
        /// ActivateDCenterLicense, which takes the same two arguments.
        /// </summary>
        public bool IsDCenterLicensed(int tenantId, string token) {
            return base.Channel.IsDCenterLicensed(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> IsDCenterLicensedAsync(int tenantId, string token) {
            return base.Channel.IsDCenterLicensedAsync(tenantId, token);
        }
        
        /// <summary>
        /// dependencies is sent as a single string. Any list inside it must already be joined into
        /// one string by the caller, because nothing here splits or formats it.
        /// </summary>
        public bool IsDCenterDependent(string dependencies, int tenantId, string token) {
            return base.Channel.IsDCenterDependent(dependencies, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> IsDCenterDependentAsync(string dependencies, int tenantId, string token) {
            return base.Channel.IsDCenterDependentAsync(dependencies, tenantId, token);
        }
        
        /// <summary>
        /// The license body travels inline in the request as one string. A very large body is
        /// therefore bounded by the binding's message size quotas, and the string reply is passed
        /// back unchanged.
        /// </summary>
        public string TestLicenseFile(string licenseBody, int tenantId, string token) {
            return base.Channel.TestLicenseFile(licenseBody, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> TestLicenseFileAsync(string licenseBody, int tenantId, string token) {
            return base.Channel.TestLicenseFileAsync(licenseBody, tenantId, token);
        }
        
        /// <summary>
        /// Nine positional arguments; six adjacent strings run from runtimeGroup to returnString,
        /// including user and password, so a swapped pair compiles and is sent as is. The
        /// credentials go over whatever security the binding is set up with; this method adds none
        /// of its own.
        /// </summary>
        public string InsertRuntimeBinding(int runtimeType, string runtimeGroup, string runtimeEndpoint, string user, string password, string domain, string returnString, int tenantId, string token) {
            return base.Channel.InsertRuntimeBinding(runtimeType, runtimeGroup, runtimeEndpoint, user, password, domain, returnString, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> InsertRuntimeBindingAsync(int runtimeType, string runtimeGroup, string runtimeEndpoint, string user, string password, string domain, string returnString, int tenantId, string token) {
            return base.Channel.InsertRuntimeBindingAsync(runtimeType, runtimeGroup, runtimeEndpoint, user, password, domain, returnString, tenantId, token);
        }
        
        /// <summary>
        /// A binding is removed by its endpoint string alone, within the given tenant, so the
        /// endpoint must match the one sent to InsertRuntimeBinding.
        /// </summary>
        public bool RemoveRuntimeBinding(string endpoint, int tenantId, string token) {
            return base.Channel.RemoveRuntimeBinding(endpoint, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveRuntimeBindingAsync(string endpoint, int tenantId, string token) {
            return base.Channel.RemoveRuntimeBindingAsync(endpoint, tenantId, token);
        }
        
        /// <summary>
        /// Returns the installer as a string; any decoding or writing it to disk is left to the
        /// caller.
        /// </summary>
        public string GetRuntimeBindingsInstaller(int tenantId, string token) {
            return base.Channel.GetRuntimeBindingsInstaller(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> GetRuntimeBindingsInstallerAsync(int tenantId, string token) {
            return base.Channel.GetRuntimeBindingsInstallerAsync(tenantId, token);
        }
        
        /// <summary>
        /// Returns a KeyValuePair&lt;int, int&gt;, which is a struct and so never null. Which id
        /// the service puts in Key and which in Value is fixed on the service side; this client
        /// passes the pair on untouched. No token is sent.
        /// </summary>
        public System.Collections.Generic.KeyValuePair<int, int> GetWfIdsForName(string filename, int tenantId) {
            return base.Channel.GetWfIdsForName(filename, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.KeyValuePair<int, int>> GetWfIdsForNameAsync(string filename, int tenantId) {
            return base.Channel.GetWfIdsForNameAsync(filename, tenantId);
        }
        
        /// <summary>
        /// Takes and returns nothing. Its only visible effect from here is a round trip, and any
        /// channel exception propagates.
        /// </summary>
        public void UpdateTenantsList() {
            base.Channel.UpdateTenantsList();
        }
        
        public System.Threading.Tasks.Task UpdateTenantsListAsync() {
            return base.Channel.UpdateTenantsListAsync();
        }
        
        /// <summary>
        /// Tenant-wide checks such as this one take a user account and a domain instead of a tenant
        /// id and a token.
        /// </summary>
        public bool UserHasRightsToChangeTenantDb(string userAcc, string domain) {
            return base.Channel.UserHasRightsToChangeTenantDb(userAcc, domain);
        }
        
        public System.Threading.Tasks.Task<bool> UserHasRightsToChangeTenantDbAsync(string userAcc, string domain) {
            return base.Channel.UserHasRightsToChangeTenantDbAsync(userAcc, domain);
        }
        
        /// <summary>
        /// Same arguments as UserHasRightsToChangeTenantDb, so the count is worked out by the
        /// service for that user and domain.
        /// </summary>
        public int GetTenantsCount(string userAcc, string domain) {
            return base.Channel.GetTenantsCount(userAcc, domain);
        }
        
        public System.Threading.Tasks.Task<int> GetTenantsCountAsync(string userAcc, string domain) {
            return base.Channel.GetTenantsCountAsync(userAcc, domain);
        }
        
        /// <summary>
        /// Checks by name only, with no tenant, user or token. A true or false from a pre-check can
        /// be out of date by the time AddTenant is called.
        /// </summary>
        public bool TenantNameExists(string name) {
            return base.Channel.TenantNameExists(name);
        }
        
        public System.Threading.Tasks.Task<bool> TenantNameExistsAsync(string name) {
            return base.Channel.TenantNameExistsAsync(name);
        }
        
        /// <summary>
        /// Same arguments as GetTenants below but a different element type (CTenant instead of
        /// Tenant_DTO). Callers must pick the member whose element type they need, since the two
        /// are not interchangeable.
        /// </summary>
        public System.Collections.Generic.List<CTenant> GetTenantsList(string loggedUser, string domain) {
            return base.Channel.GetTenantsList(loggedUser, domain);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CTenant>> GetTenantsListAsync(string loggedUser, string domain) {
            return base.Channel.GetTenantsListAsync(loggedUser, domain);
        }
        
        /// <summary>
        /// Returns Tenant_DTO items for the same user and domain inputs as GetTenantsList.
        /// </summary>
        public System.Collections.Generic.List<Tenant_DTO> GetTenants(string loggedUser, string domain) {
            return base.Channel.GetTenants(loggedUser, domain);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Tenant_DTO>> GetTenantsAsync(string loggedUser, string domain) {
            return base.Channel.GetTenantsAsync(loggedUser, domain);
        }
        
        /// <summary>
        /// Takes only a token and returns a map from int to string. GetTenantsByName below has
        /// exactly the same signature, so the compiler will not catch a call to the wrong one.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> GetAllTenants(string token) {
            return base.Channel.GetAllTenants(token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> GetAllTenantsAsync(string token) {
            return base.Channel.GetAllTenantsAsync(token);
        }
        
        /// <summary>
        /// Same shape as GetAllTenants; what sets it apart is decided by the service, not by
        /// anything on this side.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> GetTenantsByName(string token) {
            return base.Channel.GetTenantsByName(token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> GetTenantsByNameAsync(string token) {
            return base.Channel.GetTenantsByNameAsync(token);
        }
        
        /// <summary>
        /// Returns Nullable&lt;int&gt;, so callers must check HasValue first. Reading Value on an
        /// empty result throws InvalidOperationException.
        /// </summary>
        public System.Nullable<int> GetTenantIdByName(string name, string token) {
            return base.Channel.GetTenantIdByName(name, token);
        }
        
        public System.Threading.Tasks.Task<System.Nullable<int>> GetTenantIdByNameAsync(string name, string token) {
            return base.Channel.GetTenantIdByNameAsync(name, token);
        }
        
        /// <summary>
        /// Unlike most members, the token comes first and the tenant id last. Positional callers
        /// copying the order of a neighbouring method can swap them without a compile error when
        /// the types line up.
        /// </summary>
        public int InsertAgentForTenant(string token, string agentName, string endpoint, int tenantId) {
            return base.Channel.InsertAgentForTenant(token, agentName, endpoint, tenantId);
        }
        
        public System.Threading.Tasks.Task<int> InsertAgentForTenantAsync(string token, string agentName, string endpoint, int tenantId) {
            return base.Channel.InsertAgentForTenantAsync(token, agentName, endpoint, tenantId);
        }
        
        /// <summary>
        /// Same argument order and types as InsertAgentForTenant, so switching between the two is
        /// only a change of method name. The int returned is the service's reply.
        /// </summary>
        public int InsertLinuxAgentForTenant(string token, string agentName, string endpoint, int tenantId) {
            return base.Channel.InsertLinuxAgentForTenant(token, agentName, endpoint, tenantId);
        }
        
        public System.Threading.Tasks.Task<int> InsertLinuxAgentForTenantAsync(string token, string agentName, string endpoint, int tenantId) {
            return base.Channel.InsertLinuxAgentForTenantAsync(token, agentName, endpoint, tenantId);
        }
        
        /// <summary>
        /// Takes the token and an agent id but no tenant id, so the agent is found by its id alone.
        /// </summary>
        public bool DeleteAgentFromTenantMaster(string token, int agentId) {
            return base.Channel.DeleteAgentFromTenantMaster(token, agentId);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteAgentFromTenantMasterAsync(string token, int agentId) {
            return base.Channel.DeleteAgentFromTenantMasterAsync(token, agentId);
        }
        
        /// <summary>
        /// Only a token is sent. The string returned is the service's reply and is not parsed here,
        /// so callers must read it to learn the outcome.
        /// </summary>
        public string DropTenantsDBs(string token) {
            return base.Channel.DropTenantsDBs(token);
        }
        
        public System.Threading.Tasks.Task<string> DropTenantsDBsAsync(string token) {
            return base.Channel.DropTenantsDBsAsync(token);
        }
        
        /// <summary>
        /// The whole user list is serialized into one request. A large list can exceed the
        /// binding's message size quota and fail as a communication exception, not as a false
        /// result.
        /// </summary>
        public bool SetUsersForTenant(System.Collections.Generic.List<User_DTO> users, int tenantId) {
            return base.Channel.SetUsersForTenant(users, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> SetUsersForTenantAsync(System.Collections.Generic.List<User_DTO> users, int tenantId) {
            return base.Channel.SetUsersForTenantAsync(users, tenantId);
        }
        
        /// <summary>
        /// Sends a single User_DTO plus the tenant id, with no token. The DTO is serialized as it
        /// is, so only its serialized members reach the service.
        /// </summary>
        public bool RemoveUserFromTenant(User_DTO user, int tenantId) {
            return base.Channel.RemoveUserFromTenant(user, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveUserFromTenantAsync(User_DTO user, int tenantId) {
            return base.Channel.RemoveUserFromTenantAsync(user, tenantId);
        }
        
        /// <summary>
        /// Takes no arguments. It feeds AddAgentTenantMapping, which takes the same Agents_DTO type
        /// back together with a tenant id.
        /// </summary>
        public System.Collections.Generic.List<Agents_DTO> GetUnassignedAgents() {
            return base.Channel.GetUnassignedAgents();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Agents_DTO>> GetUnassignedAgentsAsync() {
            return base.Channel.GetUnassignedAgentsAsync();
        }
        
        /// <summary>
        /// Takes the full Agents_DTO object, whereas RemoteAgentTenantMapping below takes only an
        /// agent id. A caller holding just the id cannot use this member directly.
        /// </summary>
        public bool AddAgentTenantMapping(Agents_DTO agent, int tenantId) {
            return base.Channel.AddAgentTenantMapping(agent, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> AddAgentTenantMappingAsync(Agents_DTO agent, int tenantId) {
            return base.Channel.AddAgentTenantMappingAsync(agent, tenantId);
        }
        
        /// <summary>
        /// Keyed by agent id and tenant id, both ints side by side, so swapping them compiles
        /// silently.
        /// </summary>
        public bool RemoteAgentTenantMapping(int agentId, int tenantId) {
            return base.Channel.RemoteAgentTenantMapping(agentId, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> RemoteAgentTenantMappingAsync(int agentId, int tenantId) {
            return base.Channel.RemoteAgentTenantMappingAsync(agentId, tenantId);
        }
        
        /// <summary>
        /// Scoped only by tenant id. The list is a new object for each call.
        /// </summary>
        public System.Collections.Generic.List<string> GetDataSources(int tenantId) {
            return base.Channel.GetDataSources(tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetDataSourcesAsync(int tenantId) {
            return base.Channel.GetDataSourcesAsync(tenantId);
        }
        
        /// <summary>
        /// The logo travels inline as a byte array in the same message as the tenant and database
        /// objects. A large image is therefore bounded by the binding's array and message quotas,
        /// and the int returned is the service's reply.
        /// </summary>
        public int AddTenant(CTenant tenantToAdd, Database_DTO db, byte[] logo) {
            return base.Channel.AddTenant(tenantToAdd, db, logo);
        }
        
        public System.Threading.Tasks.Task<int> AddTenantAsync(CTenant tenantToAdd, Database_DTO db, byte[] logo) {
            return base.Channel.AddTenantAsync(tenantToAdd, db, logo);
        }
        
        /// <summary>
        /// image is sent as is; this client does not check for a null or empty array before sending
        /// it.
        /// </summary>
        public bool EditTenant(int tenantId, string tenantName, byte[] image) {
            return base.Channel.EditTenant(tenantId, tenantName, image);
        }
        
        public System.Threading.Tasks.Task<bool> EditTenantAsync(int tenantId, string tenantName, byte[] image) {
            return base.Channel.EditTenantAsync(tenantId, tenantName, image);
        }
        
        /// <summary>
        /// serverName and SQLConfiguration are separate arguments. The client does not reconcile
        /// them, so the service receives exactly the pair the caller builds.
        /// </summary>
        public System.Collections.Generic.List<string> GetSQLDatabases(string serverName, SQLConfiguration config, int tenantId) {
            return base.Channel.GetSQLDatabases(serverName, config, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetSQLDatabasesAsync(string serverName, SQLConfiguration config, int tenantId) {
            return base.Channel.GetSQLDatabasesAsync(serverName, config, tenantId);
        }
        
        /// <summary>
        /// Has the same signature as GetSQLDatabases, which makes it usable as a pre-check before
        /// listing databases with identical arguments.
        /// </summary>
        public bool TestSQLConfiguration(string serverName, SQLConfiguration config, int tenantId) {
            return base.Channel.TestSQLConfiguration(serverName, config, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> TestSQLConfigurationAsync(string serverName, SQLConfiguration config, int tenantId) {
            return base.Channel.TestSQLConfigurationAsync(serverName, config, tenantId);
        }
        
        /// <summary>
        /// Sends a CTenant and a separate tenantId. Nothing here checks that they refer to the same
        /// tenant; both are forwarded exactly as given.
        /// </summary>
        public bool ComposeAndRunSQLScript(CTenant tenant, SQLConfiguration config, int tenantId) {
            return base.Channel.ComposeAndRunSQLScript(tenant, config, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> ComposeAndRunSQLScriptAsync(CTenant tenant, SQLConfiguration config, int tenantId) {
            return base.Channel.ComposeAndRunSQLScriptAsync(tenant, config, tenantId);
        }
        
        /// <summary>
        /// Same shape as ComposeAndRunSQLScript. The two differ only in which service operation
        /// runs, so callers choose between them by method name alone.
        /// </summary>
        public bool ComposeAndRunApprovalScript(CTenant tenant, SQLConfiguration config, int tenantId) {
            return base.Channel.ComposeAndRunApprovalScript(tenant, config, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> ComposeAndRunApprovalScriptAsync(CTenant tenant, SQLConfiguration config, int tenantId) {
            return base.Channel.ComposeAndRunApprovalScriptAsync(tenant, config, tenantId);
        }
        
        /// <summary>
        /// Takes only the tenant id, with no token or user argument.
        /// </summary>
        public bool RemoveTenant(int tenantId) {
            return base.Channel.RemoveTenant(tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveTenantAsync(int tenantId) {
            return base.Channel.RemoveTenantAsync(tenantId);
        }
        
        /// <summary>
        /// Returns the raw logo bytes. A null or empty array reaches the caller exactly as the
        /// service sends it, so display code must handle both.
        /// </summary>
        public byte[] GetLogoByTenantId(int id) {
            return base.Channel.GetLogoByTenantId(id);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetLogoByTenantIdAsync(int id) {
            return base.Channel.GetLogoByTenantIdAsync(id);
        }
        
        /// <summary>
        /// clearDate is sent as a DateTime with no conversion done here. The service decides how it
        /// compares that value against stored log times.
        /// </summary>
        public bool ClearLogsOlderThan(System.DateTime clearDate, int tenantId, string token) {
            return base.Channel.ClearLogsOlderThan(clearDate, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> ClearLogsOlderThanAsync(System.DateTime clearDate, int tenantId, string token) {
            return base.Channel.ClearLogsOlderThanAsync(clearDate, tenantId, token);
        }
        
        /// <summary>
        /// Returns the log rows for the tenant in a single reply, so a large log is bounded by the
        /// binding's message size quota.
        /// </summary>
        public System.Collections.Generic.List<Log_DTO> GetLogData(int tenantId, string token) {
            return base.Channel.GetLogData(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Log_DTO>> GetLogDataAsync(int tenantId, string token) {
            return base.Channel.GetLogDataAsync(tenantId, token);
        }
        
        /// <summary>
        /// The exception goes as a SerializableException, so only what that type carries reaches
        /// the service. A plain System.Exception has to be wrapped by the caller first.
        /// </summary>
        public void LogException(LoggingDetail log, string client, string Message, RALVIDOR.Exceptions.SerializableException ex, int tenantId) {
            base.Channel.LogException(log, client, Message, ex, tenantId);
        }
        
        public System.Threading.Tasks.Task LogExceptionAsync(LoggingDetail log, string client, string Message, RALVIDOR.Exceptions.SerializableException ex, int tenantId) {
            return base.Channel.LogExceptionAsync(log, client, Message, ex, tenantId);
        }
        
        /// <summary>
        /// Same shape as LogException but with a username string in place of the exception. client,
        /// username and Message are adjacent strings, so keep their order.
        /// </summary>
        public void LogInfo(LoggingDetail log, string client, string username, string Message, int tenantId) {
            base.Channel.LogInfo(log, client, username, Message, tenantId);
        }
        
        public System.Threading.Tasks.Task LogInfoAsync(LoggingDetail log, string client, string username, string Message, int tenantId) {
            return base.Channel.LogInfoAsync(log, client, username, Message, tenantId);
        }
        
        /// <summary>
        /// Forwards a connection string and command text verbatim to the service. Nothing is
        /// escaped or parameterized on this side.
        /// </summary>
        public System.Collections.Generic.List<string> EvaluateSQLParameter(string sCnString, string sCmd, int tenantId) {
            return base.Channel.EvaluateSQLParameter(sCnString, sCmd, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> EvaluateSQLParameterAsync(string sCnString, string sCmd, int tenantId) {
            return base.Channel.EvaluateSQLParameterAsync(sCnString, sCmd, tenantId);
        }
        
        /// <summary>
        /// Connection, filter and attribute are three adjacent strings sent unchanged. Each value
        /// in the result is a plain string.
        /// </summary>
        public System.Collections.Generic.List<string> PreviewADValues(string sCn, string sFilter, string sAttrib, int tenantId, string token) {
            return base.Channel.PreviewADValues(sCn, sFilter, sAttrib, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> PreviewADValuesAsync(string sCn, string sFilter, string sAttrib, int tenantId, string token) {
            return base.Channel.PreviewADValuesAsync(sCn, sFilter, sAttrib, tenantId, token);
        }
        
        /// <summary>
        /// Each result item is a Tuple&lt;string, string&gt; read as Item1 and Item2. Which of
        /// displayValueType and sentValueType each item reflects is set by the service.
        /// </summary>
        public System.Collections.Generic.List<System.Tuple<string, string>> PreviewADValuesWithDisplay(string sCn, string sFilter, string sAttrib, string displayValueType, string sentValueType, int tenantId, string token) {
            return base.Channel.PreviewADValuesWithDisplay(sCn, sFilter, sAttrib, displayValueType, sentValueType, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<System.Tuple<string, string>>> PreviewADValuesWithDisplayAsync(string sCn, string sFilter, string sAttrib, string displayValueType, string sentValueType, int tenantId, string token) {
            return base.Channel.PreviewADValuesWithDisplayAsync(sCn, sFilter, sAttrib, displayValueType, sentValueType, tenantId, token);
        }
        
        /// <summary>
        /// The script text and credentials are sent as plain string arguments. The call, sync or
        /// async, is bounded by the binding's timeouts, so a long script can fail with a timeout
        /// even if it is still running remotely.
        /// </summary>
        public string RunPSScript(string sScript, int tenantId, string serverName, string username, string password) {
            return base.Channel.RunPSScript(sScript, tenantId, serverName, username, password);
        }
        
        public System.Threading.Tasks.Task<string> RunPSScriptAsync(string sScript, int tenantId, string serverName, string username, string password) {
            return base.Channel.RunPSScriptAsync(sScript, tenantId, serverName, username, password);
        }
        
        /// <summary>
        /// Same arguments as RunPSScript but returns a list of strings instead of one string. The
        /// caller picks the shape it wants by choosing the method.
        /// </summary>
        public System.Collections.Generic.List<string> ExecutePSS(string script, int tenantId, string serverName, string username, string password) {
            return base.Channel.ExecutePSS(script, tenantId, serverName, username, password);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> ExecutePSSAsync(string script, int tenantId, string serverName, string username, string password) {
            return base.Channel.ExecutePSSAsync(script, tenantId, serverName, username, password);
        }
        
        /// <summary>
        /// Adds a column list and a separator to the ExecutePSS arguments. The result is still a
        /// flat List&lt;string&gt;, so any splitting by separator is left to the caller.
        /// </summary>
        public System.Collections.Generic.List<string> ExecutePSSGrid(string script, System.Collections.Generic.List<string> columns, string separator, int tenantId, string serverName, string username, string password) {
            return base.Channel.ExecutePSSGrid(script, columns, separator, tenantId, serverName, username, password);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> ExecutePSSGridAsync(string script, System.Collections.Generic.List<string> columns, string separator, int tenantId, string serverName, string username, string password) {
            return base.Channel.ExecutePSSGridAsync(script, columns, separator, tenantId, serverName, username, password);
        }
        
        /// <summary>
        /// Credentials come first here, then machine and query, which is a different order from the
        /// PowerShell members above. Four adjacent strings make a misordered call compile silently.
        /// </summary>
        public string EvaluateWMIQueryToString(string user, string password, string machine, string query, int tenantId) {
            return base.Channel.EvaluateWMIQueryToString(user, password, machine, query, tenantId);
        }
        
        public System.Threading.Tasks.Task<string> EvaluateWMIQueryToStringAsync(string user, string password, string machine, string query, int tenantId) {
            return base.Channel.EvaluateWMIQueryToStringAsync(user, password, machine, query, tenantId);
        }
        
        /// <summary>
        /// Same arguments as EvaluateWMIQueryToString, returning a list instead of one joined
        /// string.
        /// </summary>
        public System.Collections.Generic.List<string> EvaluateWMIQueryToList(string user, string password, string machine, string query, int tenantId) {
            return base.Channel.EvaluateWMIQueryToList(user, password, machine, query, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> EvaluateWMIQueryToListAsync(string user, string password, string machine, string query, int tenantId) {
            return base.Channel.EvaluateWMIQueryToListAsync(user, password, machine, query, tenantId);
        }
        
        /// <summary>
        /// Same signature as TestVMConnection below, so the compiler cannot tell the two apart.
        /// Only the method name selects which test the service runs.
        /// </summary>
        public bool TestVMHVConnection(string sCnString, string sUser, string sPass, int tenantId) {
            return base.Channel.TestVMHVConnection(sCnString, sUser, sPass, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> TestVMHVConnectionAsync(string sCnString, string sUser, string sPass, int tenantId) {
            return base.Channel.TestVMHVConnectionAsync(sCnString, sUser, sPass, tenantId);
        }
        
        public bool TestVMConnection(string sCnString, string sUser, string sPass, int tenantId) {
            return base.Channel.TestVMConnection(sCnString, sUser, sPass, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> TestVMConnectionAsync(string sCnString, string sUser, string sPass, int tenantId) {
            return base.Channel.TestVMConnectionAsync(sCnString, sUser, sPass, tenantId);
        }
        
        /// <summary>
        /// Eight positional arguments, including two bools side by side (bRecursive, bTemplates),
        /// so swapping them compiles and changes the query.
        /// </summary>
        public System.Collections.Generic.List<VMItem> GetVMHVList(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates, int tenantId) {
            return base.Channel.GetVMHVList(url, sUser, sPass, sFolderID, sFullPath, bRecursive, bTemplates, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<VMItem>> GetVMHVListAsync(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates, int tenantId) {
            return base.Channel.GetVMHVListAsync(url, sUser, sPass, sFolderID, sFullPath, bRecursive, bTemplates, tenantId);
        }
        
        /// <summary>
        /// Unlike the other connection tests, this one takes an explicit port between the
        /// connection string and the user.
        /// </summary>
        public bool TestVMXenConnection(string sCnString, int port, string sUser, string sPass, int tenantId) {
            return base.Channel.TestVMXenConnection(sCnString, port, sUser, sPass, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> TestVMXenConnectionAsync(string sCnString, int port, string sUser, string sPass, int tenantId) {
            return base.Channel.TestVMXenConnectionAsync(sCnString, port, sUser, sPass, tenantId);
        }
        
        /// <summary>
        /// Puts port after sPass and takes no tenant id, unlike GetVMHVList and GetVMList.
        /// Arguments must follow this order exactly.
        /// </summary>
        public System.Collections.Generic.List<VMItem> GetVMXENList(string url, string sUser, string sPass, int port, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates) {
            return base.Channel.GetVMXENList(url, sUser, sPass, port, sFolderID, sFullPath, bRecursive, bTemplates);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<VMItem>> GetVMXENListAsync(string url, string sUser, string sPass, int port, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates) {
            return base.Channel.GetVMXENListAsync(url, sUser, sPass, port, sFolderID, sFullPath, bRecursive, bTemplates);
        }
        
        /// <summary>
        /// Same parameter list as GetVMHVList. Only the method name decides which service operation
        /// fills the VMItem list.
        /// </summary>
        public System.Collections.Generic.List<VMItem> GetVMList(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates, int tenantId) {
            return base.Channel.GetVMList(url, sUser, sPass, sFolderID, sFullPath, bRecursive, bTemplates, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<VMItem>> GetVMListAsync(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates, int tenantId) {
            return base.Channel.GetVMListAsync(url, sUser, sPass, sFolderID, sFullPath, bRecursive, bTemplates, tenantId);
        }
        
        /// <summary>
        /// Returns attribute names for one VM as a List&lt;string&gt;, the same type
        /// GetVMAttributes takes as lstVmAttributes.
        /// </summary>
        public System.Collections.Generic.List<string> GetVMAttributeList(string url, string sUser, string sPass, string sVMID, int tenantId) {
            return base.Channel.GetVMAttributeList(url, sUser, sPass, sVMID, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetVMAttributeListAsync(string url, string sUser, string sPass, string sVMID, int tenantId) {
            return base.Channel.GetVMAttributeListAsync(url, sUser, sPass, sVMID, tenantId);
        }
        
        /// <summary>
        /// Sends the chosen attribute list in full. The returned dictionary has string keys and
        /// values exactly as the service builds them.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> GetVMAttributes(string url, string sUser, string sPass, string sVMID, System.Collections.Generic.List<string> lstVmAttributes, int tenantId) {
            return base.Channel.GetVMAttributes(url, sUser, sPass, sVMID, lstVmAttributes, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> GetVMAttributesAsync(string url, string sUser, string sPass, string sVMID, System.Collections.Generic.List<string> lstVmAttributes, int tenantId) {
            return base.Channel.GetVMAttributesAsync(url, sUser, sPass, sVMID, lstVmAttributes, tenantId);
        }
        
        /// <summary>
        /// Returns datacenter names as strings; one of these is the datacenterName that
        /// GetVMwareItemsTree takes.
        /// </summary>
        public System.Collections.Generic.List<string> GetDatacenters(string url, string sUser, string sPass, int tenantId) {
            return base.Channel.GetDatacenters(url, sUser, sPass, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetDatacentersAsync(string url, string sUser, string sPass, int tenantId) {
            return base.Channel.GetDatacentersAsync(url, sUser, sPass, tenantId);
        }
        
        /// <summary>
        /// Takes a datacenter name and a childrenPath and returns JSTreeModel nodes. Each call is a
        /// separate round trip, so walking a deep tree level by level means many calls.
        /// </summary>
        public System.Collections.Generic.List<JSTreeModel> GetVMwareItemsTree(string url, string sUser, string sPass, string datacenterName, string childrenPath, int tenantId) {
            return base.Channel.GetVMwareItemsTree(url, sUser, sPass, datacenterName, childrenPath, tenantId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<JSTreeModel>> GetVMwareItemsTreeAsync(string url, string sUser, string sPass, string datacenterName, string childrenPath, int tenantId) {
            return base.Channel.GetVMwareItemsTreeAsync(url, sUser, sPass, datacenterName, childrenPath, tenantId);
        }
    }
}
