/*
 * Reads and writes configuration held in two EF Core contexts. The master context holds global
 * AppSetting rows (JWT, license body, install path and date) and the tables that map a tenant id
 * to its database. The tenant context holds per-tenant app settings, clients (service portals),
 * agents, user and group rights, session options, custom themes and the redirect setting. Methods
 * that take a tenantId greater than zero look up that tenant's database through the master mapping
 * tables and build a new tenant context for it; all others use the injected tenant context, which
 * ChangeContext can replace. Most methods log any exception with a method label and then rethrow
 * it. GetClientsData combines the portal, feature, rights, user, group-tree, setting and agent
 * queries into one list of client view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using AgentSetting = RALVIDOR.Flowster.RestApi.Infrastructure.Classes.AgentSetting;
using Agent = RALVIDOR.Flowster.RestApi.Infrastructure.Classes.Agent;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Redirect;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SettingService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Helpers;
using Cryptography = RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.SettingService
{
    /// <summary>
    /// Holds no state beyond the injected dependencies, so its behaviour depends only on the
    /// database contents and on whichever tenant context is currently assigned.
    /// </summary>
    public class SettingsService : ISettingsService
    {
        /// <summary>
        /// Master database context: AppSetting rows for global values, plus MappingTenantDatabase
        /// and Database, which together locate a tenant's database.
        /// </summary>
        private FlowsterMasterContext _flowsterMasterContext;
        /// <summary>
        /// Default tenant context. It is not readonly because ChangeContext replaces it. Methods
        /// with a tenantId parameter use it only when that id is 0 or negative.
        /// </summary>
        private FlowsterContext _flowsterContext;
        private ILoggingService _loggingService;

        private readonly IMapper _mapper;

        public SettingsService(FlowsterMasterContext flowsterMasterContext, FlowsterContext flowsterContext, ILoggingService loggingService, IMapper mapper)
        {
            _flowsterMasterContext = flowsterMasterContext;
            _flowsterContext = flowsterContext;
            _loggingService = loggingService;
            _mapper = mapper;
        }

        /// <summary>
        /// Points every later call that relies on the default tenant context at the given context.
        /// Nothing is saved or disposed here. Always returns true.
        /// </summary>
        public bool ChangeContext(FlowsterContext context)
        {
            _flowsterContext = context;
            return true;
        }

        public string GetConnectionStringForSql()
        {
            return null;
        }

        public string GetMasterConnectionString()
        {
            return null;
        }

        public void ResetConfigMechanism()
        {
        }

        public bool SetConnectionStringForSql(string setValue, int tenantId)
        {
            return false;
        }

        public bool SetMasterConnectionStringForSql(string setValue)
        {
            return false;
        }
        
        /// <summary>
        /// Upserts the single "jwttoken" row in the master AppSetting table. The name is compared
        /// after ToLower, so a row stored with any casing is updated rather than duplicated. A new
        /// row is created with the lower-case name. Returns true on both paths; a failure is logged
        /// and rethrown.
        /// </summary>
        public async Task<bool> SetJWTToken(string jwt)
        {
            try
            {
                var appSetting = _flowsterMasterContext.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "jwttoken");
                if (appSetting != null)
                {
                    appSetting.Value = jwt;
                    await _flowsterMasterContext.SaveChangesAsync();
                    return true;
                }

                var newSetting = new RALVIDOR.Flowster.DAL.TenantLibrary.Database.AppSetting
                {
                    Name = "jwttoken",
                    Value = jwt
                };

                _flowsterMasterContext.AppSetting.Add(newSetting);
                await _flowsterMasterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("SetJWTToken()", e);
                throw e;
            }
        }

        /// <summary>
        /// Synchronous read of the same "jwttoken" row. Returns its value, or the empty string when
        /// no such row exists, so callers cannot tell a missing row from an empty stored token.
        /// </summary>
        public string GetJWTToken()
        {
            try
            {
                var appSetting =
                    _flowsterMasterContext.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "jwttoken");

                if (appSetting != null)
                {
                    return appSetting.Value;
                }

                return string.Empty;
            }
            catch (Exception e)
            {
                _loggingService.LogException("GetJWTToken()", e);
                throw e;
            }
        }

        /// <summary>
        /// Upserts one setting and returns true whenever it does not throw, whether or not a value
        /// actually changed. After the master-only branches, the target is the default tenant
        /// context or, for tenantId &gt; 0, a context built from the tenant's mapped database.
        /// Tenant rows are matched by the enum member name.
        /// </summary>
        public async Task<bool> SetSettingValue(SettingEnum settingName, string settingValue, int tenantId = 0)
        {
            try
            {
                // These three settings (LicenseBody, INSTALLPATH, InstallDate) live in the master database and are matched by
                // lower-cased name. They are only updated when the master row already exists. With
                // no such row, control falls through and the value is written to the tenant
                // AppSetting table under the enum name.
                if(settingName == SettingEnum.LicenseBody){
                    var masterAppSetting = _flowsterMasterContext.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "licensebody");

                    if(masterAppSetting != null){
                        masterAppSetting.Value = settingValue;
                        await _flowsterMasterContext.SaveChangesAsync();
                        return true;
                    }

                } else if (settingName == SettingEnum.INSTALLPATH){
                    var masterAppSetting = _flowsterMasterContext.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "installpath");

                    if(masterAppSetting != null){
                        masterAppSetting.Value = settingValue;
                        await _flowsterMasterContext.SaveChangesAsync();
                        return true;
                    }

                } else if (settingName == SettingEnum.InstallDate){
                    var masterAppSetting = _flowsterMasterContext.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "installdate");

                    if(masterAppSetting != null){
                        // InstallDate is stored AES-encrypted with the key obtained from Globals,
                        // and GetSettingValue decrypts it with the same key, so the two sides must
                        // change together. LicenseBody and INSTALLPATH are written as received.
                        masterAppSetting.Value = Cryptography.Encrypt.WithAES(settingValue, Globals.GetString(Globals.lsb));
                        await _flowsterMasterContext.SaveChangesAsync();
                        return true;
                    }
                }
                
                // Defaults to the injected tenant context; it is replaced only when a positive
                // tenantId is given.
                var ctx = _flowsterContext;

                if (tenantId > 0)
                {
                    // Resolution chain: tenant id, then the MappingTenantDatabase row for it, then
                    // the Database row whose Id matches, from which a fresh tenant context is
                    // built. The same chain appears in GetSettingValue, InsertNewClient and
                    // InsertNewSetting.
                    var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    var dbFromMaster = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);

                    ctx = new FlowsterContext(dbFromMaster);
                }

                // Compared with the enum member name as text, so SettingEnum.clearLogs matches a
                // row named "clearLogs". Renaming an enum member changes which row is read and
                // written.
                var setting = await ctx.AppSetting.FirstOrDefaultAsync(a => a.Name == settingName.ToString());

                if (setting != null)
                {
                   // For the client secret, the SHA-256 string of the stored value is compared
                   // with the AES-decrypted incoming value. The row is overwritten only when they
                   // differ, and it then stores the incoming value as received, still encrypted.
                   // All other settings are overwritten unconditionally.
                   if (settingName == SettingEnum.WebUi_ClientSecret)
                   {
                       if (AuthHelper.GenerateSHA256String(setting.Value) !=  Cryptography.Decrypt.WithAES(settingValue, Globals.GetString(Globals.lsb)))
                       {
                           setting.Value = settingValue;
                       }
                   }
                   else
                   {
                       setting.Value = settingValue;
                   }
                }
                else
                {
                    // No matching row, so a new tenant row is added under the enum name. This also
                    // happens for the three master settings when their master row is missing.
                    var newSetting = new DAL.DtoLibrary.Database.AppSetting
                    {
                        Name = settingName.ToString(),
                        Value = settingValue
                    };

                    ctx.AppSetting.Add(newSetting);
                }

                // One save commits either the update or the insert on whichever context was chosen
                // above.
                await ctx.SaveChangesAsync();
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.SetSettingValue()", e);
                throw e;
            }

            return true;
        }

        /// <summary>
        /// Resolves a setting in stages: master-only settings first, then selection of the tenant
        /// context, then the LDAP and HighAvailability special cases, then a generic lookup by enum
        /// name. Returns the empty string when nothing matches. domain affects only LDAP.
        /// </summary>
        public async Task<string> GetSettingValue(SettingEnum settingName, int tenantId = 0, string domain = "")
        {
            string setting = string.Empty;
            try
            {
                List<string> settings;

                switch (settingName)
                {
                    case SettingEnum.LicenseBody:
                        var masterAppSetting = await _flowsterMasterContext.AppSetting.FirstOrDefaultAsync(a => a.Name.ToLower() == "licensebody");

                        if(masterAppSetting != null && !string.IsNullOrWhiteSpace(masterAppSetting.Value)){

                            // The license body is stored as given by SetSettingValue and decrypted
                            // and validated only on read. LicenseBodyEncrypted below returns the
                            // same "licensebody" row without decryption. An empty or missing value
                            // falls through to the tenant lookup.
                            return Cryptography.Decrypt.DecryptAndValidateTripleDESLicense(masterAppSetting.Value, Globals.GetString(Globals.lsb));
                        }
                        
                        break;
                        
                    // Unlike LicenseBody, an empty stored value is returned as is. Only a missing
                    // row falls through, to a tenant lookup under the name "LicenseBodyEncrypted".
                    case SettingEnum.LicenseBodyEncrypted:
                        var appSetting = await _flowsterMasterContext.AppSetting.FirstOrDefaultAsync(a => a.Name.ToLower() == "licensebody");

                        if (appSetting != null)
                        {
                            return appSetting.Value;
                        }
                        break;

                    // Returned as stored, because SetSettingValue writes the install path
                    // unencrypted.
                    case SettingEnum.INSTALLPATH:
                        var installPathAppSetting = await _flowsterMasterContext.AppSetting.FirstOrDefaultAsync(a => a.Name.ToLower() == "installpath");

                        if (installPathAppSetting != null)
                        {
                            return installPathAppSetting.Value;
                        }
                        break;

                    // Mirror of the AES encryption in SetSettingValue, using the same Globals key.
                    case SettingEnum.InstallDate:
                        var installDateAppSetting = await _flowsterMasterContext.AppSetting.FirstOrDefaultAsync(a => a.Name.ToLower() == "installdate");

                        if (installDateAppSetting != null)
                        {
                            return Cryptography.Decrypt.WithAES(installDateAppSetting.Value, Globals.GetString(Globals.lsb));
                        }
                        break;

                    // Every other setting, and any master setting whose row was missing, continues
                    // to the tenant lookup.
                    default:
                        break;
                }

                // Same tenant resolution as SetSettingValue: the default context unless a positive
                // tenantId selects a mapped database.
                var ctx = _flowsterContext;

                if (tenantId > 0)
                {
                    var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    var dbFromMaster = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);

                    ctx = new FlowsterContext(dbFromMaster);
                }

                // With a null or empty domain, the Ldap value of the first AdDomains row is
                // returned. When the table is empty this returns null, not the empty string
                // returned elsewhere.
                if (settingName == SettingEnum.LDAP && string.IsNullOrEmpty(domain))
                {
                    var qr = await ctx.AdDomains.FirstOrDefaultAsync();
                    setting = qr?.Ldap;
                    
                    return setting;
                }

                // HighAvailability is read by its literal name directly from the tenant AppSetting
                // table and returned without the generic lookup.
                if (settingName == SettingEnum.HighAvailability)
                {
                    var qt = await ctx.AppSetting.FirstOrDefaultAsync(a => a.Name == "HighAvailability");
                    setting = qt.Value;

                    return setting;
                }

                // A null domain already took the branch above, so only a non-empty name reaches
                // here. The comparison ignores case through ToLower on both sides. With no match,
                // control falls through to the generic lookup under the name "LDAP".
                if (settingName == SettingEnum.LDAP && domain != "")
                {
                    var qv = await ctx.AdDomains.FirstOrDefaultAsync(a => a.Name.ToLower() == domain.ToLower());

                    if (qv != null)
                        return qv.Ldap;
                }

                // Loads every row with that name without tracking. If several exist, the first one
                // returned is used; if none exist, setting keeps its empty-string value.
                settings = await ctx.AppSetting.AsNoTracking().Where(a => a.Name == settingName.ToString()).Select(a => a.Value).ToListAsync();

                if (settings.Any())
                {
                    setting = settings.First();
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetSettingValue({settingName.ToString()})", e);
                throw e;
            }

            return setting;
        }

        /// <summary>
        /// Loads every service portal with its agents, features, groups, settings and users
        /// eagerly. Include takes string paths, so these must match the entity's navigation
        /// property names.
        /// </summary>
        public async Task<List<ServicePortal>> GetClients()
        {
            try
            {
                return await _flowsterContext.ServicePortal.Include("Agent").Include("ServicePortalFeature").Include("ServicePortalGroup").Include("ServicePortalSetting").Include("ServicePortalUser").Select(p => p).ToListAsync();
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetClients()", e);
                throw e;
            }
        }

        /// <summary>
        /// Loads all feature rows for all portals in one query; GetClientsData filters them per
        /// client in memory.
        /// </summary>
        public async Task<List<ServicePortalFeature>> GetClientFeatures()
        {
            try
            {
                return _flowsterContext.ServicePortalFeature.Select(p => p).ToList();
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetClientFeatures()", e);
                throw e;
            }
        }        

        /// <summary>
        /// Returns the user-rights rows for one portal, with the user (GroupChild) and the portal
        /// navigations loaded. Yields an empty list for an unknown id.
        /// </summary>
        public async Task<List<ServicePortalUser>> GetUserRightsForClientId(int clientId)
        {
            try
            {
                return _flowsterContext.ServicePortalUser.Include("GroupChild").Include("ServicePortal").Where(p => p.IdServicePortal == clientId).ToList();
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetClientFeatures()", e);
                throw e;
            }
        }
        
        /// <summary>
        /// Returns the group-rights rows for one portal, with the portal navigation loaded. Yields
        /// an empty list for an unknown id.
        /// </summary>
        public async Task<List<ServicePortalGroup>> GetGroupRightsForClientId(int clientId)
        {
            try
            {
                return _flowsterContext.ServicePortalGroup.Include("ServicePortal").Where(p => p.IdServicePortal == clientId).ToList();
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetGroupRightsForClientId()", e);
                throw e;
            }
        }

        /// <summary>
        /// Wraps the GroupChild with the given id in a GroupChildDto, or returns null when no row
        /// has that id.
        /// </summary>
        internal async Task<GroupChildDto> GetUserById(int id)
        {
            try
            {

                GroupChildDto userFound = null;
                var query = await _flowsterContext.GroupChild.FirstOrDefaultAsync(user => user.Id == id);

                if (query != null)
                {
                    userFound = new GroupChildDto(query);
                }
                
                return userFound;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetUserById()", e);
                throw e;
            }
        }

        /// <summary>
        /// Builds a group tree. It starts from the requested group, or an empty container when the
        /// id is unknown, and adds the group's member users when users is true. It then adds a full
        /// subtree for every group whose ParentId equals id, by calling itself. Each call issues
        /// its own queries, so round trips grow with the size of the tree.
        /// </summary>
        internal async Task<GroupContainerDto> GetGroupById(int id, bool users)
        {
            try
            {
                // Fetch requested group
                var firstOrDefaultAsync = await _flowsterContext.Group.Include("GroupChildMapping").Where(grp =>  grp.Id.Equals(id)).ToListAsync();

                // This query is not executed here; each First call in the loop below sends its own
                // query for one member id.
                var queryChildren = _flowsterContext.GroupChild.Select(grpC => grpC);

                var firstGrp = firstOrDefaultAsync.FirstOrDefault();
                GroupContainerDto groupFound;

                if (firstGrp != null)
                {
                    groupFound = new GroupContainerDto(firstGrp);
                }
                else
                    groupFound = new GroupContainerDto();

                // Members are added only when users is true and the group exists. Every mapped
                // GroupChild id must exist, because First throws when it finds nothing, and the
                // exception is then logged and rethrown.
                if (users && firstGrp != null && firstGrp.GroupChildMapping != null)
                {
                    foreach (var gc_id in firstGrp.GroupChildMapping.Select(y => y.IdGroupChild))
                    {
                        var qq = queryChildren.First(grpC => grpC.Id == gc_id);
                        groupFound.Children.Add(new GroupChildDto(qq));
                    }
                }

                // Fetch children's children
                var subGrp = from
                            grp in _flowsterContext.Group
                            where grp.ParentId == id
                            orderby grp.ParentId
                            select grp.Id;

                // All selected rows share ParentId == id, so the orderby leaves their order to the
                // database. Subgroup containers are appended to Children after any member users.
                foreach (var z in subGrp)
                {
                    var getGroupById = await GetGroupById(z, users);
                    groupFound.Children.Add(getGroupById);
                }
                                  
                return groupFound;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetGroupById()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns all ServicePortalSetting rows of one portal, or an empty list when it has none.
        /// </summary>
        public async Task<List<ServicePortalSetting>> GetSettingsForClient(int clientId)
        {
            try
            {
                return await _flowsterContext.ServicePortalSetting.Where(p => p.IdServicePortal == clientId).ToListAsync();
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetSettingsForClient()", e);
                throw e;
            }
        }

        /// <summary>
        /// Copies each AgentSetting entity of the agent into the view-model class, field by field.
        /// An agent with no settings yields an empty list.
        /// </summary>
        public async Task<List<AgentSetting>> GetSettingsForAgent(int agentId)
        {
            try
            {
                var resultList = new List<AgentSetting>();
                var settingsList = await _flowsterContext.AgentSetting.Where(p => p.IdAgent == agentId).ToListAsync();

                foreach (var se in settingsList)
                {
                    var cset = new AgentSetting();
                    cset.AgentID = se.IdAgent;
                    cset.AgentSettingDescription = se.Description;
                    cset.AgentSettingName = se.Name;
                    cset.AgentSettingValue = se.Value;

                    resultList.Add(cset);
                }

                return resultList;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetSettingsForAgent()", e);
                throw e;
            }
        }

        /// <summary>
        /// Replaces a portal's rights. User rows whose user id is missing from users are deleted,
        /// all group rows are deleted, missing users are added, and every entry in groups is added
        /// again. Example: existing users {1,2} and users {2,3} leave row 1 deleted, row 2 kept
        /// with its old token, and row 3 added with the RestAPIToken from users.
        /// </summary>
        public async Task<bool> UpdateClientRights(int clientId, List<GroupUserBaseDto> users, List<GroupUserBaseDto> groups)
        {
            try
            {
                // This projection is deferred, so Contains is evaluated as part of the delete
                // query below.
                var userIds = users.Select((x) => x.Id);

                var existingUsers =
                    _flowsterContext.ServicePortalUser.Where(p => p.IdServicePortal == clientId && !userIds.Contains(p.IdGroupChild));

                _flowsterContext.ServicePortalUser.RemoveRange(existingUsers);

                var existingGroups = _flowsterContext.ServicePortalGroup.Where(p => p.IdServicePortal == clientId);
                _flowsterContext.ServicePortalGroup.RemoveRange(existingGroups);

                // The removals are saved first, so the following query sees only the user rows
                // that were kept.
                await _flowsterContext.SaveChangesAsync();

                var existingUserIds = await _flowsterContext.ServicePortalUser.Where(p => p.IdServicePortal == clientId).Select(x => x.IdGroupChild).ToListAsync();

                foreach (var user in users)
                {
                    if (!existingUserIds.Contains(user.Id))
                    {
                        var spu = new ServicePortalUser();
                        // The cast requires every entry in users to be a GroupChildDto; any other
                        // subtype throws InvalidCastException.
                        spu.IdGroupChild = ((GroupChildDto)user).Id;
                        spu.IdServicePortal = clientId;
                        spu.RestApitoken = user.RestAPIToken;

                        _flowsterContext.ServicePortalUser.Add(spu);
                        // Each new row is saved on its own, so if a later save fails, the rows
                        // added before it remain committed.
                        await _flowsterContext.SaveChangesAsync();
                    }
                }

                // Group rows were all deleted above, so every entry is inserted again, once for
                // each time it occurs in groups.
                foreach (var grp in groups)
                {
                    var spgrp = new ServicePortalGroup();

                    spgrp.IdGroup = grp.Id;
                    spgrp.IdServicePortal = clientId;

                    _flowsterContext.ServicePortalGroup.Add(spgrp);

                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.UpdateClientRights()", e);
                throw e;
            }
        }

        /// <summary>
        /// Builds agent view models for one portal. Settings come from GetSettingsForAgent, which
        /// costs one additional query per agent.
        /// </summary>
        public async Task<List<Agent>> GetAgentsList(int clientId)
        {
            try
            {
                var resultList = new List<Agent>();
                var agentsList = _flowsterContext.Agent.Where(p => p.IdServicePortal == clientId);

                foreach (var ag in agentsList)
                {
                    var cagent = new Agent();
                    cagent.AgentName = ag.Name;
                    cagent.AgentDescription = ag.Description;
                    cagent.AgentHash = ag.Hash;
                    cagent.ID = ag.Id;
                    cagent.ParentID = ag.IdServicePortal.GetValueOrDefault(-1);

                    var agset = await GetSettingsForAgent(ag.Id);

                    foreach (var rs in agset)
                    {
                        cagent.Settings.Add(rs);
                    }

                    resultList.Add(cagent);
                }

                return resultList;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetAgentsList()", e);
                throw e;
            }
        }
        
        /// <summary>
        /// Assembles a full Client view model for every portal. The Show flags start true and are
        /// overwritten by a feature row for the same portal; if several rows match, the last one
        /// wins, and if none match, all flags stay true. ShowClient keeps its default when IsShown
        /// is null.
        /// </summary>
        public async Task<List<Client>> GetClientsData()
        {
            try
            {
                var resultList = new List<Client>();
                var clients = await GetClients();

                var features = await GetClientFeatures();

                foreach (var client in clients)
                {
                    var cclient = new Client();
                    cclient.ClientName = client.Name;
                    cclient.ClientHash = client.Hash;
                    cclient.ClientDescription = client.Description;
                    cclient.ID = client.Id;
                    cclient.URL = client.Url;
                    cclient.ShowAgents = true;
                    cclient.ShowConfiguration = true;
                    cclient.ShowSecurity = true;
                    cclient.ShowSettings = true;
                    cclient.ShowSessionsConfig = true;

                    // The image is copied into a new array only when present; otherwise ImgArray
                    // keeps its default.
                    if (client.Image != null) cclient.ImgArray = client.Image.ToArray();
                    if (client.IsShown != null) cclient.ShowClient = client.IsShown.Value;

                    var rights = await GetUserRightsForClientId(client.Id);

                    cclient.Users = new List<GroupUserBaseDto>();

                    // Each user right costs one GetUserById query. The per-portal RestAPI token
                    // from the rights row is placed onto the user DTO.
                    foreach (var right in rights)
                    {
                        var dto = await GetUserById(right.IdGroupChild);
                            
                        dto.RestAPIToken = right.RestApitoken;

                        cclient.Users.Add(dto);
                    }

                    var groupRights = await GetGroupRightsForClientId(client.Id);
                    cclient.Groups = new List<GroupUserBaseDto>();

                    // Each group right expands into a full tree that includes member users, by
                    // calling GetGroupById with users set to true.
                    foreach (var right in groupRights)
                    {
                            cclient.Groups.Add(await GetGroupById(right.IdGroup, true));
                    }

                    var settings = await GetSettingsForClient(client.Id);
                    foreach (var sett in settings)
                    {
                        var cset = new ClientSetting();
                        cset.ClientID = sett.IdServicePortal;
                        cset.ClientSettingDescription = sett.Description;
                        cset.ClientSettingName = sett.Name;
                        cset.ClientSettingValue = sett.Value;

                        cclient.Settings.Add(cset);
                    }

                    // Every portal scans the full feature list loaded once before the loop.
                    var clientfeatures = features;
                    foreach (var cft in clientfeatures)
                    {
                        if (cft.IdServicePortal == client.Id)
                        {
                            cclient.ShowAgents = cft.Agent;
                            cclient.ShowConfiguration = cft.Configuration;
                            cclient.ShowSecurity = cft.Security;
                            cclient.ShowSettings = cft.Setting;
                            cclient.ShowSessionsConfig = cft.SessionOptions;
                        }
                    }
                    
                    // Agents, together with their settings, are appended last. The client is added
                    // to the result only after all of its parts are filled.
                    var agents = await GetAgentsList(client.Id);
                    foreach (var agent in agents)
                    {
                        cclient.Agents.Add(agent);
                    }
                    
                    resultList.Add(cclient);
                }

                return resultList;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetClientsData()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns an AD domain entry as a DTO with Password set to the empty string. An empty
        /// string or "custom" selects the first domain row, or null when there is none. A name with
        /// exactly one dot, such as "user.corp", looks up its second part "corp" and passes true to
        /// the DTO. Any other text, such as "corp" or "a.b.c", is matched whole and passes false.
        /// </summary>
        public async Task<AdDomainDto> GetLDAPValue(string domain)
        {
            try
            {
                if (domain == "" || domain == "custom")
                {
                    var qq = await _flowsterContext.AdDomains.FirstOrDefaultAsync();

                    if (qq != null) 
                        return new AdDomainDto(qq)
                        {
                            Password = ""
                        };
                    return null;
                }

                if (domain.Split('.').Length == 2)
                {
                    var dom = domain.Split('.')[1];

                    var qs = await _flowsterContext.AdDomains
                        .FirstOrDefaultAsync(a => a.Name.ToLower() == dom.ToLower());

                    return new AdDomainDto(qs, true) { Password = "" };
                }

                var qr = await _flowsterContext.AdDomains.FirstOrDefaultAsync(a => a.Name.ToLower() == domain.ToLower());
                return new AdDomainDto(qr, false) {Password = ""};
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetLDAPValue() for {domain}", e);
                throw e;
            }
        }

        /// <summary>
        /// Upserts a portal by exact name on the chosen context and returns its id either way. A
        /// new portal is created hidden, with one feature row built from the flags; with the
        /// default flags, every section except agents is shown. An existing portal gets its
        /// description and hash replaced and is hidden again, while its features and URL stay
        /// unchanged.
        /// </summary>
        public async Task<int> InsertNewClient(string clientName, string clientDescription, string clientHash, int tenantId = 0,
            bool showSettings = true, bool showSecurity = true, bool showAgents = false, bool showConfiguration = true, bool sessionOptions = true,
            string url = "")
        {
            try
            {
                var ctx = _flowsterContext;

                if (tenantId > 0)
                {
                    var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    var dbFromMaster = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);

                    ctx = new FlowsterContext(dbFromMaster);
                }

                var existing = await ctx.ServicePortal.FirstOrDefaultAsync(x => x.Name == clientName);

                if (existing == null)
                {
                    var portalToAdd = new ServicePortal();
                    portalToAdd.Name = clientName;
                    portalToAdd.Description = clientDescription;
                    portalToAdd.Hash = clientHash;
                    portalToAdd.IsShown = false;

                    // An empty url leaves Url unset on the new portal.
                    if (url != "") portalToAdd.Url = url;

                    portalToAdd.ServicePortalFeature = new List<ServicePortalFeature>();

                    var servicePortalFeature = new ServicePortalFeature();
                    servicePortalFeature.Agent = showAgents;
                    servicePortalFeature.Configuration = showConfiguration;
                    servicePortalFeature.Security = showSecurity;
                    servicePortalFeature.Setting = showSettings;
                    servicePortalFeature.SessionOptions = sessionOptions;

                    portalToAdd.ServicePortalFeature.Add(servicePortalFeature);

                    // The attached feature row is inserted in the same save. The generated portal
                    // Id is available only after SaveChangesAsync has completed.
                    await ctx.ServicePortal.AddAsync(portalToAdd);
                    await ctx.SaveChangesAsync();

                    return portalToAdd.Id;
                }
                else
                {
                    existing.Description = clientDescription;
                    existing.Hash = clientHash;
                    existing.IsShown = false;

                    await ctx.SaveChangesAsync();

                    return existing.Id;
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.InsertNewClient()", e);
                throw e;
            }
        }

        /// <summary>
        /// Removes the first portal with exactly this name. FirstAsync throws when none exists, and
        /// that exception is logged and rethrown.
        /// </summary>
        public async Task<bool> DeleteClient(string clientName)
        {
            try
            {
                var client = await _flowsterContext.ServicePortal.Where(p => p.Name == clientName).FirstAsync();

                _flowsterContext.ServicePortal.Remove(client);

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.DeleteClient()", e);
                throw e;
            }
        }

        /// <summary>
        /// Always inserts a new row and never checks for an existing setting with the same name on
        /// that portal. A positive tenantId targets that tenant's mapped database.
        /// </summary>
        public async Task<bool> InsertNewSetting(int clientId, string clientSettingName, string clientSettingValue, string clientSettingDescription, int tenantId = 0)
        {
            try
            {
                var ctx = _flowsterContext;

                if (tenantId > 0)
                {
                    var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    var dbFromMaster = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);

                    ctx = new FlowsterContext(dbFromMaster);
                }

                var newSetting = new ServicePortalSetting
                {
                    IdServicePortal = clientId,
                    Name = clientSettingName,
                    Value = clientSettingValue,
                    Description = clientSettingDescription
                };

                await ctx.ServicePortalSetting.AddAsync(newSetting);

                await ctx.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.InsertNewSetting()", e);
                throw e;
            }
        }

        /// <summary>
        /// Deletes the first setting that matches both the name and the portal. FirstAsync throws
        /// when there is no match.
        /// </summary>
        public async Task<bool> DeleteSetting(int clientId, string settingName)
        {
            try
            {
                var setting = await _flowsterContext.ServicePortalSetting.Where(p => p.Name == settingName && p.IdServicePortal == clientId).FirstAsync();

                _flowsterContext.ServicePortalSetting.Remove(setting);

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.DeleteSetting()", e);
                throw e;
            }
        }

        /// <summary>
        /// Overwrites the name and description of the portal with this id. Hash, URL and visibility
        /// are left unchanged. Throws when the id is unknown.
        /// </summary>
        public async Task<bool> UpdateClient(int clientId, string clientName, string clientDescription)
        {
            try
            {
                var client = await _flowsterContext.ServicePortal.Where(p => p.Id == clientId).FirstAsync();
                client.Name = clientName;
                client.Description = clientDescription;

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.UpdateClient()", e);
                throw e;
            }
        }

        /// <summary>
        /// Finds the setting by oldName within the portal, so a rename and a value change are saved
        /// together. Passing the same name for both keeps the name unchanged.
        /// </summary>
        public async Task<bool> UpdateSetting(int clientId, string clientSettingName, string clientSettingValue, string clientSettingDescription, string oldName)
        {
            try
            {
                var setting = await _flowsterContext.ServicePortalSetting.Where((p) => p.IdServicePortal == clientId && p.Name == oldName).FirstAsync();
                setting.Name = clientSettingName;
                setting.Description = clientSettingDescription;
                setting.Value = clientSettingValue;

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.UpdateSetting()", e);
                throw e;
            }
        }
        
        /// <summary>
        /// A null image keeps the stored image, while the URL is always assigned, so a null
        /// clientURl clears the stored URL. IsShown is always overwritten.
        /// </summary>
        public async Task<bool> SaveClientConfiguration(bool showClient, byte[] image, string clientURl, int clientId)
        {
            try
            {
                var client = await _flowsterContext.ServicePortal.Where(p => p.Id == clientId).FirstAsync();
                
                client.IsShown = showClient;
                
                if (image != null)
                {
                    client.Image = image;   
                }

                client.Url = clientURl;

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.SaveClientConfiguration()", e);
                throw e;
            }
        }

        /// <summary>
        /// Inserts an agent under the given portal and returns the Id generated by the save.
        /// </summary>
        public async Task<int> InsertAgent(string agentDescription, string agentHash, string agentName, int clientId)
        {
            try
            {
                var agent = new DAL.DtoLibrary.Database.Agent { Description = agentDescription, Hash = agentHash, Name = agentName, IdServicePortal = clientId };
                _flowsterContext.Agent.Add(agent);
                await _flowsterContext.SaveChangesAsync();
                return agent.Id;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.InsertAgent()", e);
                throw e;
            }
        }
        
        /// <summary>
        /// The agent must match both the id and the portal; First throws otherwise, and no row is
        /// removed.
        /// </summary>
        public async Task<bool> DeleteAgent(int agentId, int clientId)
        {
            try
            {
                var agent =
                    _flowsterContext.Agent.Where(p => p.Id == agentId && p.IdServicePortal == clientId).First();

                _flowsterContext.Agent.Remove(agent);

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.DeleteAgent()", e);
                throw e;
            }
        }

        /// <summary>
        /// Maps the view model onto a new AgentSetting entity and inserts it. Duplicate names for
        /// the same agent are not checked.
        /// </summary>
        public async Task<bool> InsertAgentSetting(AgentSetting setting)
        {
            try
            {
                var n = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.AgentSetting();
                n.IdAgent = setting.AgentID;
                n.Description = setting.AgentSettingDescription;
                n.Name = setting.AgentSettingName;
                n.Value = setting.AgentSettingValue;

                _flowsterContext.AgentSetting.Add(n);

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.DeleteAgent()", e);
                throw e;
            }
        }

        /// <summary>
        /// Deletes the first setting of the agent with the given name; FirstAsync throws when there
        /// is none.
        /// </summary>
        public async Task<bool> DeleteAgentSetting(AgentSetting setting)
        {
            try
            {
                var st =
                    await _flowsterContext.AgentSetting.Where(
                        p => p.IdAgent == setting.AgentID && p.Name == setting.AgentSettingName).FirstAsync();

                _flowsterContext.AgentSetting.Remove(st);

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.DeleteAgentSetting()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns -1 when no agent has this exact name. This method has no try/catch, so query
        /// errors reach the caller without being logged.
        /// </summary>
        public async Task<int> GetAgentIdForName(string agentName)
        {
            var q = await _flowsterContext.Agent.FirstOrDefaultAsync(p => p.Name == agentName);
            
            if (q != null) return q.Id;
            return -1;
        }

        /// <summary>
        /// Updates only the name and description. Hash and portal stay as stored.
        /// </summary>
        public async Task<bool> UpdateAgent(Agent agent)
        {
            try
            {
                var a = await _flowsterContext.Agent.Where(p => p.Id == agent.ID).FirstAsync();
                a.Name = agent.AgentName;
                a.Description = agent.AgentDescription;

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.UpdateAgent()", e);
                throw e;
            }
        }

        /// <summary>
        /// Finds the agent's setting by oldName and overwrites its name, description and value in
        /// one save.
        /// </summary>
        public async Task<bool> UpdateAgentSetting(AgentSetting setting, string oldName)
        {
            try
            {
                var st =
                    _flowsterContext.AgentSetting.Where(
                        p => p.IdAgent == setting.AgentID && p.Name == oldName).First();

                st.Name = setting.AgentSettingName;
                st.Description = setting.AgentSettingDescription;
                st.Value = setting.AgentSettingValue;

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.UpdateAgentSetting()", e);
                throw e;
            }
        }

        /// <summary>
        /// Upserts the user-right row for the given user and client, storing the view model's
        /// Password as the RestAPI token.
        /// </summary>
        public async Task<bool> SetClientToken(ClientSecurityVM clientSecurity)
        {
            try
            {
                var existing =
                    await _flowsterContext.ServicePortalUser.FirstOrDefaultAsync(
                        x =>
                            x.IdGroupChild == clientSecurity.UserId &&
                            x.IdServicePortal == clientSecurity.ClientId);

                if (existing != null)
                {
                    existing.RestApitoken = clientSecurity.Password;
                }
                else
                {
                    var spu = new ServicePortalUser();
                    spu.IdGroupChild = clientSecurity.UserId;
                    spu.IdServicePortal = clientSecurity.ClientId;
                    spu.RestApitoken = clientSecurity.Password;

                    _flowsterContext.ServicePortalUser.Add(spu);
                }

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.SetClientToken()", e);
                throw e;
            }
        }

        /// <summary>
        /// Writes the log-clearing settings to the default tenant context, because no tenantId is
        /// passed. clearLogs receives "true" or "false". When enabled, the option and value are
        /// stored; when disabled, both are blanked. lastDeleteLogs is reset to empty in both cases,
        /// and its result is not part of the return value. Each later step runs only while the
        /// previous one returned true.
        /// </summary>
        public async Task<bool> ApplyAutomaticLogClearing(AutomaticLogClearingOptionsVM options)
        {
            try
            {
                var response = await SetSettingValue(SettingEnum.clearLogs, options.EnableAutomaticLogClearing.ToString().ToLower());

                if (options.EnableAutomaticLogClearing)
                {
                    if (response)
                        response = await SetSettingValue(SettingEnum.xOptionLogs, options.SelectedXValueOption);

                    if (response)
                        response = await SetSettingValue(SettingEnum.xValueLogs, options.XValue.ToString());

                    await SetSettingValue(SettingEnum.lastDeleteLogs, "");
                }

                else
                {
                    if (response)
                        response = await SetSettingValue(SettingEnum.xOptionLogs, string.Empty);

                    if (response)
                        response = await SetSettingValue(SettingEnum.xValueLogs, string.Empty);

                    await SetSettingValue(SettingEnum.lastDeleteLogs, "");
                }

                return response;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.ApplyAutomaticLogClearing()", e);
                throw e;
            }
        }

        /// <summary>
        /// Reads the log-clearing settings back. A missing or blank xValueLogs becomes -1, and any
        /// other text is parsed with int.Parse, which throws when the text is not numeric. Clearing
        /// is enabled only when clearLogs is non-blank and parses as true. Example: "true" and "30"
        /// give enabled and XValue 30.
        /// </summary>
        public async Task<AutomaticLogClearingOptionsVM> GetAutomaticLogClearing()
        {
            try
            {
                var response = new AutomaticLogClearingOptionsVM();

                response.SelectedXValueOption = await GetSettingValue(SettingEnum.xOptionLogs);

                var XValue = await GetSettingValue(SettingEnum.xValueLogs);
                response.XValue = String.IsNullOrWhiteSpace(XValue) ? -1 :  int.Parse(XValue);
                
                var clearingSettingResult = await GetSettingValue(SettingEnum.clearLogs);
                response.EnableAutomaticLogClearing = !String.IsNullOrWhiteSpace(clearingSettingResult)  && bool.Parse(clearingSettingResult);

                return response;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.GetAutomaticLogClearing()", e);
                throw e;
            }
        }

        /// <summary>
        /// Converts the row through the explicit cast to UserSettingsVM. Returns null when the user
        /// has no row.
        /// </summary>
        public async Task<UserSettingsVM> GetUserSettingsAsync(int groupChildId)
        {
            try
            {
                var userSettings = await _flowsterContext.UserSettings.FirstOrDefaultAsync(u => u.GroupChildId == groupChildId);

                if (userSettings != null)
                {
                    return (UserSettingsVM)userSettings;
                }

                return null;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.ApplyAutomaticLogClearing()", e);
                throw e;
            }
        }

        /// <summary>
        /// Upserts settings per GroupChildId and returns the row Id. The existing row is read
        /// without tracking, so the converted entity can be attached with Update under the same Id
        /// without a tracking conflict. Update then writes every column from settings.
        /// </summary>
        public async Task<int> SetUserSettingsAsync(UserSettingsVM settings)
        {
            try
            {
                var existings = await _flowsterContext.UserSettings.AsNoTracking().FirstOrDefaultAsync(u => u.GroupChildId == settings.GroupChildId);
                var castUser = (UserSettings)settings;

                if (existings != null)
                {
                    castUser.Id = existings.Id;
                    _flowsterContext.UserSettings.Update(castUser);
                }
                else
                {
                    _flowsterContext.UserSettings.Add(castUser);
                }

                await _flowsterContext.SaveChangesAsync();

                return castUser.Id;
            }
            catch (Exception e)
            {
                await _loggingService.LogException($"SettingManagement.ApplyAutomaticLogClearing()", e);
                throw e;
            }
        }

        /// <summary>
        /// Runs synchronously. The language "Auto" becomes "en"; any other value is passed through
        /// unchanged. The stored template for the email type is loaded, and then the wildcards are
        /// substituted.
        /// </summary>
        public string ParseTemplateAsync(ParseTemplateVM templateVm)
        {
            var language = templateVm.Language;

            language = language == "Auto" ? "en" : language;


            var basedTemplate = RestApi.Infrastructure.Helpers.TemplateHelper.GetEmailTemplate(templateVm.EmailTemplateType, language);


            var parseTemplate = RestApi.Infrastructure.Helpers.TemplateHelper.ReplaceWildcard(basedTemplate, templateVm.Wildcards);

            return parseTemplate;
        }

        /// <summary>
        /// Inserts customTemplate at every "{template}" marker in the base template before wildcard
        /// replacement, so the custom text is passed through wildcard replacement as well.
        /// </summary>
        public string ParseCustomTemplateAsync(ParseTemplateVM templateVm, string customTemplate)
        {
            var language = templateVm.Language;

            language = language == "Auto" ? "en" : language;


            var basedTemplate = RestApi.Infrastructure.Helpers.TemplateHelper.GetBaseTemplate(language);

            basedTemplate = basedTemplate.Replace("{template}", customTemplate);

            var parseTemplate = RestApi.Infrastructure.Helpers.TemplateHelper.ReplaceWildcard(basedTemplate, templateVm.Wildcards);

            return parseTemplate;
        }

        /// <summary>
        /// Returns a default view model unless the portal's first feature row has SessionOptions
        /// enabled and a HideSessionFeature option exists for it. In that case the stored int is
        /// cast to the option enum, and the user and group ids in the link rows are de-duplicated.
        /// Example: links for users 4 and 4 and group 9 give [4] and [9].
        /// </summary>
        public async Task<HideSessionOptionVM> GetSessionConfiguration(int clientId)
        {
            try
            {
                var sessionConfiguration = new HideSessionOptionVM();

                var selectedServicePortal = await _flowsterContext.ServicePortalFeature.FirstOrDefaultAsync(o 
                    => o.IdServicePortal == clientId);

                if (selectedServicePortal != null
                    && selectedServicePortal.SessionOptions)
                {
                    var hideSessionOption =
                        await
                            _flowsterContext.OptionConfigurations.Include(o => o.UsersGroups)
                                .FirstOrDefaultAsync(
                                    o =>
                                        o.ServicePortalFeatureId == selectedServicePortal.Id
                                        && o.OptionName == OptionConfigurationName.HideSessionFeature);

                    if (hideSessionOption != null)
                    {
                        sessionConfiguration.SelectedOption = (OptionHideSessionValue)hideSessionOption.OptionValue;
                        sessionConfiguration.SelectedUserIds =
                            hideSessionOption.UsersGroups.Where(o => o.UserId != null).Select(o => o.UserId.Value).Distinct().ToList();
                        sessionConfiguration.SelectedGroupIds =
                            hideSessionOption.UsersGroups.Where(o => o.GroupId != null).Select(o => o.GroupId.Value).Distinct().ToList();
                    }
                }

                return sessionConfiguration;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"SettingService.GetSessionConfiguration()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Writes only when the portal has a feature row with SessionOptions enabled. Otherwise the
        /// save has nothing pending and true is still returned. An existing option has its loaded
        /// UsersGroups collection replaced by a new list. Each selected user id and each group id
        /// becomes its own link row, with the other id left unset.
        /// </summary>
        public async Task<bool> SetSessionConfiguration(HideSessionOptionVM model, int clientId)
        {
            try
            {
                var selectedServicePortal = await _flowsterContext.ServicePortalFeature.FirstOrDefaultAsync(o
                    => o.IdServicePortal == clientId);

                if (selectedServicePortal != null
                    && selectedServicePortal.SessionOptions)
                {
                    var existingOption =
                        await
                            _flowsterContext.OptionConfigurations.Include(o => o.UsersGroups)
                                .FirstOrDefaultAsync(
                                    o =>
                                        o.ServicePortalFeatureId == selectedServicePortal.Id
                                        && o.OptionName == OptionConfigurationName.HideSessionFeature);

                    if (existingOption != null)
                    {
                        existingOption.OptionValue = (int) model.SelectedOption;

                        existingOption.UsersGroups = new List<OptionConfigurationUserGroup>();

                        foreach (var user in model.SelectedUserIds)
                        {
                            var tmpUsrGrp = new OptionConfigurationUserGroup();
                            tmpUsrGrp.UserId = user;

                            existingOption.UsersGroups.Add(tmpUsrGrp);
                        }

                        foreach (var group in model.SelectedGroupIds)
                        {
                            var tmpUsrGrp = new OptionConfigurationUserGroup();
                            tmpUsrGrp.GroupId = group;

                            existingOption.UsersGroups.Add(tmpUsrGrp);
                        }
                        
                        _flowsterContext.OptionConfigurations.Update(existingOption);
                    }
                    else
                    {
                        var newOption = new OptionConfiguration();

                        newOption.ServicePortalFeatureId = selectedServicePortal.Id;
                        newOption.OptionName = OptionConfigurationName.HideSessionFeature;
                        newOption.OptionValue = (int) model.SelectedOption;

                        newOption.UsersGroups = new List<OptionConfigurationUserGroup>();

                        foreach (var user in model.SelectedUserIds)
                        {
                            var tmpUsrGrp = new OptionConfigurationUserGroup();
                            tmpUsrGrp.UserId = user;

                            newOption.UsersGroups.Add(tmpUsrGrp);
                        }

                        foreach (var group in model.SelectedGroupIds)
                        {
                            var tmpUsrGrp = new OptionConfigurationUserGroup();
                            tmpUsrGrp.GroupId = group;

                            newOption.UsersGroups.Add(tmpUsrGrp);
                        }

                        _flowsterContext.OptionConfigurations.Add(newOption);
                    }
                }

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"SettingService.SetSessionConfiguration()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Looks for the user's theme of the requested type first, then for the global theme
        /// (UserId null), and otherwise returns the empty string. The view-model type is converted
        /// to the entity enum through its int value, so both enums must keep the same numbering.
        /// </summary>
        public async Task<string> GetCustomThemeStyle(CustomThemeVM theme)
        {
            try
            {
                if (theme.UserId != null)
                {
                    var userTheme =
                        await
                            _flowsterContext.CustomTheme.FirstOrDefaultAsync(
                                a => (a.UserId == theme.UserId) && (a.Type == (DAL.DtoLibrary.Database.Enums.CustomThemeType)(int) theme.Type));

                    if (userTheme != null)
                        return userTheme.Style;
                }

                var theTheme =
                    await
                        _flowsterContext.CustomTheme.FirstOrDefaultAsync(
                            a => (a.UserId == null) && (a.Type == (DAL.DtoLibrary.Database.Enums.CustomThemeType)(int) theme.Type));

                if (theTheme != null)
                    return theTheme.Style;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("SettingService.GetCustomThemeStyle()", e);
                throw e;
            }

            return string.Empty;
        }

        /// <summary>
        /// Upserts either the user's theme or the global theme, chosen by whether UserId is set.
        /// Returns true only when the save affected at least one row, so saving an unchanged style
        /// leaves nothing to save and returns false.
        /// </summary>
        public async Task<bool> SetCustomTheme(CustomThemeVM theme)
        {
            try
            {
                if (theme.UserId != null)
                {
                    var userTheme =
                        await
                            _flowsterContext.CustomTheme.FirstOrDefaultAsync(
                                a => (a.UserId == theme.UserId) && (a.Type == (DAL.DtoLibrary.Database.Enums.CustomThemeType)(int) theme.Type));

                    if (userTheme != null)
                    {
                        userTheme.Style = theme.Style;
                    }
                    else
                    {
                        var tmpNewTheme = new CustomTheme();
                        tmpNewTheme.Style = theme.Style;
                        tmpNewTheme.Type = (DAL.DtoLibrary.Database.Enums.CustomThemeType)theme.Type;
                        tmpNewTheme.UserId = theme.UserId;

                        await _flowsterContext.CustomTheme.AddAsync(tmpNewTheme);
                    }
                }
                else
                {
                    var theTheme =
                        await
                            _flowsterContext.CustomTheme.FirstOrDefaultAsync(
                                a => (a.UserId == null) && (a.Type == (DAL.DtoLibrary.Database.Enums.CustomThemeType)(int) theme.Type));

                    if (theTheme != null)
                    {
                        theTheme.Style = theme.Style;
                    }
                    else
                    {
                        var tmpNewTheme = new CustomTheme();
                        tmpNewTheme.Style = theme.Style;
                        tmpNewTheme.Type = (DAL.DtoLibrary.Database.Enums.CustomThemeType)theme.Type;

                        await _flowsterContext.CustomTheme.AddAsync(tmpNewTheme);
                    }
                }

                return (await _flowsterContext.SaveChangesAsync() > 0);
            }
            catch (Exception e)
            {
                await _loggingService.LogException("SettingService.SetCustomTheme()", e);
                throw e;
            }
        }

        /// <summary>
        /// Removes only the targeted theme; clearing a user theme never touches the global one.
        /// Returns false when nothing matched, because the save then affects no rows.
        /// </summary>
        public async Task<bool> ClearCustomTheme(CustomThemeVM theme)
        {
            try
            {
                if (theme.UserId != null)
                {
                    var userTheme =
                        await
                            _flowsterContext.CustomTheme.FirstOrDefaultAsync(
                                a => (a.UserId == theme.UserId) && (a.Type == (DAL.DtoLibrary.Database.Enums.CustomThemeType)(int)theme.Type));

                    if (userTheme != null)
                        _flowsterContext.CustomTheme.Remove(userTheme);
                }
                else
                {
                    var theTheme =
                        await
                            _flowsterContext.CustomTheme.FirstOrDefaultAsync(
                                a => (a.UserId == null) && (a.Type == (DAL.DtoLibrary.Database.Enums.CustomThemeType)(int)theme.Type));

                    if (theTheme != null)
                        _flowsterContext.CustomTheme.Remove(theTheme);
                }

                return (await _flowsterContext.SaveChangesAsync() > 0);
            }
            catch (Exception e)
            {
                await _loggingService.LogException("SettingService.ClearCustomTheme()", e);
                throw e;
            }
        }

        /// <summary>
        /// Uses the same fallback as GetCustomThemeStyle. A user without a theme of their own still
        /// gets true when a global theme of that type exists.
        /// </summary>
        public async Task<bool> HasCustomThemeStyle(CustomThemeVM theme)
        {
            try
            {
                if (theme.UserId != null)
                {
                    var userTheme =
                        await
                            _flowsterContext.CustomTheme.FirstOrDefaultAsync(
                                a => (a.UserId == theme.UserId) && (a.Type == (DAL.DtoLibrary.Database.Enums.CustomThemeType)(int)theme.Type));

                    if (userTheme != null)
                        return true;
                }

                var theTheme =
                    await
                        _flowsterContext.CustomTheme.FirstOrDefaultAsync(
                            a => (a.UserId == null) && (a.Type == (DAL.DtoLibrary.Database.Enums.CustomThemeType)(int)theme.Type));

                if (theTheme != null)
                    return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("SettingService.HasCustomThemeStyle()", e);
                throw e;
            }

            return false;
        }

        /// <summary>
        /// Parses the stored text, which is either "location" or "location;categoryId". Example:
        /// "2;15" gives location 2 and category 15, while "3" gives location 3 with no category.
        /// Parts that are not numeric make Int32.Parse throw, and the exception is logged and
        /// rethrown.
        /// </summary>
        public async Task<RedirectSetting> GetRedirectLocation()
        {
            try
            {
                var result = new RedirectSetting();

                var appSetting = await _flowsterContext.AppSetting.FirstOrDefaultAsync(o => o.Name == "RedirectSetting");

                if (appSetting != null)
                {
                    if (appSetting.Value.Contains(";"))
                    {
                        var res1 = Int32.Parse(appSetting.Value.Split(';')[0]);
                        var res2 = Int32.Parse(appSetting.Value.Split(';')[1]);

                        result.Location = (RedirectLocation)res1;
                        result.CategoryId = res2;
                    }

                    else
                    {
                        var res1 = Int32.Parse(appSetting.Value.Split(';')[0]);

                        result.Location = (RedirectLocation)res1;
                    }
                }

                else
                {
                    // With no stored row, the redirect goes to Inbox and CategoryId stays
                    // unset.
                    result.Location = RedirectLocation.Inbox; //Default setting
                }


                return result;
            }
            catch (Exception exception)
            {
                await _loggingService.LogException($"SettingService.GetRedirectLocation()", exception);
                throw exception;
            }

        }

        /// <summary>
        /// Writes the text that GetRedirectLocation parses. Example: Workflow with CategoryId 7
        /// gives the Workflow enum's int value, a semicolon, then 7. Other locations give only
        /// their int value. Upserts the single "RedirectSetting" row and returns true.
        /// </summary>
        public async Task<bool> SetRedirectLocation(RedirectSetting model)
        {
            try
            {

                var value = "";

                // A category is stored only for Workflow. For any other location, CategoryId is
                // dropped.
                if (model.Location == RedirectLocation.Workflow && model.CategoryId != null)
                {
                    value = ((int) model.Location) + ";" + model.CategoryId.Value.ToString();
                }
                else
                {
                    value = ((int)model.Location).ToString();
                }

                var appSetting = await _flowsterContext.AppSetting.FirstOrDefaultAsync(o => o.Name == "RedirectSetting");

                if (appSetting != null)
                {
                    appSetting.Value = value;

                    await _flowsterContext.SaveChangesAsync();
                }
                else
                {
                    var tmp = new DAL.DtoLibrary.Database.AppSetting();
                    tmp.Name = "RedirectSetting";
                    tmp.Value = value;

                    // Added through the context rather than the AppSetting set; it still goes to
                    // that table because of its entity type.
                    await _flowsterContext.AddAsync(tmp);

                    await _flowsterContext.SaveChangesAsync();
                }


                return true;
            }
            catch (Exception exception)
            {
                await _loggingService.LogException($"SettingService.SetRedirectLocation()", exception);
                throw exception;
            }
        }
    }
}
