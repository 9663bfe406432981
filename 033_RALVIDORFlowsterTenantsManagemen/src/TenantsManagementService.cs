/*
 * Manages the tenant catalog kept in the master database: tenants, the SQL database mapped to
 * each, users, directory groups, agents and per-machine API endpoints, and works out which
 * accounts may see which tenant. Most methods query or update _flowsterMasterContext directly, log
 * any exception through the logging service and rethrow it. Tenant connection strings are built
 * from Database rows in several places with the same four-way choice: SQL login or integrated
 * security, with or without a named instance. A copy keyed by tenant is cached for an hour, and
 * AddTenant, DeleteTenant and RemoveTenant clear it. Access checks go from VerifyAccess or
 * GetTenantsForUser to IsUserInGroup, which tries Microsoft Graph with tokens from the request and
 * otherwise falls back to IsUserInGroupNew for local machine groups or recursive LDAP membership.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using System.Threading.Tasks;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System.DirectoryServices;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Net;
using System.DirectoryServices.Protocols;
using System.Security.Cryptography.X509Certificates;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using Microsoft.Graph;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using System.Text.Encodings.Web;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Net.Http;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Net.Http.Headers;
using Microsoft.Extensions.Primitives;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using Group = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Group;
using User = RALVIDOR.Flowster.DAL.TenantLibrary.Database.User;
using Database = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database;
using Tenant = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Tenant;

namespace RALVIDOR.Flowster.TenantsManagementService
{
    public partial class TenantsManagementService : ITenantsManagementService
    {
        /// <summary>
        /// Master catalog context through which tenants, Database rows, users, groups, agents,
        /// WebApi and AppSetting rows are read and written; it is shared by every method here, so
        /// each SaveChangesAsync commits whatever the context is tracking at that moment.
        /// </summary>
        private FlowsterMasterContext _flowsterMasterContext;
        /// <summary>
        /// Tenant-side context; its Group table feeds GetAllGroupsAsync, the only method here that
        /// reads it.
        /// </summary>
        private FlowsterContext _flowsterContext;
        public int MaxDbReferences => 4;

        private ISettingsService _settingService;

        /// <summary>
        /// Connection strings keyed by the Database row's own Id, not by tenant Id;
        /// UpdateTenantsList replaces the whole dictionary, and only this class can assign it.
        /// </summary>
        public Dictionary<int, string> AvailableTenants { get; private set; }

        private IUsersService _usersService;

        private IDatabaseOperationsService _databaseOperationsService;
        private ILoggingService _loggingService;
        private ILdapConnectionService _ldapConnectionService;

        /// <summary>
        /// Holds two kinds of entries, each with an absolute one-hour lifetime: the
        /// tenant-to-connection dictionary under the string key "TenantsConStringsAndIds", and each
        /// tenant logo under its int tenant Id.
        /// </summary>
        private readonly IMemoryCache _cache;
        /// <summary>
        /// Supplies IsUserInGroup with the headers of the current HTTP request, so that method
        /// relies on being called while a request is being handled.
        /// </summary>
        private readonly IHttpContextAccessor _contextAccessor;

        /// <summary>
        /// Besides storing its dependencies, the constructor queries the master database through
        /// UpdateTenantsList, so creating the service can fail with a database or decryption error.
        /// </summary>
        public TenantsManagementService(FlowsterMasterContext flowsterMasterContext, FlowsterContext flowsterContext, ISettingsService settingService,
            IDatabaseOperationsService databaseOperationsService, ILoggingService loggingService, IUsersService usersService, ILdapConnectionService ldapConnectionService,
                IMemoryCache cache, IHttpContextAccessor contextAccessor)
        {
            _flowsterMasterContext = flowsterMasterContext;
            _flowsterContext = flowsterContext;
            _settingService = settingService;
            _databaseOperationsService = databaseOperationsService;
            _loggingService = loggingService;
            // Runs before the remaining fields are assigned; it reads only _flowsterMasterContext
            // and _loggingService, so both must already be set for its query and for its catch
            // block.
            UpdateTenantsList();
            _usersService = usersService;
            _ldapConnectionService = ldapConnectionService;
            _cache = cache;
            _contextAccessor = contextAccessor;
        }

        /// <summary>
        /// Rebuilds AvailableTenants from every Database row in the master catalog, whether or not
        /// a tenant is mapped to it. MultipleActiveResultSets is always enabled, and a named
        /// instance follows the server name after a backslash.
        /// </summary>
        public void UpdateTenantsList()
        {
            try
            {
                AvailableTenants = new Dictionary<int, string>();
                foreach (var t in _flowsterMasterContext.Database)
                {
                    Database db = t as Database;
                    string dbTenantConn = "";
                    // A null, empty or whitespace-only SQLAuthUser selects integrated security;
                    // the stored SqlAuthPassword is decrypted only on the SQL login branch, so
                    // rows without a user never need a password.
                    if (!string.IsNullOrWhiteSpace(db.SQLAuthUser))
                    {
                        if (string.IsNullOrEmpty(db.SqlInstance))
                        {
                            dbTenantConn = $"data source={db.ServerName};initial catalog={db.DbName};integrated security=False;User ID={db.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(db.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                        }
                        else
                        {
                            // With ServerName "db01" and SqlInstance "SQLEXPRESS" the data source
                            // becomes db01\SQLEXPRESS; the doubled backslash in the literal is the
                            // C# escape for a single one.
                            dbTenantConn = $"data source={db.ServerName}\\{db.SqlInstance};initial catalog={db.DbName};integrated security=False;User ID={db.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(db.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(db.SqlInstance))
                        {
                            dbTenantConn = $"Data Source={db.ServerName};Initial Catalog={db.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                        }
                        else
                        {
                            dbTenantConn = $"Data Source={db.ServerName}\\{db.SqlInstance};Initial Catalog={db.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                        }
                    }
                    
                    // Keyed by the Database row Id; callers holding a tenant Id need
                    // GetTenantsConStringsAndIds instead.
                    AvailableTenants.Add(t.Id, dbTenantConn);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so when this runs from the
                // constructor the service is not created.
                _loggingService.LogException(nameof(UpdateTenantsList) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns connection strings keyed by tenant Id, built from each MappingTenantDatabase row
        /// and its Database. The result is served from the memory cache for up to an hour after it
        /// is first built, or until ClearTenantsConStringsAndIdsCache removes it.
        /// </summary>
        public Dictionary<int, string> GetTenantsConStringsAndIds()
        {
            // A cache hit hands back the same dictionary instance that was stored, so a caller
            // that changes it changes the cached copy for everyone else too.
            if (_cache.TryGetValue("TenantsConStringsAndIds", out Dictionary<int, string> result))
            {
                return result;
            }

            try
            {
                Dictionary<int, string> tenantsDictionary = new Dictionary<int, string>();
                // Both navigations are loaded eagerly and the list is materialised before the
                // loop, so Database and Tenant are filled in and the loop issues no further
                // queries.
                foreach (MappingTenantDatabase tenantToDB in _flowsterMasterContext.MappingTenantDatabase.Include(mtd => mtd.Database).Include(mtd => mtd.Tenant).ToList())
                {
                    Database db = tenantToDB.Database;
                    string dbTenantConn = "";
                    if (!string.IsNullOrWhiteSpace(db.SQLAuthUser))
                    {
                        if (string.IsNullOrEmpty(db.SqlInstance))
                        {
                            dbTenantConn = $"data source={db.ServerName};initial catalog={db.DbName};integrated security=False;User ID={db.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(db.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                        }
                        else
                        {
                            dbTenantConn = $"data source={db.ServerName}\\{db.SqlInstance};initial catalog={db.DbName};integrated security=False;User ID={db.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(db.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(db.SqlInstance))
                        {
                            dbTenantConn = $"Data Source={db.ServerName};Initial Catalog={db.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                        }
                        else
                        {
                            dbTenantConn = $"Data Source={db.ServerName}\\{db.SqlInstance};Initial Catalog={db.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                        }
                    }
                    // Dictionary.Add throws ArgumentException on a repeated key, so a tenant with
                    // two database mappings makes the whole build fail; the exception is logged
                    // and rethrown, and nothing is cached.
                    tenantsDictionary.Add(tenantToDB.Tenant.Id, dbTenantConn);
                }

                // Absolute expiry: the entry is dropped one hour after it is stored, however often
                // it is read.
                MemoryCacheEntryOptions cacheEntryOptions = new MemoryCacheEntryOptions()
                    .SetAbsoluteExpiration(TimeSpan.FromHours(1));
                _cache.Set("TenantsConStringsAndIds", tenantsDictionary, cacheEntryOptions);

                return tenantsDictionary;
            }
            catch (Exception ex)
            {
                _loggingService.LogException(nameof(GetTenantsConStringsAndIds) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Grants access when the account is a master User in the master catalog, or else when it
        /// belongs to any group registered there. Account and domain match ignoring case. Group
        /// checks run one at a time through IsUserInGroup and stop at the first hit, so the cost
        /// grows with the number of groups tried.
        /// </summary>
        public async Task<bool> VerifyAccess(string sAMAccount, string domain)
        {
            try
            {
                bool verificationIsOk = await _flowsterMasterContext.User.AnyAsync(x => x.SamAccount.ToLower().Equals(sAMAccount.ToLower()) && x.Domain.ToLower().Equals(domain.ToLower()) && x.IsMaster == true);
                if (!verificationIsOk)
                {
                    // Reached only for accounts that are not masters or have no User row; every
                    // registered group is loaded and tried in the order the query returns them.
                    List<Group> groups = await _flowsterMasterContext.Group.ToListAsync();
                    foreach (Group grp in groups)
                    {
                        // The group's own Domain is passed along, so IsUserInGroupNew reads the
                        // LDAP settings of the group's domain rather than the user's whenever that
                        // value is set.
                        bool userIsInGroup = await IsUserInGroup(sAMAccount, grp.Identifier, domain, true, grp.Domain);
                        if (userIsInGroup)
                        {
                            verificationIsOk = true;
                            break;
                        }
                    }
                }
                return verificationIsOk;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(VerifyAccess) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Counts what GetTenantsForUser returns; for an account known only through groups, that is
        /// just the tenants of the first group that matches.
        /// </summary>
        public async Task<int> GetTenantsCount(string user, string domain)
        {
            try
            {
                List<Tenant> result = await GetTenantsForUser(user, domain);
                return result.Count;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetTenantsCount) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Looks up the endpoint registered for a machine name, ignoring case; an unknown machine
        /// yields an empty string, not null.
        /// </summary>
        public string GetAPIEndpoint(string machine)
        {
            try
            {
                // If several rows share a machine name, the first row the query returns decides
                // the answer.
                WebApi api = _flowsterMasterContext.WebApi.Where(x => x.Machine.ToLower().Equals(machine.ToLower())).FirstOrDefault();
                if (api != null)
                    return api.ApiEndpoint;
                return "";
            }
            catch (Exception ex)
            {
                _loggingService.LogException(nameof(GetAPIEndpoint) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Updates the endpoint of the first row whose machine name matches, ignoring case; returns
        /// false without writing anything when no row matches.
        /// </summary>
        public async Task<bool> SetAPIEndpoint(string machine, string apiEndpoint)
        {
            try
            {
                var api = await _flowsterMasterContext.WebApi.Where(x => x.Machine.ToLower() == machine.ToLower()).FirstOrDefaultAsync();
                if (api != null)
                {
                    api.ApiEndpoint = apiEndpoint;
                    await _flowsterMasterContext.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(SetAPIEndpoint) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Inserts a WebApi row for the machine and returns true once it is saved; a save failure
        /// is logged and rethrown rather than turned into false.
        /// </summary>
        public async Task<bool> AddAPIEndpoint(string machine, string endpoint)
        {
            try
            {
                var api = new WebApi
                {
                    ApiEndpoint = endpoint,
                    Machine = machine,
                };
                _flowsterMasterContext.WebApi.Add(api);
                await _flowsterMasterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(AddAPIEndpoint) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Removes only the first row whose machine name matches, ignoring case; returns false when
        /// there is none.
        /// </summary>
        public async Task<bool> DeleteAPIEndpoint(string machine)
        {
            try
            {
                var endpoint = await _flowsterMasterContext.WebApi.Where(x => x.Machine.ToLower() == machine.ToLower()).FirstOrDefaultAsync();
                if (endpoint != null)
                {
                    _flowsterMasterContext.WebApi.Remove(endpoint);
                    await _flowsterMasterContext.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(DeleteAPIEndpoint) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Maps every tenant Id to its Name, loading the whole Tenant table into memory first.
        /// </summary>
        public Dictionary<int, string> GetTenantsByName()
        {
            try
            {
                var res = new Dictionary<int, string>();
                foreach (Tenant tenant in _flowsterMasterContext.Tenant.ToList())
                {
                    res.Add(tenant.Id, tenant.Name);
                }

                return res;
            }
            catch (Exception ex)
            {
                _loggingService.LogException(nameof(GetTenantsByName) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Finds a tenant Id by name, ignoring case. The projected column is a plain int, so
        /// FirstOrDefaultAsync gives 0 when no tenant has that name, and callers receive 0.
        /// </summary>
        public async Task<int?> GetTenantIdByName(string name)
        {
            try
            {
                int tenantId = await _flowsterMasterContext.Tenant.Where(x => x.Name.ToLower() == name.ToLower()).Select(x => x.Id).FirstOrDefaultAsync();
                return tenantId;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetTenantIdByName) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns every tenant row; no Include is applied, so related mappings are not loaded
        /// eagerly.
        /// </summary>
        public async Task<List<Tenant>> GetAllTenants()
        {
            try
            {
                return await _flowsterMasterContext.Tenant.ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetAllTenants) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Resolves the tenants an account may see along three paths: an account with no User row
        /// gets tenants through group membership, a master gets every tenant, and any other user
        /// gets the tenants mapped to it. Each path loads users, databases and agents eagerly,
        /// which the DTO builders below depend on.
        /// </summary>
        public async Task<List<Tenant>> GetTenantsForUser(string loggedInUser, string domain)
        {
            try
            {
                // SamAccount and Domain are matched ignoring case; the first matching row decides
                // which path is taken.
                User dbUser = await _flowsterMasterContext.User.Where(x => x.SamAccount.ToLower().Equals(loggedInUser.ToLower()) && x.Domain.ToLower().Equals(domain.ToLower())).FirstOrDefaultAsync();

                if (dbUser == null)
                {
                    List<Tenant> res = new List<Tenant>();
                    List<Group> groups = await _flowsterMasterContext.Group.ToListAsync();
                    foreach (Group grp in groups)
                    {
                        // Membership is checked against each group's Identifier and Domain in the
                        // order the groups were loaded.
                        bool userIsInGroup = await IsUserInGroup(loggedInUser, grp.Identifier, domain, true, grp.Domain);
                        if (userIsInGroup)
                        {
                            List<MappingTenantGroup> mappedTenantIds = await _flowsterMasterContext.MappingTenantGroup.Where(x => x.IdGroup == grp.Id).ToListAsync();
                            foreach (MappingTenantGroup map in mappedTenantIds)
                            {
                                // Each mapped tenant is loaded separately, with the same includes
                                // as the other two paths, so later DTO building finds its users,
                                // databases and agents already present.
                                Tenant tenant = await _flowsterMasterContext.Tenant.Where(x => x.Id == map.IdTenant).Include(t => t.MappingTenantUser).ThenInclude(mtu => mtu.User).Include(t => t.MappingTenantDatabase).ThenInclude(mtd => mtd.Database).Include(t => t.MappingTenantAgent).ThenInclude(mta => mta.Agents).FirstOrDefaultAsync();
                                res.Add(tenant);
                            }
                            // The loop ends after the first group the account belongs to. Example:
                            // with groups G1 (tenants 1 and 2) and G2 (tenant 3) and an account in
                            // both, the result holds tenants 1 and 2 only.
                            break;
                        }
                    }
                    return res;
                }

                // IsMaster is nullable; only an explicit true counts as master, so null falls
                // through to the per-user mapping.
                if (dbUser.IsMaster == true)
                {
                    return _flowsterMasterContext.Tenant.Include(t => t.MappingTenantUser).ThenInclude(mtu => mtu.User).Include(t => t.MappingTenantDatabase).ThenInclude(mtd => mtd.Database).Include(t => t.MappingTenantAgent).ThenInclude(mta => mta.Agents).ToList();
                }
                else
                {
                    // The MappingTenantUser filter runs inside the query, so only tenants that
                    // have a mapping row for this user's Id come back.
                    return _flowsterMasterContext.Tenant.Include(t => t.MappingTenantUser).ThenInclude(mtu => mtu.User).Include(t => t.MappingTenantDatabase).ThenInclude(mtd => mtd.Database).Include(t => t.MappingTenantAgent).ThenInclude(mta => mta.Agents).Where(x => x.MappingTenantUser.Any(y => y.IdUser == dbUser.Id)).ToList();
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetTenantsForUser) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds the tenant DTOs for an account from GetTenantsForUser. Each tenant is converted
        /// on its own. A tenant is left out when it has no mapped database, when its CentralShare
        /// setting lookup fails, or when its conversion throws; only conversion errors are logged.
        /// </summary>
        public async Task<List<TenantDto>> GetTenantDtosForUser(string loggedInUser, string domain)
        {
            List<Tenant> tenants = await GetTenantsForUser(loggedInUser, domain);
            List<TenantDto> result = new List<TenantDto>();
            foreach (var tenant in tenants)
            {
                try
                {
                    // Only the first database mapping is used; a null collection and an empty one
                    // both end in null and skip the tenant.
                    var database = tenant.MappingTenantDatabase?.FirstOrDefault()?.Database;
                    if (database is null)
                        continue;

                    DatabaseDto databaseDto = new DatabaseDto
                    {
                        ServerName = database.ServerName,
                        SqlInstance = database.SqlInstance,
                        DbName = database.DbName
                    };

                    // Mapping rows and their Agents are null-checked before projection, so
                    // incomplete mappings are dropped rather than failing the whole tenant.
                    var mappedAgents =
                        tenant.MappingTenantAgent
                            .Where(x => x != null && x.Agents != null).Select(x => x.Agents).Select(x => new AgentDto
                            {
                                Id = x.Id,
                                AgentName = x.AgentName,
                                Endpoint = x.Endpoint,
                                Type = x.Type
                            }).ToList();

                    var mappedUsers =
                        tenant.MappingTenantUser.Where(x => x != null && x.User != null).Select(x => x.User).Select(x => new UserDto
                        {
                            Id = x.Id,
                            SamAccount = x.SamAccount,
                            Domain = x.Domain,
                            IsMaster = x.IsMaster,
                        }).ToList();

                    List<Group> mappedGroups = new List<Group>();
                    // Group mappings are not loaded with the tenant, so they are fetched here with
                    // two extra queries per tenant: first the group ids, then the groups
                    // themselves.
                    var mappedGrpIds = _flowsterMasterContext.MappingTenantGroup.Where(x => x.IdTenant == tenant.Id).Select(y => y.IdGroup).ToList();
                    mappedGroups = _flowsterMasterContext.Group.Where(x => mappedGrpIds.Contains(x.Id)).ToList();
                    string centralizedRepo = "";
                    // A failing setting lookup skips the tenant with no log entry, unlike errors
                    // caught by the outer handler.
                    try
                    {
                        centralizedRepo = await _settingService.GetSettingValue(SettingEnum.CentralShare, tenant.Id, "");
                    }
                    catch
                    {
                        continue;
                    }

                    // CentralStoragePath is JavaScript-encoded, so characters such as the
                    // backslashes of a UNC path reach the client in escaped form.
                    TenantDto tenantDto = new TenantDto
                    {
                        Id = tenant.Id,
                        Name = tenant.Name,
                        MappedDatabase = databaseDto,
                        MappedAgents = mappedAgents,
                        MappedUsers = mappedUsers,
                        MappedGroups = mappedGroups,
                        CentralStoragePath = JavaScriptEncoder.Default.Encode(centralizedRepo)
                    };

                    // ToArray copies the bytes, so the DTO does not share the entity's array.
                    if (tenant.Logo != null)
                    {
                        tenantDto.Logo = tenant.Logo.ToArray();
                    }
                    result.Add(tenantDto);
                }
                catch (Exception ex)
                {
                    // The error is logged with the tenant's name and Id and the loop moves on, so
                    // one broken tenant does not empty the whole result.
                    await _loggingService.LogException($"{nameof(GetTenantDtosForUser)}() at {tenant.Name} (id:{tenant.Id})", ex);
                    continue;
                };
            }
            return result;
        }

        /// <summary>
        /// Does the same conversion as GetTenantDtosForUser, but on a list the caller supplies. The
        /// tenants should already carry their database, agent and user mappings, as
        /// GetTenantsForUser loads them. A missing database mapping skips the tenant quietly. A
        /// null agent or user collection throws inside the try, so the tenant is skipped and the
        /// error logged.
        /// </summary>
        public async Task<List<TenantDto>> GetTenantDtosFromTenantsList(List<Tenant> tenants)
        {
            List<TenantDto> result = new List<TenantDto>();
            foreach (var tenant in tenants)
            {
                try
                {
                    var database = tenant.MappingTenantDatabase?.FirstOrDefault()?.Database;
                    if (database is null)
                        continue;

                    DatabaseDto databaseDto = new DatabaseDto
                    {
                        ServerName = database.ServerName,
                        SqlInstance = database.SqlInstance,
                        DbName = database.DbName
                    };

                    var mappedAgents =
                        tenant.MappingTenantAgent
                            .Where(x => x != null && x.Agents != null).Select(x => x.Agents).Select(x => new AgentDto
                            {
                                Id = x.Id,
                                AgentName = x.AgentName,
                                Endpoint = x.Endpoint,
                                Type = x.Type
                            }).ToList();

                    var mappedUsers =
                        tenant.MappingTenantUser.Where(x => x != null && x.User != null).Select(x => x.User).Select(x => new UserDto
                        {
                            Id = x.Id,
                            SamAccount = x.SamAccount,
                            Domain = x.Domain,
                            IsMaster = x.IsMaster,
                        }).ToList();

                    List<Group> mappedGroups = new List<Group>();
                    var mappedGrpIds = _flowsterMasterContext.MappingTenantGroup.Where(x => x.IdTenant == tenant.Id).Select(y => y.IdGroup).ToList();
                    mappedGroups = _flowsterMasterContext.Group.Where(x => mappedGrpIds.Contains(x.Id)).ToList();
                    string centralizedRepo = "";
                    try
                    {
                        centralizedRepo = await _settingService.GetSettingValue(SettingEnum.CentralShare, tenant.Id, "");
                    }
                    catch
                    {
                        continue;
                    }

                    TenantDto tenantDto = new TenantDto
                    {
                        Id = tenant.Id,
                        Name = tenant.Name,
                        MappedDatabase = databaseDto,
                        MappedAgents = mappedAgents,
                        MappedUsers = mappedUsers,
                        MappedGroups = mappedGroups,
                        CentralStoragePath = JavaScriptEncoder.Default.Encode(centralizedRepo)
                    };
                    if (tenant.Logo != null)
                    {
                        tenantDto.Logo = tenant.Logo.ToArray();
                    }
                    result.Add(tenantDto);
                }
                catch (Exception ex)
                {
                    await _loggingService.LogException($"{nameof(GetTenantDtosFromTenantsList)}() at {tenant.Name} (id:{tenant.Id})", ex);
                    continue;
                };
            }
            return result;
        }

        /// <summary>
        /// Returns a new FlowsterContext for the tenant's first mapped database, or null when the
        /// tenant, its mapping or the Database row is missing. A fresh context is built on every
        /// call and is not stored here, so the caller holds the only reference to it.
        /// </summary>
        public async Task<FlowsterContext> GetTenantContextForTenantId(int tenantId)
        {
            try
            {
                // A synchronous query inside an async method; the tenant row only confirms that
                // the Id exists before the mapping is looked up.
                Tenant tenant = _flowsterMasterContext.Tenant.Where(t => t.Id == tenantId).FirstOrDefault();
                if (tenant != null)
                {
                    MappingTenantDatabase mapping = await _flowsterMasterContext.MappingTenantDatabase.Where(m => m.IdTenant == tenant.Id).FirstOrDefaultAsync();
                    if (mapping != null)
                    {
                        Database database = await _flowsterMasterContext.Database.Where(d => d.Id == mapping.IdDatabase).FirstOrDefaultAsync();
                        if (database != null)
                        {
                            return new FlowsterContext(database);
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetTenantContextForTenantId) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the tenant's name, or null when no tenant has that Id.
        /// </summary>
        public async Task<string> GetTenantNameById(int id)
        {
            try
            {
                var tenant = await _flowsterMasterContext.Tenant.FirstOrDefaultAsync(x => x.Id == id);
                return tenant?.Name;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetTenantById()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Maps accounts to a tenant in two passes, matching SamAccount and Domain ignoring case.
        /// The first pass creates each unknown account as a non-master User. The second maps each
        /// account to the tenant unless a mapping for the same account and domain already exists.
        /// Every insert is saved on its own, so an exception part way through leaves the rows saved
        /// before it in place.
        /// </summary>
        public async Task<bool> AddTenantUsersMapping(List<UserDto> users, int tenantId)
        {
            try
            {
                foreach (var item in users)
                {
                    var usr = await _flowsterMasterContext.User.Where(x => x.SamAccount.ToLower().Equals(item.SamAccount.ToLower()) && x.Domain.ToLower().Equals(item.Domain.ToLower())).FirstOrDefaultAsync();
                    if (usr == null)
                    {
                        // IsMaster is set on the caller's DTO itself before the explicit
                        // conversion to User, so accounts created here never start as masters.
                        item.IsMaster = false;
                        _flowsterMasterContext.User.Add((User)item);
                        // Saving inside the loop lets a repeated entry later in the same list find
                        // the row just created instead of inserting it a second time.
                        await _flowsterMasterContext.SaveChangesAsync();
                    }
                }

                foreach (var item in users)
                {
                    // FirstAsync expects a row here, because the first pass created any account
                    // that was missing.
                    var dbUser = await _flowsterMasterContext.User.Where(x => x.SamAccount.ToLower().Equals(item.SamAccount.ToLower()) && x.Domain.ToLower().Equals(item.Domain.ToLower())).FirstAsync();
                    var tenant = await _flowsterMasterContext.Tenant.Where(x => x.Id == tenantId).FirstAsync();
                    // The check walks the tenant's MappingTenantUser collection and compares each
                    // mapped User's account and domain, ignoring case.
                    if (tenant.MappingTenantUser.Where(x => x.User.SamAccount.ToLower().Equals(dbUser.SamAccount.ToLower()) && x.User.Domain.ToLower().Equals(dbUser.Domain.ToLower())).FirstOrDefault() == null)
                    {
                        MappingTenantUser map = new MappingTenantUser()
                        {
                            IdTenant = tenantId,
                            IdUser = dbUser.Id
                        };
                        tenant.MappingTenantUser.Add(map);

                        await _flowsterMasterContext.SaveChangesAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(AddTenantUsersMapping) + "()", ex);
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Registers groups and maps them to a tenant in two passes like AddTenantUsersMapping,
        /// matching Identifier and Domain ignoring case. A missing group is inserted from the
        /// caller's own Group object, which the context then tracks and gives its new Id. A mapping
        /// is added only when no row for that group and tenant pair exists.
        /// </summary>
        public async Task<bool> AddTenantGroupsMapping(List<Group> groups, int tenantId)
        {
            try
            {
                foreach (var item in groups)
                {
                    var grp = await _flowsterMasterContext.Group.Where(x => x.Identifier.ToLower().Equals(item.Identifier.ToLower()) && x.Domain.ToLower().Equals(item.Domain.ToLower())).FirstOrDefaultAsync();
                    if (grp == null)
                    {
                        _flowsterMasterContext.Group.Add(item);
                        await _flowsterMasterContext.SaveChangesAsync();
                    }
                }

                foreach (var item in groups)
                {
                    var dbGroup = await _flowsterMasterContext.Group.Where(x => x.Identifier.ToLower().Equals(item.Identifier.ToLower()) && x.Domain.ToLower().Equals(item.Domain.ToLower())).FirstAsync();
                    // Whether the mapping exists is checked with a query on the two ids, not
                    // through a navigation collection.
                    if (!_flowsterMasterContext.MappingTenantGroup.Any(x => x.IdGroup == dbGroup.Id && x.IdTenant == tenantId))
                    {
                        var map = new MappingTenantGroup()
                        {
                            IdTenant = tenantId,
                            IdGroup = dbGroup.Id
                        };
                        _flowsterMasterContext.MappingTenantGroup.Add(map);

                        await _flowsterMasterContext.SaveChangesAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(AddTenantGroupsMapping) + "()", ex);
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Flips a user's IsMaster flag but will not demote the last remaining master, returning
        /// false in that case. Example: with masters A and B, toggling A succeeds and returns true;
        /// toggling B afterwards finds one master left and returns false. A null flag stays null,
        /// so nothing is saved and the result is false.
        /// </summary>
        public async Task<bool> ToggleIsMasterForTenantUser(int userId)
        {
            try
            {
                User dbUser = await _flowsterMasterContext.User.Where(x => x.Id == userId).FirstOrDefaultAsync();

                if (dbUser.IsMaster == true && (await _flowsterMasterContext.User.CountAsync(x => x.IsMaster == true) == 1))
                {
                    return false;
                }

                dbUser.IsMaster = dbUser.IsMaster == null ? (bool?)null : !dbUser.IsMaster;
                return await _flowsterMasterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(ToggleIsMasterForTenantUser) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Removes an account from one tenant and deletes its User row once it has no tenant
        /// mapping left. Returns false with no change when the account is unknown, when a
        /// non-master requester targets a master, or when the target is the last master and the
        /// tenant is the one with the lowest Id.
        /// </summary>
        public async Task<bool> RemoveUserFromTenant(UserDto user, int tenantId, string requesterUser, string requesterDomain)
        {
            try
            {
                var dbUser = await _flowsterMasterContext.User.Where(x => x.SamAccount.ToLower().Equals(user.SamAccount.ToLower()) && x.Domain.ToLower().Equals(user.Domain.ToLower())).FirstOrDefaultAsync();

                // The requester counts as admin only as a master User. The domain is lowered but
                // SamAccount is compared as given, so case handling of the account name follows
                // the database collation.
                bool isAdmin = await _flowsterMasterContext.User.Where(a => a.IsMaster == true && a.SamAccount == requesterUser && a.Domain.ToLower() == requesterDomain.ToLower()).AnyAsync();

                //user not found OR user is master and requester user is not
                if (dbUser == null || (dbUser.IsMaster == true && !isAdmin))
                {
                    return false;
                }
                // The tenant with the lowest Id is found by ordering the ids; with no tenants at
                // all this gives 0.
                int firstTenantId = await _flowsterMasterContext.Tenant.OrderBy(x => x.Id).Select(x => x.Id).FirstOrDefaultAsync();
                // Example: with a single master M mapped to tenants 1 and 5, removing M from
                // tenant 5 goes ahead, while removing M from tenant 1 returns false.
                if (firstTenantId == tenantId && (dbUser.IsMaster == true || dbUser.IsMaster == null))
                {
                    if (dbUser.IsMaster == true && await _flowsterMasterContext.User.CountAsync(x => x.IsMaster == true) == 1)
                    {
                        return false;
                    }
                }

                // Every mapping row for the user and tenant pair is removed, so duplicate rows go
                // together.
                List<MappingTenantUser> toRemove = await _flowsterMasterContext.MappingTenantUser.Where(x => x.IdUser.Equals(dbUser.Id) && x.IdTenant.Equals(tenantId)).ToListAsync();
                _flowsterMasterContext.MappingTenantUser.RemoveRange(toRemove);
                await _flowsterMasterContext.SaveChangesAsync();

                // The count runs as a new query after the save, so the mappings removed just above
                // are no longer counted.
                if (_flowsterMasterContext.MappingTenantUser.Where(x => x.IdUser.Equals(dbUser.Id)).Count() == 0)
                {
                    _flowsterMasterContext.User.Remove(dbUser);
                    await _flowsterMasterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(RemoveUserFromTenant) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Unmaps a group, matched by Identifier and Domain ignoring case, from a tenant, and
        /// deletes the Group row once no tenant mapping is left for it. Returns true whenever no
        /// exception occurs.
        /// </summary>
        public async Task<bool> RemoveGroupFromTenant(Group group, int tenantId, string requesterUser, string requesterDomain)
        {
            try
            {
                Group dbGroup = await _flowsterMasterContext.Group.Where(x => x.Identifier.ToLower().Equals(group.Identifier.ToLower()) && x.Domain.ToLower().Equals(group.Domain.ToLower())).FirstOrDefaultAsync();

                List<MappingTenantGroup> toRemove = await _flowsterMasterContext.MappingTenantGroup.Where(x => x.IdGroup.Equals(dbGroup.Id) && x.IdTenant.Equals(tenantId)).ToListAsync();
                _flowsterMasterContext.MappingTenantGroup.RemoveRange(toRemove);
                await _flowsterMasterContext.SaveChangesAsync();

                if (_flowsterMasterContext.MappingTenantGroup.Where(x => x.IdGroup.Equals(dbGroup.Id)).Count() == 0)
                {
                    _flowsterMasterContext.Group.Remove(dbGroup);
                    await _flowsterMasterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(RemoveGroupFromTenant) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns a tenant's logo from the cache or else from the master database. For a tenant
        /// with no logo, or an unknown Id, null is cached for an hour as well, because TryGetValue
        /// also reports a hit for a stored null; repeated lookups therefore skip the database until
        /// the entry expires.
        /// </summary>
        public async Task<byte[]> GetLogoByTenantId(int Id)
        {
            try
            {
                if (!_cache.TryGetValue(Id, out byte[] logo))
                {
                    var tenant = await _flowsterMasterContext.Tenant.FirstOrDefaultAsync(a => a.Id == Id);

                    if (tenant != null && tenant.Logo != null)
                    {
                        // ToArray copies the bytes, so the cached array is separate from the
                        // tracked entity's array.
                        logo = tenant.Logo.ToArray();
                    }
                    else
                    {
                        logo = null;
                    }

                    MemoryCacheEntryOptions cacheEntryOptions = new MemoryCacheEntryOptions()
                    .SetAbsoluteExpiration(TimeSpan.FromMinutes(60));
                    _cache.Set(Id, logo, cacheEntryOptions);
                }

                return logo;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetLogoByTenantId) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the agents that have no MappingTenantAgent row. The id query is never
        /// materialised, so EF Core folds it into a single query run on the server.
        /// </summary>
        public async Task<List<Agents>> GetUnassignedAgents()
        {
            try
            {
                var results = _flowsterMasterContext.Agents;
                var mappedAgentIds = _flowsterMasterContext.MappingTenantAgent.Select(x => x.IdAgent);
                return await results.Where(x => !mappedAgentIds.Contains(x.Id)).ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetUnassignedAgents) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Creates an agent, maps it to a tenant and returns the new agent Id; Type is not set, so
        /// it keeps its default value.
        /// </summary>
        public async Task<int> InsertAgent(string agentName, string endpoint, int tenantId)
        {
            try
            {
                var newAgent = new Agents
                {
                    AgentName = agentName,
                    Endpoint = endpoint
                };

                _flowsterMasterContext.Agents.Add(newAgent);
                // The first save makes the database assign newAgent.Id, which the mapping needs;
                // the second save writes the mapping.
                await _flowsterMasterContext.SaveChangesAsync();

                MappingTenantAgent map = new MappingTenantAgent
                {
                    IdAgent = newAgent.Id,
                    IdTenant = tenantId
                };
                _flowsterMasterContext.MappingTenantAgent.Add(map);
                await _flowsterMasterContext.SaveChangesAsync();
                return newAgent.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(InsertAgent) + "()", ex);
                throw ex;
            }
        }

        public async Task<int> InsertLinuxAgent(string agentName, string endpoint, int tenantId)
        {
            try
            {
                int agentId;
                string fixedEndpoint = endpoint.TrimEnd('/');
                
                //checking if the agent already exists
                Agents agent = await _flowsterMasterContext.Agents.FirstOrDefaultAsync(a => a.Endpoint.TrimEnd('/') == fixedEndpoint);
                if (agent == null)
                {
                    var linuxAgent = new Agents
                    {
                        AgentName = agentName,
                        Endpoint = fixedEndpoint,
                        Type = (int)AgentTypeEnum.LinuxAgent
                    };

                    _flowsterMasterContext.Agents.Add(linuxAgent);
                    await _flowsterMasterContext.SaveChangesAsync();
                    agentId = linuxAgent.Id;
                }
                else
                {
                    agentId = agent.Id;
                }                
                return agentId;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(InsertLinuxAgent) + "()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Deletes an agent by Id after removing all of its tenant mappings, so no
        /// MappingTenantAgent row is left pointing at it.
        /// </summary>
        public async Task<bool> DeleteAgent(int agentId)
        {
            try
            {
                var dbAgent = await _flowsterMasterContext.Agents.Where(a => a.Id.Equals(agentId)).FirstOrDefaultAsync();

                if (dbAgent != null)
                {
                    var toRemove = await _flowsterMasterContext.MappingTenantAgent.Where(a => a.IdAgent.Equals(dbAgent.Id)).ToListAsync();
                    _flowsterMasterContext.MappingTenantAgent.RemoveRange(toRemove);
                    await _flowsterMasterContext.SaveChangesAsync();
                }

                _flowsterMasterContext.Agents.Remove(dbAgent);
                await _flowsterMasterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(DeleteAgent) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Maps an existing agent to a tenant; only agentToMap.Id is read from the object passed
        /// in.
        /// </summary>
        public async Task<bool> AddTenantAgentMapping(Agents agentToMap, int tenantId)
        {
            try
            {
                var map = new MappingTenantAgent
                {
                    IdAgent = agentToMap.Id,
                    IdTenant = tenantId
                };

                await _flowsterMasterContext.MappingTenantAgent.AddAsync(map);
                await _flowsterMasterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(AddTenantAgentMapping) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Removes the first mapping for the agent and tenant pair if one exists; the result is
        /// true whether or not a row was found.
        /// </summary>
        public async Task<bool> RemoveTenantAgentMapping(int agentId, int tenantId)
        {
            try
            {
                MappingTenantAgent map = await _flowsterMasterContext.MappingTenantAgent.Where(x => x.IdAgent.Equals(agentId) && x.IdTenant.Equals(tenantId)).FirstOrDefaultAsync();
                if (map != null)
                {
                    _flowsterMasterContext.MappingTenantAgent.Remove(map);
                    await _flowsterMasterContext.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(RemoveTenantAgentMapping) + "()", ex);
                throw ex;
            }
        }

        //EditTenant
        public async Task<bool> EditTenant(int tenantId, string tenantName, byte[] image = null)
        {
            // Renames the tenant; the logo is replaced only when an image is given, so a null
            // image keeps the current logo.
            try
            {
                Tenant tenant = await _flowsterMasterContext.Tenant.Where(x => x.Id == tenantId).FirstOrDefaultAsync();

                tenant.Name = tenantName;

                if (image != null)
                {
                    tenant.Logo = image;
                }

                await _flowsterMasterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(EditTenant) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Creates a tenant, its Database row and the mapping between them, then clears the cached
        /// connection dictionary and returns the new tenant Id. The saves run one after another
        /// because the mapping needs the Ids the database assigned to both earlier rows.
        /// </summary>
        public async Task<int> AddTenant(string tenantName, Database databaseDto, byte[] image = null, SqlConfigurationDto config = null)
        {
            try
            {
                Tenant newTenant =
                    new Tenant
                    {
                        Name = tenantName
                    };

                if (image != null)
                {
                    newTenant.Logo = image;
                }

                await _flowsterMasterContext.Tenant.AddAsync(newTenant);
                await _flowsterMasterContext.SaveChangesAsync();

                int insertedTenantId = newTenant.Id;

                // Credentials are copied only for SQL authentication. The password is stored as
                // received, and the connection-string builders later run it through
                // Decrypt.WithAES, so it must arrive encrypted, as GetSqlConfigurationDto produces
                // it.
                if (config != null && config.UseSqlAuth)
                {
                    databaseDto.SQLAuthUser = config.Username;
                    databaseDto.SqlAuthPassword = config.Password;
                }

                // The caller's databaseDto object is added and tracked, so the save fills in its
                // Id, which the mapping reads below.
                await _flowsterMasterContext.Database.AddAsync(databaseDto);
                await _flowsterMasterContext.SaveChangesAsync();

                var map = new MappingTenantDatabase
                {
                    IdDatabase = databaseDto.Id,
                    IdTenant = insertedTenantId
                };
                await _flowsterMasterContext.MappingTenantDatabase.AddAsync(map);
                await _flowsterMasterContext.SaveChangesAsync();

                // Drops the cached tenant-to-connection dictionary so the next
                // GetTenantsConStringsAndIds call includes the new tenant.
                ClearTenantsConStringsAndIdsCache();

                return insertedTenantId;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(AddTenant) + "()", ex);
                throw ex;
            }

        }

        /// <summary>
        /// Deletes a tenant: first its agent, database and user mappings, then its Database row and
        /// the tenant row. Each step is saved separately, and the cached connection dictionary is
        /// cleared at the end.
        /// </summary>
        public async Task<TenantDatabaseEnum> DeleteTenant(int tenantId)
        {
            try
            {
                // Count runs its own query, and RemoveRange then runs the same query again to load
                // the rows it removes.
                var toRemoveAgents = _flowsterMasterContext.MappingTenantAgent.Where(x => x.IdTenant == tenantId);
                if (toRemoveAgents.Count() > 0)
                {
                    _flowsterMasterContext.MappingTenantAgent.RemoveRange(toRemoveAgents);
                    await _flowsterMasterContext.SaveChangesAsync();
                }

                // The Database Id is read before the mapping rows are deleted, since those rows
                // are the only link from the tenant to its database.
                var toRemoveTenDb = await _flowsterMasterContext.MappingTenantDatabase.Where(x => x.IdTenant == tenantId).ToListAsync();
                int dbId = toRemoveTenDb.First().IdDatabase;
                if (toRemoveTenDb.Count > 0)
                {
                    _flowsterMasterContext.MappingTenantDatabase.RemoveRange(toRemoveTenDb);
                    await _flowsterMasterContext.SaveChangesAsync();
                }
                var toRemoveUser = _flowsterMasterContext.MappingTenantUser.Where(x => x.IdTenant == tenantId);
                if (toRemoveUser.Count() > 0)
                {
                    _flowsterMasterContext.MappingTenantUser.RemoveRange(toRemoveUser);
                    await _flowsterMasterContext.SaveChangesAsync();
                }
                // The Database row goes only after its mappings are gone, so no mapping still
                // points at it when it is removed.
                Database db = await _flowsterMasterContext.Database.Where(x => x.Id == dbId).FirstOrDefaultAsync();
                _flowsterMasterContext.Database.Remove(db);
                await _flowsterMasterContext.SaveChangesAsync();

                Tenant tenant = await _flowsterMasterContext.Tenant.Where(x => x.Id == tenantId).FirstOrDefaultAsync();
                _flowsterMasterContext.Tenant.Remove(tenant);

                await _flowsterMasterContext.SaveChangesAsync();

                ClearTenantsConStringsAndIdsCache();

                return TenantDatabaseEnum.TenantDeletedSuccessfully;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(DeleteTenant) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Passes straight through to the database operations service, with no logging or error
        /// handling of its own.
        /// </summary>
        public async Task<List<string>> GetDataSources()
        {
            return await _databaseOperationsService.GetDataSources();
        }

        /// <summary>
        /// Checks a new tenant's name and SQL connection settings and reports the first problem as
        /// a TenantDatabaseEnum value. The name must be unused, ignoring case. The runtime-user
        /// option needs no credentials, and every other option needs a non-blank user name and
        /// password. The resulting configuration is then tried through TestSQLConfiguration.
        /// </summary>
        public async Task<TenantDatabaseEnum> ValidateNewTenantDatabaseConnection(NewTenantDatabaseConnectionVM newTenant)
        {
            try
            {
                SqlConfigurationDto config = null;

                if (await TenantNameExists(newTenant.TenantName))
                {
                    return TenantDatabaseEnum.TenantNameMustBeUnique;
                }
               
                // The option name is compared exactly, including case.
                if (newTenant.AuthenticationOption == "flowsterRuntimeUser")
                {
                    config = await GetSqlConfigurationDto(newTenant);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(newTenant.UserName) && !string.IsNullOrWhiteSpace(newTenant.UserPassword))
                    {
                        config = await GetSqlConfigurationDto(newTenant);
                    }
                    else
                    {
                        return TenantDatabaseEnum.SpecifyValidUsernameAndPassword;
                    }
                }

                if (!(await _databaseOperationsService.TestSQLConfiguration(config)))
                {
                    return TenantDatabaseEnum.InvalidCredentials;
                }

                return TenantDatabaseEnum.Valid;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(ValidateNewTenantDatabaseConnection) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Turns the chosen authentication option into a SqlConfigurationDto. The local flag
        /// withSQLAuth is the opposite of the UseSqlAuth it feeds. "sqlAuthentication" sets it
        /// false, giving UseSqlAuth true. "windowsAuthentication" keeps UseSqlAuth false but asks
        /// for impersonation. Any other option leaves both off with an empty password.
        /// </summary>
        public async Task<SqlConfigurationDto> GetSqlConfigurationDto(NewTenantDatabaseConnectionVM newTenant)
        {
            try
            {
                bool withSQLAuth = true;

                bool needsImpersonation = false;
                string password = string.Empty;
                if (newTenant.AuthenticationOption.Equals("windowsAuthentication"))
                {
                    needsImpersonation = true;
                    // Passwords leave this method encrypted with Encrypt.WithAES; the
                    // connection-string builders undo this with the matching Decrypt.WithAES call.
                    password = Encrypt.WithAES(newTenant.UserPassword, Globals.GetString(Globals.lsb));

                }
                else
                {
                    if (newTenant.AuthenticationOption.Equals("sqlAuthentication"))
                    {
                        password = Encrypt.WithAES(newTenant.UserPassword, Globals.GetString(Globals.lsb));
                        withSQLAuth = false;

                    }
                }

                SqlConfigurationDto config = new SqlConfigurationDto()
                {
                    NeedsImpersonation = needsImpersonation,
                    Username = newTenant.UserName,
                    Password = password,
                    ServerName = newTenant.ServerName,
                    UseSqlAuth = !withSQLAuth
                };

                return config;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetSqlConfigurationDto) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Lists the databases on the given server. Credentials are used only when both user name
        /// and password are non-blank; otherwise password stays null and no impersonation is
        /// requested. UseSqlAuth is not set here, so it keeps its default value.
        /// </summary>
        public async Task<List<string>> GetSQLDatabases(NewTenantDatabaseConnectionVM newTenant)
        {
            try
            {
                string password = null;
                bool needsImpersonation = false;

                if (!string.IsNullOrWhiteSpace(newTenant.UserName) && !string.IsNullOrWhiteSpace(newTenant.UserPassword))
                {
                    if (newTenant.AuthenticationOption.Equals("windowsAuthentication"))
                    {
                        needsImpersonation = true;
                        password = Encrypt.WithAES(newTenant.UserPassword, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        if (newTenant.AuthenticationOption.Equals("sqlAuthentication"))
                        {
                            password = Encrypt.WithAES(newTenant.UserPassword, Globals.GetString(Globals.lsb));
                        }
                    }
                }

                SqlConfigurationDto config = new SqlConfigurationDto()
                {
                    NeedsImpersonation = needsImpersonation,
                    Username = newTenant.UserName,
                    Password = password,
                    ServerName = newTenant.ServerName
                };

                return await _databaseOperationsService.GetSQLDatabases(config);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetSQLDatabases) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Checks whether the given credentials can bind to an LDAP server: a successful bind gives
        /// true and any bind error gives false. Without SSL it connects to the host name alone with
        /// a one-second timeout; with SSL it uses the given port, LDAP version 3 and Negotiate
        /// authentication.
        /// </summary>
        public bool TestLdapConnection(LdapConnectionVM ldapConnection)
        {
            try
            {
                // The FQDN is passed as the credential's domain.
                NetworkCredential credential = new NetworkCredential(ldapConnection.Username, ldapConnection.Password, ldapConnection.FQDN);

                //unsecure connection
                if (!ldapConnection.UseSSL)
                {
                    LdapConnection connection = new LdapConnection(new LdapDirectoryIdentifier(ldapConnection.Host), credential);
                    // The arguments are days, hours, minutes and seconds, so the bind gets a
                    // one-second timeout.
                    TimeSpan timeout = new TimeSpan(0, 0, 0, 1);
                    try
                    {
                        // AutoBind is off, so the connection binds only through the explicit Bind
                        // call below, where a failure is caught and turned into false.
                        connection.AutoBind = false;
                        connection.Timeout = timeout;

                        connection.Bind();
                        connection.Dispose();

                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else
                {
                    //secure connection
                    try
                    {
                        // The server certificate is accepted only when X509Certificate2.Verify
                        // passes, which builds the certificate chain and applies basic validation.
                        LdapConnection connection = new LdapConnection(new LdapDirectoryIdentifier(ldapConnection.Host, ldapConnection.Port))
                        {
                            SessionOptions =
                        {
                            SecureSocketLayer = true,
                            ProtocolVersion = 3,
                            VerifyServerCertificate = ((conn, certificate) => new X509Certificate2(certificate).Verify())
                        },
                            AuthType = AuthType.Negotiate,
                            Credential = credential
                        };

                        connection.Bind();

                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogException(nameof(TestLdapConnection) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Tests the database named in the DTO, found in the master catalog by DbName and
        /// ServerName ignoring case, and returns one of three fixed messages. It is valid only when
        /// it opens and its App_Setting table has at least one row. Any exception, including no
        /// matching Database row or a missing table, gives the not-valid message. The stored row's
        /// own instance and credentials build the connection string.
        /// </summary>
        public string TestTenantDbConnection(TenantDto tenantDto)
        {
            try
            {
                var dbname = tenantDto.MappedDatabase.DbName;
                var servername = tenantDto.MappedDatabase.ServerName;
                var instance = tenantDto.MappedDatabase.SqlInstance;
                // Blocks on .Result because this method is synchronous.
                Database database = _flowsterMasterContext.Database.FirstOrDefaultAsync(x => x.DbName.ToLower() == dbname.ToLower() && x.ServerName.ToLower() == servername.ToLower()).Result;
                string dbTenantConn = "";
                if (!string.IsNullOrWhiteSpace(database.SQLAuthUser))
                {
                    if (string.IsNullOrEmpty(database.SqlInstance))
                    {
                        dbTenantConn = $"data source={database.ServerName};initial catalog={database.DbName};integrated security=False;User ID={database.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(database.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        dbTenantConn = $"data source={database.ServerName}\\{database.SqlInstance};initial catalog={database.DbName};integrated security=False;User ID={database.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(database.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(database.SqlInstance))
                    {
                        dbTenantConn = $"Data Source={database.ServerName};Initial Catalog={database.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        dbTenantConn = $"Data Source={database.ServerName}\\{database.SqlInstance};Initial Catalog={database.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                    }
                }

                // The using blocks dispose the connection and command on every path, including the
                // early return.
                using (var connection = new System.Data.SqlClient.SqlConnection(dbTenantConn))
                {
                    connection.Open();
                    //flowster database not valid error
                    using (var command = new System.Data.SqlClient.SqlCommand("SELECT COUNT(*) FROM App_Setting", connection))
                    {
                        // ExecuteScalar returns the COUNT as an int; an empty table gives 0 and
                        // the "Not valid Flowster DB." message.
                        if ((int)command.ExecuteScalar() < 1)
                        {
                            return "Not valid Flowster DB.";
                        }
                    }
                }

                return "Database connection is valid!";
            }
            catch (Exception)
            {
                return "Database connection is not valid.";
            }
        }

        /// <summary>
        /// Saves a tenant's name, logo and database location, reporting outcomes as user-facing
        /// messages. A new name is refused when some tenant already has it, ignoring case. Name and
        /// logo are then saved. A changed database location is written only after a connection to
        /// it passes the same App_Setting check as TestTenantDbConnection. Unexpected errors
        /// outside that check are logged and rethrown.
        /// </summary>
        public async Task<string> InformationSaveChanges(TenantDto tenantDto)
        {
            try
            {
                bool alreadyExists = await TenantNameExists(tenantDto.Name);

                // The non-short-circuit & evaluates both sides. The name is refused only when it
                // differs from OldName by exact comparison and some tenant already has it, so
                // keeping the current name always passes.
                if (!tenantDto.Name.Equals(tenantDto.OldName) & alreadyExists)
                {
                    return "Tenant name already exists, please choose a different one!";
                }

                Tenant tenant = await _flowsterMasterContext.Tenant.FirstAsync(x => x.Id == tenantDto.Id);
                tenant.Name = tenantDto.Name;
                // Logo is copied unconditionally, so a DTO with no logo clears the stored one;
                // name and logo are saved here, before the database check, and stay saved even if
                // that check fails.
                tenant.Logo = tenantDto.Logo;
                await _flowsterMasterContext.SaveChangesAsync();

                MappingTenantDatabase existingMapping = await _flowsterMasterContext.MappingTenantDatabase.FirstAsync(x => x.IdTenant == tenantDto.Id);
                Database existingDB = await _flowsterMasterContext.Database.FirstAsync(x => x.Id == existingMapping.IdDatabase);

                // Compared ignoring case; a null SqlInstance on one side equals only a null on the
                // other, because ?. turns it into a null string.
                if (tenantDto.MappedDatabase.DbName.ToLower() != existingDB.DbName.ToLower()
                    || tenantDto.MappedDatabase.ServerName.ToLower() != existingDB.ServerName.ToLower()
                    || tenantDto.MappedDatabase.SqlInstance?.ToLower() != existingDB.SqlInstance?.ToLower())
                {
                    var dbname = tenantDto.MappedDatabase.DbName;
                    var servername = tenantDto.MappedDatabase.ServerName;
                    var sqlInstance = tenantDto.MappedDatabase.SqlInstance;
                    // The new location must already exist as a Database row with the same DbName
                    // and ServerName; that row's stored instance and credentials build the test
                    // connection string.
                    var database = await _flowsterMasterContext.Database.Where(x => x.DbName.ToLower() == dbname.ToLower() && x.ServerName.ToLower() == servername.ToLower()).FirstOrDefaultAsync();
                    string dbTenantConn = "";
                    if (!string.IsNullOrWhiteSpace(database.SQLAuthUser))
                    {
                        if (string.IsNullOrEmpty(database.SqlInstance))
                        {
                            dbTenantConn = $"data source={database.ServerName};initial catalog={database.DbName};integrated security=False;User ID={database.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(database.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                        }
                        else
                        {
                            dbTenantConn = $"data source={database.ServerName}\\{database.SqlInstance};initial catalog={database.DbName};integrated security=False;User ID={database.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(database.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(database.SqlInstance))
                        {
                            dbTenantConn = $"Data Source={database.ServerName};Initial Catalog={database.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                        }
                        else
                        {
                            dbTenantConn = $"Data Source={database.ServerName}\\{database.SqlInstance};Initial Catalog={database.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                        }
                    }
                    try
                    {
                        using (var connection = new System.Data.SqlClient.SqlConnection(dbTenantConn))
                        {
                            connection.Open();
                            //flowster database not valid error
                            using (var command = new System.Data.SqlClient.SqlCommand("SELECT COUNT(*) FROM App_Setting", connection))
                            {
                                if ((int)command.ExecuteScalar() < 1)
                                {
                                    return "Not valid Flowster DB.";
                                }
                            }
                        }

                        // Only after the check passes are the new values written onto the tenant's
                        // existing Database row, so the row changes in place and the tenant keeps
                        // its current mapping.
                        existingDB.ServerName = servername;
                        existingDB.SqlInstance = sqlInstance;
                        existingDB.DbName = dbname;
                        await _flowsterMasterContext.SaveChangesAsync();

                        return "Changes saved successfully!";
                    }
                    catch (Exception)
                    {
                        // Any failure in opening, querying or saving returns this message without
                        // logging.
                        return "Database connection is not valid.";
                    }
                }

                return "Changes saved successfully!";
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(InformationSaveChanges) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Reports whether any tenant already uses this name, ignoring case.
        /// </summary>
        public async Task<bool> TenantNameExists(string name)
        {
            try
            {
                var tenant = await _flowsterMasterContext.Tenant.FirstOrDefaultAsync(x => x.Name.ToLower().Equals(name.ToLower()));
                if (tenant != null)
                {
                    return true;
                }

                return false;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(TenantNameExists) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same deletion sequence as DeleteTenant but returns true instead of an enum
        /// value; here the user mappings are loaded with ToListAsync before they are removed.
        /// </summary>
        public async Task<bool> RemoveTenant(int tenantId)
        {
            try
            {
                var toRemoveAgents = _flowsterMasterContext.MappingTenantAgent.Where(x => x.IdTenant == tenantId);
                if (toRemoveAgents.Count() > 0)
                {
                    _flowsterMasterContext.MappingTenantAgent.RemoveRange(toRemoveAgents);
                    await _flowsterMasterContext.SaveChangesAsync();
                }

                var toRemoveTenDb = await _flowsterMasterContext.MappingTenantDatabase.Where(x => x.IdTenant == tenantId).ToListAsync();
                int dbId = toRemoveTenDb.First().IdDatabase;
                if (toRemoveTenDb.Count > 0)
                {
                    _flowsterMasterContext.MappingTenantDatabase.RemoveRange(toRemoveTenDb);
                    await _flowsterMasterContext.SaveChangesAsync();
                }
                var toRemoveUser = await _flowsterMasterContext.MappingTenantUser.Where(x => x.IdTenant == tenantId).ToListAsync();
                if (toRemoveUser.Count > 0)
                {
                    _flowsterMasterContext.MappingTenantUser.RemoveRange(toRemoveUser);
                    await _flowsterMasterContext.SaveChangesAsync();
                }
                Database db = await _flowsterMasterContext.Database.Where(x => x.Id == dbId).FirstOrDefaultAsync();
                _flowsterMasterContext.Database.Remove(db);
                await _flowsterMasterContext.SaveChangesAsync();

                Tenant tenant = await _flowsterMasterContext.Tenant.Where(x => x.Id == tenantId).FirstOrDefaultAsync();
                _flowsterMasterContext.Tenant.Remove(tenant);

                await _flowsterMasterContext.SaveChangesAsync();

                ClearTenantsConStringsAndIdsCache();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(RemoveTenant) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Reads the CentralizedRepositoryPath row from the master AppSetting table and returns
        /// null when that row is absent; the tenant DTOs instead use the per-tenant CentralShare
        /// setting.
        /// </summary>
        public async Task<string> GetCentralizedRepositoryPath()
        {
            try
            {
                var row = await _flowsterMasterContext.AppSetting.FirstOrDefaultAsync(x => x.Name == "CentralizedRepositoryPath");
                return row?.Value;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetCentralizedRepositoryPath) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns false only when a Database row with this DbName exists and a tenant is mapped to
        /// it; an unknown name or an unmapped row gives true. DbName is compared with == inside the
        /// query, so case handling follows the database collation, and only the first matching row
        /// is checked.
        /// </summary>
        public async Task<bool> DbTenantExists(DatabaseDto databaseDto)
        {
            try
            {
                Database database = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.DbName == databaseDto.DbName);
                if (database != null)
                {
                    MappingTenantDatabase mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdDatabase == database.Id);
                    if (mapping != null)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DBTenantExists()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Opens the tenant database described by the DTO, found the same way as in
        /// TestTenantDbConnection. Returns true only when its Category table holds a row named
        /// 'Snippets'; failures while connecting or querying give false.
        /// </summary>
        public async Task<bool> TableExists(TenantDto tenantDto)
        {
            var dbname = tenantDto.MappedDatabase.DbName;
            var servername = tenantDto.MappedDatabase.ServerName;
            var instance = tenantDto.MappedDatabase.SqlInstance;
            Database database = await _flowsterMasterContext.Database.FirstOrDefaultAsync(x => x.DbName.ToLower() == dbname.ToLower() && x.ServerName.ToLower() == servername.ToLower());
            string dbTenantConn = "";
            if (!string.IsNullOrWhiteSpace(database.SQLAuthUser))
            {
                if (string.IsNullOrEmpty(database.SqlInstance))
                {
                    dbTenantConn = $"data source={database.ServerName};initial catalog={database.DbName};integrated security=False;User ID={database.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(database.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                }
                else
                {
                    dbTenantConn = $"data source={database.ServerName}\\{database.SqlInstance};initial catalog={database.DbName};integrated security=False;User ID={database.SQLAuthUser};Password={RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(database.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                }
            }
            else
            {
                if (string.IsNullOrEmpty(database.SqlInstance))
                {
                    dbTenantConn = $"Data Source={database.ServerName};Initial Catalog={database.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                }
                else
                {
                    dbTenantConn = $"Data Source={database.ServerName}\\{database.SqlInstance};Initial Catalog={database.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                }
            }

            try
            {
                var connection = new System.Data.SqlClient.SqlConnection(dbTenantConn);
                connection.Open();
                // The CASE expression always yields 1 or 0, so the ExecuteScalar result can be
                // cast straight to int.
                using (var command = new System.Data.SqlClient.SqlCommand("SELECT CASE WHEN EXISTS((SELECT * FROM Category WHERE Name = 'Snippets')) THEN 1 ELSE 0 END", connection))
                {
                    if ((int)command.ExecuteScalar() != 1)
                    {
                        return false;
                    }
                }
                connection.Close();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes only the tenant connection dictionary; logo entries, keyed by tenant Id, keep
        /// their own expiry.
        /// </summary>
        public void ClearTenantsConStringsAndIdsCache()
        {
            _cache.Remove("TenantsConStringsAndIds");
        }

        //Consider UserName might be empty because of token auth
        public async Task<bool> IsUserInGroup(string userName, string groupName, string domain, bool firstCall, string grpDomain, string externalIdOpt = null, string accessTokenOpt = null)
        {
            // Decides whether an account belongs to a group. The google and openid domains,
            // matched ignoring case, have no groups. When both external id and token are present
            // and the account is blank or in the azure domain, membership is read through
            // Microsoft Graph. Otherwise, or when Graph finds no matching child, custom and azure
            // domains return false and every other domain goes to IsUserInGroupNew.
            try
            {
                //Not allowed domain because has no groups concept
                if (domain != null && domain.ToLower() == "google")
                {
                    return false;
                }

                if (domain != null && domain.ToLower() == "openid")
                {
                    return false;
                }

                // Header keys are matched exactly; a missing header gives an empty StringValues,
                // which converts to a null string and counts as blank in the checks below.
                StringValues externalId = _contextAccessor.HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "ExternalId").Value;
                StringValues accessToken = _contextAccessor.HttpContext.Request.Headers.FirstOrDefault(h => h.Key == "ExternalToken").Value;

                //If empty trying to use parameter
                if (string.IsNullOrWhiteSpace(externalId) && string.IsNullOrWhiteSpace(accessToken))
                {
                    // The parameters replace the headers only when both headers are blank, so a
                    // request carrying one header and not the other keeps its header values.
                    externalId = externalIdOpt;
                    accessToken = accessTokenOpt;
                }

                //If is noLogin token type
                if (!string.IsNullOrEmpty(externalId) && !string.IsNullOrEmpty(accessToken))
                {
                    //Token of user and group are from azure
                    if (String.IsNullOrWhiteSpace(userName) || domain.ToLower() == "azure")
                    {
                        // Every request this client sends carries the access token as a Bearer
                        // Authorization header.
                        var graphClient = new GraphServiceClient(
                            new DelegateAuthenticationProvider(
                                async (request) =>
                                {
                                    // Append the access token to the request.
                                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                                    await Task.FromResult(0);
                                    return;
                                }), null);

                        //Necess√°rio para atualizar a cache do microsoft graph
                        var me = await graphClient.Me.Request().GetAsync();

                        // GetMemberGroups with true asks Graph for the ids of the security groups
                        // the token's user belongs to, nested membership included.
                        var azureGroups = await graphClient.Me.GetMemberGroups(true).Request().PostAsync();
                        IEnumerable<string> azureGroupIds = azureGroups.Select(g => g);

                        // Passing true returns every container as a flat list, so each one is
                        // searched for the child group whatever its depth in the tree.
                        List<GroupUserBaseDto> allGrps = await GetAllGroupsAsync(true);
                        foreach (var g in allGrps)
                        {
                            // Children are matched on an exact Identifier; the first container
                            // that holds such a child settles the answer either way.
                            var child = g.Children.FirstOrDefault(c => c is GroupChildDto groupchild && groupchild.Identifier == groupName);
                            if (child != null)
                            {
                                //Azure group id comparison
                                GroupChildDto as_child = child as GroupChildDto;
                                // First test: the child's ExternalId is one of the Azure group ids
                                // of the token's user.
                                if (as_child.ExternalId != null && azureGroupIds.Contains(as_child.ExternalId))
                                {
                                    return true;
                                }

                                //No login external Id comparison, bound to the identity of the access token
                                if (me != null && as_child.ExternalId == externalId && externalId == me.Id)
                                {
                                    // Second test passed: the child is bound to the token's own
                                    // identity, since its ExternalId equals both the ExternalId
                                    // value and the Graph id of the signed-in user.
                                    return true;
                                }

                                // A matching child that passes neither test ends the search with
                                // false, without trying later containers or the directory checks
                                // below.
                                return false;
                            }
                        }
                    }
                }

                //Not allowed domain because of API Key, has no groups concept
                if (domain != null && domain == "custom")
                {
                    // Compared with case here, unlike the google and openid checks above, so a
                    // value such as "Custom" continues to IsUserInGroupNew.
                    return false;
                }

                if (domain != null && domain == "azure")
                {
                    return false;
                }

                // Directory lookup through a local machine group or LDAP, preferring the group's
                // own domain settings.
                bool result = await IsUserInGroupNew(userName, groupName, domain, grpDomain);

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("IsUserInGroups()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds the group tree from the tenant context: every group with its runtime groups and
        /// child entries, nested under its parent container. With externalUser true the nesting is
        /// skipped and every container is returned at top level. Groups are read without tracking
        /// and handled in ParentId order.
        /// </summary>
        public async Task<List<GroupUserBaseDto>> GetAllGroupsAsync(bool externalUser = false)
        {
            try
            {
                List<GroupUserBaseDto> results = new List<GroupUserBaseDto>();
                List<DAL.DtoLibrary.Database.Group> queryResult =
                    await _flowsterContext.Group
                        .AsNoTracking()
                            .Include(g => g.RuntimeGroupSecurityGroupMapping).ThenInclude(a => a.RuntimeGroup)
                            .Include(g => g.GroupChildMapping).ThenInclude(a => a.GroupChild).ThenInclude(a => a.GroupChildType)
                            .Include(g => g.WfGroup).OrderBy(g => g.ParentId).ToListAsync();
                foreach (DAL.DtoLibrary.Database.Group group in queryResult)
                {
                    GroupContainerDto groupContainer = new GroupContainerDto(group);
                    foreach (var secGroups in group.RuntimeGroupSecurityGroupMapping.Select(x => x.RuntimeGroup))
                    {
                        groupContainer.AssignedRuntimeGroups.Add(new RuntimeGroupDto() { GroupName = secGroups.GroupName, Id = secGroups.Id, Type = secGroups.Type });
                    }

                    // ChildType is cast from the GroupChildType row's Id, so those ids have to
                    // line up with the GroupChildTypeEnum values.
                    foreach (DAL.DtoLibrary.Database.GroupChild child in group.GroupChildMapping.Select(x => x.GroupChild))
                    {
                        groupContainer.Children.Add(new GroupChildDto
                        {
                            DisplayName = child.DisplayName,
                            Id = child.Id,
                            Domain = child.Domain,
                            Identifier = child.Identifier,
                            ChildType = (GroupChildTypeEnum)child.GroupChildType.Id,
                            ExternalId = child.ExternalId
                        });
                    }

                    // Containers with 99 or fewer children start expanded; those with 100 or more
                    // start collapsed.
                    groupContainer.IsNodeExpanded = groupContainer.Children.Count < 100;

                    // A ParentId of 0 marks a root container.
                    if (group.ParentId.Value == 0 || externalUser)
                    {
                        results.Add(groupContainer);
                        continue;
                    }

                    // Placement searches the roots and their descendants depth-first, and a
                    // container whose parent has not been placed yet finds no slot and is left
                    // out. Example: A (Id 1, parent 0), B (Id 2, parent 1) and C (Id 3, parent 2)
                    // arrive in that order; A becomes a root, B goes under A, and recursion finds
                    // B for C.
                    foreach (GroupUserBaseDto group1 in results)
                    {
                        if (InsertChildrenGroup(group1, groupContainer))
                        {
                            break;
                        }
                    }
                }

                // Only the top-level list is sorted by Id; children keep the order in which they
                // were inserted.
                return results.OrderBy(x => x.Id).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetAllGroupsAsync) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Directory check behind IsUserInGroup: on a machine domain the local group decides; on an
        /// AD domain the user's groups (memberOf, read through the domain's LDAP settings) are
        /// compared with the group and the groups nested in it.
        /// </summary>
        private async Task<bool> IsUserInGroupNew(string userName, string groupName, string domain, string grpDomain)
        {
            // Groups of the azure domain are never resolved through directory lookups.
            if (grpDomain != null && grpDomain.ToLower() == "azure")
            {
                return false;
            }

            // Uses the LDAP settings of the group's domain when one is given, else those of the
            // user's domain.
            AdDomainDto ad = await _settingService.GetLDAPValue(grpDomain ?? domain);
            // The stored LDAP password is decrypted on the returned settings object before use; an
            // empty one stays empty.
            ad.Password = string.IsNullOrEmpty(ad.Password) ? "" : Decrypt.WithAES(ad.Password, Globals.GetString(Globals.lsb));

            if (ad.IsMachineDomain == true)
            {
                // On a machine domain the FQDN, group name and user name go as one tuple to the
                // local group check, and the LDAP path is skipped.
                return _usersService.IsUserInLocalGroup((ad.FQDN, groupName, userName));
            }

            DirectorySearcher searcher = new DirectorySearcher(await _ldapConnectionService.GetDirectoryEntry(ad.LDAP, ad.Username, ad.Password));
            // The account name is escaped first, so characters such as * or ( are matched
            // literally instead of acting as filter syntax.
            searcher.Filter = "(sAMAccountName=" + EscapeLdapFilterValue(userName) + ")";
            searcher.PropertiesToLoad.Add("memberOf");
            SearchResult user = searcher.FindOne();
            if (user == null)
            {
                return false;
            }

            // Distinguished names of every group nested below the target group, collected
            // recursively by GetSubGroups.
            List<string> groupDns = GetSubGroups(groupName, ad);
            foreach (object memberOf in user.Properties["memberOf"])
            {
                string dn = memberOf.ToString();
                // There are three ways to match: a DN in the nested list (compared exactly), a
                // direct group whose DN starts with CN= plus the name and a comma, or a groupName
                // that is itself the full DN. Example: groupName Admins matches memberOf
                // "CN=Admins,OU=Groups,DC=corp,DC=local" by the prefix test, ignoring case.
                if (groupDns.Contains(dn) || dn.StartsWith("CN=" + groupName + ",", StringComparison.OrdinalIgnoreCase) || dn.Equals(groupName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches depth-first from root for the container whose Id equals the child's IdParent,
        /// adds the child there and returns true to stop the search. The child must be a
        /// GroupContainerDto, since IdParent is read through that cast.
        /// </summary>
        private bool InsertChildrenGroup(GroupUserBaseDto root, GroupUserBaseDto child)
        {
            try
            {
                if (root is GroupContainerDto && root.Id.Equals(((child as GroupContainerDto).IdParent)))
                {
                    root.Children.Add(child);
                    return true;
                }
                foreach (GroupUserBaseDto child2 in root.Children)
                {
                    if (InsertChildrenGroup(child2, child))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                _loggingService.LogException(nameof(InsertChildrenGroup) + "()", ex);
                throw ex;
            }
        }

        private List<string> GetSubGroups(string sGroup, AdDomainDto currentAD)
        {
            try
            {
                List<string> subGroup = new List<string>();

                if (!sGroup.Contains("CN="))
                {
                    //GetGruposadGroup
                    DirectorySearcher d = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(currentAD.LDAP, currentAD.Username, currentAD.Password).Result);
                    //Aten√ß√£o ao sAMAccountName
                    d.Filter = "(sAMAccountName=" + EscapeLdapFilterValue(sGroup) + ")";
                    d.PropertiesToLoad.Add("distinguishedName");
                    SearchResult sr = d.FindOne();
                    string gr;
                    if (sr != null)
                    {
                        //Aten√ß√£o a distinguishedName
                        gr = sr.Properties["distinguishedName"][0].ToString();
                    }
                    else
                    {
                        gr = null;
                    }
                    // The slash check keeps a single slash between root and DN; GetADGroups
                    // applies the same rule to member paths.
                    if (currentAD.LDAP.EndsWith("/"))
                    {
                        GetADGroups(currentAD.LDAP + gr, subGroup, true, currentAD);
                    }
                    else
                    {
                        GetADGroups(currentAD.LDAP + "/" + gr, subGroup, true, currentAD);
                    }
                }
                else
                {
                    //Verifica se o ADRoot termina em "/"
                    if (currentAD.LDAP.EndsWith("/"))
                    {
                        GetADGroups(currentAD.LDAP + sGroup, subGroup, true, currentAD);
                    }
                    else
                    {
                        GetADGroups(currentAD.LDAP + "/" + sGroup, subGroup, true, currentAD);
                    }
                }

                return subGroup;
            }
            catch (Exception ex)
            {
                _loggingService.LogException(nameof(GetSubGroups) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Escapes the characters that carry meaning in an LDAP search filter as a backslash and
        /// two hex digits. It works one input character at a time, so a backslash it writes is
        /// never escaped again. Example: a*(b) becomes a\2a\28b\29. Null comes back as null, which
        /// string concatenation in the filter treats as empty.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
            {
                return null;
            }

            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Adds to userCollection the distinguished name of each group listed in the member
        /// attribute of the entry at objectDn, and with recursive true walks down into each such
        /// group. Members that are not groups, such as users, are opened, checked and closed
        /// without being recorded.
        /// </summary>
        private void GetADGroups(string objectDn, List<string> userCollection, bool recursive, AdDomainDto currentAD)
        {
            try
            {
                DirectoryEntry ent = _ldapConnectionService.GetDirectoryEntry(objectDn, currentAD.Username, currentAD.Password).Result;
                // The member values are distinguished names, so each needs the LDAP root in front
                // of it before it can be opened.
                System.Collections.IEnumerator members = ent.Properties["member"].GetEnumerator();
                while (members.MoveNext())
                {
                    if (members.Current != null)
                    {
                        //ResolveMember
                        string LDAPEndpoint = "";
                        if (currentAD.LDAP.EndsWith("/"))
                        {
                            LDAPEndpoint = currentAD.LDAP;
                        }
                        else
                        {
                            LDAPEndpoint = currentAD.LDAP + "/";
                        }

                        DirectoryEntry childEntry = _ldapConnectionService.GetDirectoryEntry(LDAPEndpoint + members.Current.ToString(), currentAD.Username, currentAD.Password).Result;
                        System.DirectoryServices.PropertyValueCollection pv = childEntry.Properties["objectClass"];
                        // objectClass lists the object's whole class chain, so Contains("group")
                        // picks out group objects.
                        if (pv.Contains("group"))
                        {
                            string stringdn;
                            // A group with no distinguishedName value is recorded as an empty
                            // string.
                            if (((System.Collections.CollectionBase)childEntry.Properties["distinguishedName"]).Count > 0)
                            {
                                stringdn = childEntry.Properties["distinguishedName"][0].ToString();
                            }
                            else
                            {
                                stringdn = string.Empty;
                            }
                            // Each DN is recorded once, so the caller's Contains checks see no
                            // duplicates.
                            if (!userCollection.Contains(stringdn))
                            {
                                userCollection.Add(stringdn);
                            }
                        }
                        if (recursive && pv.Contains("group"))
                        {
                            GetADGroups(LDAPEndpoint + members.Current.ToString(), userCollection, true, currentAD);
                        }
                        // Each child entry is closed as soon as it has been read, releasing its
                        // resources before the walk continues.
                        childEntry.Close();
                        childEntry.Dispose();
                    }
                }
                ent.Close();
                ent.Dispose();
            }
            catch (Exception ex)
            {
                _loggingService.LogException(nameof(GetADGroups) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Finds the DN of an account's primary group, which memberOf does not list. The group's
        /// SID is built from the account's own SID: all but its last four bytes, followed by
        /// primaryGroupID as four little-endian bytes. Each byte is written as a backslash and two
        /// hex digits, the escaped binary form an LDAP filter needs. No match or any failure
        /// returns an empty string.
        /// </summary>
        private string GetPrimaryGroupDN(DirectoryEntry aEntry, DirectoryEntry aDomainEntry)
        {
            try
            {
                int PrimaryGroupId = (int)aEntry.Properties["primaryGroupID"].Value;
                byte[] Sid = (byte[])aEntry.Properties["objectSid"].Value;
                StringBuilder net = new StringBuilder();
                // Copies every SID byte except the last four, which hold the account's own
                // relative id.
                for (uint x = 0; x < Sid.Length - 4; x++)
                {
                    net.AppendFormat("\\{0:x2}", Sid[x]);
                }

                // Example: primaryGroupID 1234 is 0x04D2, written low byte first as \d2\04\00\00.
                for (uint x = 0; x < 4; x++)
                {
                    net.AppendFormat("\\{0:x2}", PrimaryGroupId & 0xFF);
                    PrimaryGroupId >>= 8;
                }
                DirectorySearcher Searcher = new DirectorySearcher();
                Searcher.SearchScope = System.DirectoryServices.SearchScope.Subtree;
                if (aDomainEntry != null)
                {
                    Searcher.SearchRoot = aDomainEntry;
                }

                // objectCategory=Group limits the match to group objects whose SID equals the one
                // built above.
                Searcher.Filter = "(&(objectCategory=Group)" + "(objectSID=" + net.ToString() + "))";
                Searcher.PropertiesToLoad.Add("distinguishedName");
                SearchResult Result = Searcher.FindOne();

                if (Result != null)
                {
                    return (string)Result.Properties["distinguishedName"][0];
                }

                return "";
            }
            catch (System.Exception)
            {
                return "";
            }
        }
    }
}
