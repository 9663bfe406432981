/*
 * Records and removes the database entries an installer needs for execution agents, service
 * portals of the portal and webapps kinds, and extra engine service endpoints, in the master
 * database and in tenant databases. It also migrates stored portal CSS themes and patches them per
 * tenant, and it saves and restores portal access lists through a file across upgrades. Stored
 * URLs are matched to the local machine by reducing them with ParseEndpointToHostnameOrIP to a
 * short hostname or an IP. Per-tenant work opens a fresh FlowsterContext for each Database reached
 * through MappingTenantDatabase. Other methods use the injected contexts, and several of them
 * dispose those contexts in using blocks.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Products;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;

namespace RALVIDOR.Flowster.InstallerUtilsService
{
    /// <summary>
    /// This library exposes functionality that is to be used exclusively by the installers, from the PeldeLor Installers project
    /// </summary>
    public class InstallerUtilsService : Interfaces.IInstallerUtilsService
    {
        // Services
        FlowsterMasterContext _mainDbContext;
        /// <summary>
        /// Injected tenant context. Methods that wrap it in a using block dispose it on exit. After
        /// that, any later call on this same instance that touches it throws
        /// ObjectDisposedException, so within one instance it supports only one such call.
        /// </summary>
        FlowsterContext _tenantDbContext;
        /// <summary>
        /// Receives every log line. Most catch blocks here log through it first and then rethrow.
        /// </summary>
        ILoggingService _loggingService;
        /// <summary>
        /// Read only through Value.PlatformGuid, in GetPlatformGuid.
        /// </summary>
        IOptions<Configurations> _options;
        /// <summary>
        /// Used only to read the "DefaultConnection" connection string.
        /// </summary>
        IConfiguration _configuration;
        /// <summary>
        /// Used only by CMP_CheckAvailableExecutionAgents, to read the license body and the install
        /// date settings.
        /// </summary>
        ISettingsService _settingsService;

        // Callback variables to be used by temporary methods
        int _newServicePortalId = 0;

        /// <summary>
        /// Class constructor; use this to instantiate the class
        /// </summary>
        /// <param name="flowsterMasterContext">The injected main db context</param>
        /// <param name="flowsterTenantContext">The injected primary tenant db context</param>
        /// <param name="loggingService">The injected LoggingService</param>
        /// <param name="options">The injected application settings</param>
        /// <param name="configuration">The injected IConfiguration interface</param>
        /// <param name="settingsService">The injected SettingsService</param>
        /// <remarks>Initialized primarily for use by the installer's View Models</remarks>
        public InstallerUtilsService(FlowsterMasterContext flowsterMasterContext, FlowsterContext flowsterTenantContext, ILoggingService loggingService, IOptions<Configurations> options, IConfiguration configuration, ISettingsService settingsService)
        {
            // The constructor only stores references and calls nothing. A failing dependency
            // therefore shows up only when a method first uses it.
            _mainDbContext = flowsterMasterContext;
            _tenantDbContext = flowsterTenantContext;
            _loggingService = loggingService;
            _settingsService = settingsService;
            _options = options;
            _configuration = configuration;
        }

        /// <summary>
        /// Get the current platform guid
        /// </summary>
        public string GetPlatformGuid()
        {
            // Reading Value resolves the bound Configurations options. Any exception is logged and
            // then rethrown to the installer.
            try { return _options.Value.PlatformGuid; }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to retrieve platform guid", e);
                throw e;
            }
        }

        /// <summary>
        /// Get the connection string
        /// </summary>
        /// <remarks>Use this for compatibility only for an indeterminate time that will involve the replacement of old style connection string where used</remarks>
        /// <returns>A string output</returns>
        public string GetConnectionString()
        {
            // Looks up the "DefaultConnection" entry under ConnectionStrings. A missing entry
            // returns null rather than throwing.
            try { return _configuration.GetConnectionString("DefaultConnection"); }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to retrieve connection string", e);
                throw e;
            }
        }

        /// <summary>
        /// Retrieves the ID from the Tenant database corresponding to a specific name
        /// </summary>
        /// <param name="tenantName">The tenant "name" for which to retrieve information</param>
        /// <returns>The tenant id</returns>
        public int GetTenantIdForTenantName(string tenantName)
        {
            // The name match ignores case. When no tenant has the name, FirstOrDefault over the
            // int ids returns 0, so callers must read 0 as "not found".
            try { return _mainDbContext.Tenant.Where(x => x.Name.ToLower() == tenantName.ToLower()).Select(x => x.Id).FirstOrDefault(); }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to retrieve tenantId", e);
                throw e;
            }
        }

        /// <summary>
        /// Inserts a new Execution Agent entry into the database
        /// </summary>
        /// <param name="executionAgentEndpoint">The Execution Agent URL</param>
        /// <param name="executionAgentName">The name for the new Execution Agent</param>
        /// <param name="executionGroupName">The Execution Group that the Execution Agent is to attach to</param>
        /// <param name="localHostname">The local machine name</param>
        /// <param name="localIp">The local machine IP address</param>
        /// <param name="tenantId">The tenant id to reference primarily</param>
        /// <returns>The runtime binding id of the Execution Agent in the tenant database</returns>
        public int InsertNewExecutionAgent(
            string executionAgentEndpoint,
            string executionAgentName,
            string executionGroupName,
            string localHostname,
            string localIp,
            int tenantId
            )
        {
            // Overwritten by the final lookup in the tenant block. That lookup yields 0, not -1,
            // when no binding matches the local host.
            int runtimeBindingId = -1;

            // Two phases run in a fixed order. The master database comes first (agent row, then
            // tenant mapping), then the tenant database (runtime group, security mapping, runtime
            // binding). Each step calls SaveChanges on its own, so a failure in a later step
            // leaves the earlier steps already committed.
            try
            {
                // Main database - dbo.Agents
                using (_mainDbContext)
                {
                    // Build the object
                    Agents newExecutionAgent = new Agents { AgentName = executionAgentName, Endpoint = executionAgentEndpoint };

                    // Check existing records first
                    bool executionAgentExists = false;
                    foreach (Agents agent in _mainDbContext.Agents)
                    {
                        if (ParseEndpointToHostnameOrIP(agent.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(agent.Endpoint) == localIp)
                        {
                            executionAgentExists = true;
                        }
                    }

                    // Insert or update. A new Agents row is added only when no endpoint matched.
                    // Otherwise the first matching row is renamed and repointed to the new
                    // endpoint, so reinstalling on the same host keeps the same agent id.
                    if (!executionAgentExists)
                    {
                        // Add to db
                        _mainDbContext.Agents.Add(newExecutionAgent);
                        _mainDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added execution agent entry to main database - {executionAgentName}");
                    }
                    else
                    {
                        // Update existing record
                        Agents currentExecutionAgent = _mainDbContext.Agents.AsEnumerable().Where(x => ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp).FirstOrDefault();
                        currentExecutionAgent.AgentName = executionAgentName;
                        currentExecutionAgent.Endpoint = executionAgentEndpoint;
                        _mainDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: updated execution agent entry in main database - {executionAgentName}");
                    }

                    // Main database - dbo.MappingTenantAgent
                    // Retrieve the saved entry ids
                    int savedExecutionAgentId = _mainDbContext.Agents.AsEnumerable().Where(x => ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp).Select(x => x.Id).FirstOrDefault();

                    // Build the object
                    MappingTenantAgent newMapEntry = new MappingTenantAgent { IdTenant = tenantId, IdAgent = savedExecutionAgentId };

                    // Check existing records first
                    bool mapEntryExists = false;
                    // The saved agent id is re-read by host rather than taken from the entity, so
                    // the same code serves both the insert and the update branch. A mapping
                    // already exists when any row has this agent id, whatever its tenant, so an
                    // agent mapped to any tenant gets no second mapping row.
                    foreach (MappingTenantAgent mapEntry in _mainDbContext.MappingTenantAgent) if (mapEntry.IdAgent == savedExecutionAgentId) mapEntryExists = true;

                    if (!mapEntryExists)
                    {
                        // Add to db
                        _mainDbContext.MappingTenantAgent.Add(newMapEntry);
                        _mainDbContext.SaveChanges();
                        // The message labels executionAgentName as the execution agent id. The
                        // numeric id is not printed.
                        _loggingService.LogInfo($"_install: added execution agent tenant mapping entry in main database. Execution agent id {executionAgentName}; tenant id: {tenantId}");
                    }
                }

                // Tenant database
                using (_tenantDbContext)
                {
                    // Create a new RuntimeGroup entry that will take up the new Agent
                    RuntimeGroup newRuntimeGroup = new RuntimeGroup() { GroupName = executionGroupName };
                    // From here on, work goes through the injected tenant context. The tenantId
                    // argument is used only for the master mapping above.
                    bool exists = false;
                    // Group names are compared without case, so "Default" and "default" are one
                    // group. A missing group is created first because the next two steps look up
                    // its id by name.
                    foreach (RuntimeGroup group in _tenantDbContext.RuntimeGroup) if (group.GroupName.ToLower() == executionGroupName.ToLower()) exists = true;

                    if (!exists)
                    {
                        _tenantDbContext.RuntimeGroup.Add(newRuntimeGroup);
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added execution group entry to tenant database. {executionGroupName}");
                    }

                    // Insert into RuntimeGroupSecurityGroupMapping
                    RuntimeGroupSecurityGroupMapping newGroupMapEntry = new RuntimeGroupSecurityGroupMapping()
                    {
                        IdSecurityGroup = 1,
                        IdRuntimeGroup = _tenantDbContext.RuntimeGroup.Where(x => x.GroupName.ToLower().Trim() == executionGroupName.ToLower().Trim()).Select(x => x.Id).FirstOrDefault()
                    };
                    // A security mapping is added only if no mapping exists yet for this runtime
                    // group id. The security group id stays at the fixed 1 set above.
                    bool exists3 = false;
                    foreach (RuntimeGroupSecurityGroupMapping entry in _tenantDbContext.RuntimeGroupSecurityGroupMapping) if (entry.IdRuntimeGroup == newGroupMapEntry.IdRuntimeGroup) exists3 = true;

                    if (!exists3)
                    {
                        _tenantDbContext.RuntimeGroupSecurityGroupMapping.Add(newGroupMapEntry);
                        _tenantDbContext.SaveChanges();
                    }

                    // Insert into RuntimeBinding
                    RuntimeBinding newExecutionAgent = new RuntimeBinding()
                    {
                        Endpoint = executionAgentEndpoint,
                        IdRuntimeGroup = _tenantDbContext.RuntimeGroup.Where(x => x.GroupName.ToLower().Trim() == executionGroupName.ToLower().Trim()).Select(x => x.Id).FirstOrDefault(),
                        IdRuntimeType = 1
                    };
                    // The binding is matched by host, not by group. Reinstalling with a different
                    // group name therefore updates only the endpoint of the existing binding; its
                    // IdRuntimeGroup stays as stored.
                    bool exists2 = false;
                    foreach (RuntimeBinding binding in _tenantDbContext.RuntimeBinding) if (ParseEndpointToHostnameOrIP(binding.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(binding.Endpoint) == localIp) exists2 = true;

                    if (!exists2)
                    {
                        _tenantDbContext.RuntimeBinding.Add(newExecutionAgent);
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added runtime binding entry to tenant database. {executionAgentEndpoint}");
                    }
                    else
                    {
                        // Rewrites the first binding that matches this host with the new endpoint,
                        // for example when the scheme or the port changes.
                        _tenantDbContext.RuntimeBinding.AsEnumerable().Where(x => ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp).FirstOrDefault().Endpoint = executionAgentEndpoint;
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: updated Runtime_Binding entry in tenant database. {executionAgentEndpoint}");
                    }
                    // The returned id is the first binding that matches this host after the save
                    // above, whether that binding was just inserted or updated.
                    runtimeBindingId = _tenantDbContext.RuntimeBinding.AsEnumerable().Where(x => ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp).Select(x => x.Id).FirstOrDefault();
                }
            }
            catch (Exception e_system)
            {
                // Logs with the endpoint for context, then rethrows so the installer sees the
                // failure. Whichever using block was open has already disposed its context by the
                // time the catch runs.
                _loggingService.LogException($"_install: failed to add execution agent info to database: {executionAgentEndpoint}", e_system);
                throw e_system;
            }

            _loggingService.LogInfo($"_install: runtime binding entry id in tenant database. {runtimeBindingId}");

            return runtimeBindingId;
        }

        /// <summary>
        /// Removes Execution Agent data from the appropriate database entries
        /// </summary>
        /// <param name="executionAgentEndpoint">The URL of the Execution Agent uninstalled</param>
        /// <returns>A boolean operation result output</returns>
        public bool RemoveNewExecutionAgent(
            string executionAgentEndpoint
            )
        {
            // Set to true only after both databases are saved. Any exception leaves by rethrow, so
            // the caller gets either true or an exception.
            bool success = false;
            // Stays 0 if no master agent's endpoint text matches.
            int executionAgentMainId = 0;

            int executionGroupId = 0;
            // Counts the bindings in the removed binding's group, to decide whether the group
            // becomes empty.
            int count = 0;

            // Tenant data goes first, then master data, each saved separately. The match is on
            // exact endpoint text (trimmed, case-insensitive), not on host as in
            // InsertNewExecutionAgent. The endpoint passed must therefore equal the stored one
            // apart from case and surrounding spaces.
            try
            {
                // Tenant database
                using (_tenantDbContext)
                {
                    // Remove runtime binding
                    RuntimeBinding passedReferenceBinding = _tenantDbContext.RuntimeBinding.Where(x => x.Endpoint.Trim().ToLower() == executionAgentEndpoint.Trim().ToLower()).FirstOrDefault(); // only remove one entry using first or default
                    // If no binding has this endpoint, passedReferenceBinding is null and reading
                    // Id throws. The catch logs that and rethrows.
                    int runtimeBindingId = passedReferenceBinding.Id;
                    executionGroupId = passedReferenceBinding.IdRuntimeGroup;

                    // Remove only marks the entity as Deleted. The row stays in the database until
                    // SaveChanges, so the loop below still enumerates it.
                    _tenantDbContext.RuntimeBinding.Remove(passedReferenceBinding);
                    foreach (RuntimeBinding binding in _tenantDbContext.RuntimeBinding)
                    {
                        if (binding.Endpoint.Trim().ToLower() == executionAgentEndpoint.Trim().ToLower()) _tenantDbContext.RuntimeBinding.Remove(passedReferenceBinding);
                        // The removed binding is still returned by the query, so it is counted
                        // too. Example: a group holding bindings A and B, with A removed, gives
                        // count 2 and the group stays. A group holding only A gives count 1.
                        if (binding.IdRuntimeGroup == executionGroupId) count += 1;
                    }

                    // A count of 1 means the removed binding was the group's last member. Its
                    // security mappings and the group row are then marked for deletion as well.
                    if (count == 1)
                    {
                        // Remove associated entries from the relating tables
                        foreach (RuntimeGroupSecurityGroupMapping entry in _tenantDbContext.RuntimeGroupSecurityGroupMapping) if (entry.IdRuntimeGroup == executionGroupId) _tenantDbContext.RuntimeGroupSecurityGroupMapping.Remove(entry);
                        foreach (RuntimeGroup group in _tenantDbContext.RuntimeGroup) if (group.Id == executionGroupId) _tenantDbContext.RuntimeGroup.Remove(group);
                    }

                    // One SaveChanges commits the binding, mapping and group deletions together.
                    _tenantDbContext.SaveChanges();
                    _loggingService.LogInfo($"_install: removed execution agent data from tenant database - {executionAgentEndpoint}");
                }

                // Main database
                using (_mainDbContext)
                {
                    // Select the id of the execution agent entry in the main database
                    foreach (Agents agent in _mainDbContext.Agents)
                    {
                        // Takes the first agent whose endpoint text matches. The break leaves any
                        // later duplicate untouched.
                        if (agent.Endpoint.Trim().ToLower().Trim() == executionAgentEndpoint.Trim().ToLower().Trim())
                        {
                            executionAgentMainId = agent.Id;
                            break;
                        }
                    }

                    // Remove associated entries from the relating tables
                    foreach (MappingTenantAgent map in _mainDbContext.MappingTenantAgent) if (map.IdAgent == executionAgentMainId) _mainDbContext.MappingTenantAgent.Remove(map);

                    // Finally,remove the agent proper
                    _mainDbContext.Agents.Remove(_mainDbContext.Agents.Where(x => x.Id == executionAgentMainId).FirstOrDefault());

                    // Commits the mapping deletions and the agent row removal in one save.
                    _mainDbContext.SaveChanges();
                    _loggingService.LogInfo($"_install: removed execution agent data from main database - {executionAgentEndpoint}");
                }

                // Reached only when both the tenant save and the master save succeeded.
                success = true;
            }
            catch (Exception e)
            {
                _loggingService.LogException($"_install: failed to remove execution agent data from database: {executionAgentEndpoint}", null);
                throw e;
            }

            return success;
        }

        /// <summary>
        /// Inserts into the database the passed service portal data
        /// </summary>
        /// <param name="portalName">The name of the new portal</param>
        /// <param name="portalDescription">The description of the new service portal</param>
        /// <param name="portalHash">The client has for the new service portal</param>
        /// <param name="localAddress">The service portal local URL</param>
        /// <param name="portalPort">The service portal port</param>
        /// <param name="portalNetworkShare">The service portal network share</param>
        /// <param name="localProtocol">The service portal protocol (http or https)</param>
        /// <param name="localMachineName">The local machine name</param>
        /// <param name="localIp">The service portal installed on IP address</param>
        /// <param name="platformGuid">The service portal platform guid</param>
        /// <param name="webPortalAddressForCAllback">The service portal public facing host name if client is using Azure OAuth providers. Pass in this from GetWebPortalAdressForTenant()</param>
        /// <param name="insertUpdate">The action to take: insert or update</param>
        /// <returns>The service portal id</returns>
        public int InsertNewWebPortal(
            string portalName,
            string portalDescription,
            string portalHash,
            string localAddress,
            string portalPort,
            string portalNetworkShare,
            string localProtocol,
            string localMachineName,
            string localIp,
            string platformGuid,
            string webPortalAddressForCAllback,
            string insertUpdate)
        {
            // This field is shared with InsertNewWebApps and reset here so a previous call's id
            // never leaks into this one. The features and settings objects built below capture
            // this 0 and receive the real id only after the portal row is saved.
            _newServicePortalId = 0;

            // insertUpdate picks the path and is compared without case. Any value other than
            // "insert" or "update" builds the objects below, writes nothing, and returns 0.
            try
            {
                //
                // TENANT DATABASE
                using (_tenantDbContext)
                {
                    // Build the service portal data object
                    ServicePortal newPortalEntry = new ServicePortal
                    {
                        Name = portalName,
                        Description = portalDescription,
                        Hash = portalHash,
                        Url = $"{localProtocol}://{localAddress}:{portalPort}/",
                        IsShown = true,
                        Image = Properties.Resources.Icon_FS_Portal
                    };

                    // Bbuild the service portal features object
                    ServicePortalFeature newFeaturesEntry = new ServicePortalFeature
                    {
                        IdServicePortal = _newServicePortalId,
                        Setting = true,
                        Security = true,
                        Agent = false,
                        Configuration = true,
                        SessionOptions = true
                    };

                    // Build the service portal settings list
                    List<ServicePortalSetting> newSettingsList = new List<ServicePortalSetting>();
                    // First of the default settings, carrying the network share path. The insert
                    // path writes all of these defaults; the update path uses a smaller list of
                    // its own.
                    newSettingsList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "NetworkShare",
                        Value = portalNetworkShare,
                        Description = "Network Share path for upload files.\r\n\r\nVerzeichniss für Detaiupload über das Flowster Portal mittels Filebrowser"
                    });
                    // Values are stored as literal strings. Caching defaults to "no", so category
                    // rights are not cached until someone changes the setting.
                    newSettingsList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "CacheTasksInSession",
                        Value = "no",
                        Description = "Set 'yes' or 'no' depending if you want portal categories rights to be cached.\r\n\r\nKonfiguration des Portal Cachings für die Workflow Kategorien.\r\nyes = Cache aktiv\r\nno = Cache deaktiviert\r\n\r\nDer Cache wird bei der Erstanmeldung des Nutzers erstellt."
                    });
                    // The Hide-* flags default to the string "false", so a fresh portal shows its
                    // logout, refresh, persist-state and restart controls.
                    newSettingsList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "Hide-Logout",
                        Value = "false",
                        Description = "Set 'true' or 'false' depending if you want portal logout button to be hidden or not.\r\n\r\nOption zum Ausblenden des Abmelde Button im Portal.\r\ntrue = Button wir ausgeblendet\r\nfalse = Button wir eingeblendet"
                    });
                    newSettingsList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "Hide-RefreshCategories",
                        Value = "false",
                        Description = "Set 'true' or 'false' depending if you want portal refresh categories button to be hidden or not.\r\n\r\nOption zum Ausblenden des Kategorie Refreshbuttons auf dem Portal.\r\ntrue = Button wir ausgeblendet\r\nfalse = Button wir eingeblendet"
                    });
                    newSettingsList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "Hide-PersistState",
                        Value = "false",
                        Description = "Set 'true' or 'false' depending if you want portal persist state button to be hidden or not.\r\n\r\nOption zum ausblenden der Option persistiere Workflows über das Portal auszuführen oder den Status zu löschen.\r\ntrue = Optionen werden ausgeblendet\r\nfalse = Optionen werden eingeblendet"
                    });
                    newSettingsList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "Hide-Restart",
                        Value = "false",
                        Description = "Set 'true' or 'false' depending if you want portal persist state button to be hidden or not.\r\n\r\nOption zum Ausblenden des Workflow Restart Button im Verlauf eines Nutzers auf dem Portal. Diese Option erlaubt es den Nutzer den Workflow mid den selben Parameterwerden erneut zu starten. Die Werte können nicht angepasst werden.\r\ntrue = Option wird ausgeblendet\r\nfalse = Option wird eingeblendet"
                    });
                    // Lock-Header starts as "true". The update path also supplies it, together
                    // with the two callback settings.
                    newSettingsList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "Lock-Header",
                        Value = "true",
                        Description = "Set 'true' or 'false' depending if you want portal header to be fixed top.\r\n\r\nDiese Option fixiert das Menü im Portal, so dass dieses immer sichtbar ist, auch wenn der Nutzer nach unten scrollt.\r\ntrue = Option ist aktiviert\r\nfalse = Option ist deaktiviert"
                    });
                    newSettingsList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "GoogleCallback",
                        Value = $"http://127.0.0.1:{portalPort}/account/google/",
                        Description = "The Google callback URL"
                    });
                    // The public address is trimmed and stripped of all trailing slashes before
                    // the path is appended. Example: " pub01// " becomes "pub01/account/azure/". A
                    // null address throws at Trim, which ends in the catch.
                    newSettingsList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "AzureCallback",
                        Value = $"{webPortalAddressForCAllback.Trim().TrimEnd('/')}/account/azure/",
                        Description = "The Azure callback URL"
                    });

                    // Build the component list entry object
                    Components newComponentsEntry = new Components
                    {
                        Name = "Flowster Studio WebPortal Service",
                        Guid = platformGuid,
                        ServerName = localMachineName,
                        Endpoint = $"{localProtocol}://{localAddress}:{portalPort}"
                    };

                    // Take appropriate action to add new entries or update existing ones
                    if (insertUpdate.ToLower() == "insert")
                    {
                        // Insert new ServicePortal entry
                        _tenantDbContext.ServicePortal.Add(newPortalEntry);
                        // Saved before the features and settings rows, because those rows need the
                        // portal id that exists only after this insert.
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added WebPortal service portal entry to tenant db: {newPortalEntry.Url}/");

                        // Retrieve the new service portal id
                        _newServicePortalId = _tenantDbContext.ServicePortal.AsEnumerable().Where(x => x.Url != null && (ParseEndpointToHostnameOrIP(x.Url).ToLower() == localMachineName.Split('.')[0].ToLower() || ParseEndpointToHostnameOrIP(x.Url).ToLower() == localIp) &&
                            (x.Name.ToLower().Contains("portal") || x.Description.ToLower().Contains("portal"))
                            ).Select(x => x.Id).FirstOrDefault();

                        // Insert new ServicePortalFeatures entry
                        newFeaturesEntry.IdServicePortal = _newServicePortalId;
                        _tenantDbContext.ServicePortalFeature.Add(newFeaturesEntry);
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added WebPortal service portal feature entry in tenant database: service portal id {_newServicePortalId}");

                        // Insert the new setting entries
                        foreach (ServicePortalSetting setting in newSettingsList)
                        {
                            // Every default setting receives the real id before it is added. The
                            // single SaveChanges below then inserts them all.
                            setting.IdServicePortal = _newServicePortalId;
                            _tenantDbContext.ServicePortalSetting.Add(setting);
                        }
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added WebPortal service portal settings entries in tenant database: service portal id {_newServicePortalId}");

                        // Insert new Components entry
                        _tenantDbContext.Components.Add(newComponentsEntry);
                        // The Components row stores the endpoint without the trailing slash that
                        // ServicePortal.Url carries. Each step commits separately, so a failure
                        // here leaves the portal, features and settings rows already saved.
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added WebPortal components entry in tenant database: service portal endpoint {newPortalEntry.Url}/");
                    }
                    else if (insertUpdate.ToLower() == "update")
                    {
                        // Update existing ServicePortal, ServicePortalFeature, ServicePortalSetting and Components entries
                        ServicePortal liveEntry = _tenantDbContext.ServicePortal.AsEnumerable().Where(x => x.Url != null && (ParseEndpointToHostnameOrIP(x.Url).ToLower() == localMachineName.Split('.')[0].ToLower() || ParseEndpointToHostnameOrIP(x.Url).ToLower() == localIp) &&
                            (x.Name.ToLower().Contains("portal") || x.Description.ToLower().Contains("portal")) 
                        ).FirstOrDefault();
                        // The update path expects a portal row that matches this host and has
                        // "portal" in its name or description. If none does, liveEntry is null,
                        // this line throws, and the catch logs and rethrows.
                        _newServicePortalId = liveEntry.Id;

                        liveEntry.Name = newPortalEntry.Name;
                        liveEntry.Description = newPortalEntry.Description;
                        liveEntry.Hash = newPortalEntry.Hash;
                        liveEntry.Url = newPortalEntry.Url;
                        // An existing icon is kept. The resource image is written only when the
                        // stored image is missing or empty.
                        if (liveEntry.Image == null ||
                            liveEntry.Image.Length == 0)
                        {
                            liveEntry.Image = newPortalEntry.Image;
                        }

                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: updated WebPortal components entry in tenant database: service portal endpoint {newPortalEntry.Url}/");

                        // Only SessionOptions changes on update; the other feature flags keep
                        // their stored values. If the portal has no features row, FirstOrDefault
                        // returns null and the assignment throws.
                        _tenantDbContext.ServicePortalFeature.Where(x => x.IdServicePortal == _newServicePortalId).FirstOrDefault().SessionOptions = true;
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: updated WebPortal service portal features entry in tenant database for service portal id {_newServicePortalId}/");

                        // Insert the new setting entries
                        newSettingsList = new List<ServicePortalSetting>();
                        newSettingsList.Add(new ServicePortalSetting
                        {
                            IdServicePortal = _newServicePortalId,
                            Name = "Lock-Header",
                            Value = "true",
                            Description = "Set 'true' or 'false' depending if you want portal header to be fixed top.\r\n\r\nDiese Option fixiert das Menü im Portal, so dass dieses immer sichtbar ist, auch wenn der Nutzer nach unten scrollt.\r\ntrue = Option ist aktiviert\r\nfalse = Option ist deaktiviert"
                        });
                        newSettingsList.Add(new ServicePortalSetting
                        {
                            IdServicePortal = _newServicePortalId,
                            Name = "GoogleCallback",
                            Value = $"http://127.0.0.1:{portalPort}/account/google/",
                            Description = "The Google callback URL"
                        });
                        newSettingsList.Add(new ServicePortalSetting
                        {
                            IdServicePortal = _newServicePortalId,
                            Name = "AzureCallback",
                            Value = $"{webPortalAddressForCAllback.Trim().TrimEnd('/')}/account/azure/",
                            Description = "The Azure callback URL"
                        });
                        // This is a deferred query, so each pass of the inner loop runs it again
                        // against the database. It sees the settings saved before this block, but
                        // not the ones added inside it before the save below.
                        IQueryable<ServicePortalSetting> keyValuesToUpdate = _tenantDbContext.ServicePortalSetting.Where(x => x.IdServicePortal == _newServicePortalId);
                        foreach (ServicePortalSetting newKeyValue in newSettingsList)
                        {
                            foreach (ServicePortalSetting oldKeyValue in keyValuesToUpdate)
                            {
                                // Names are compared by containment, case-insensitively. For
                                // example, an existing "Lock-Header" row counts as a match for the
                                // new "Lock-Header" setting.
                                if (!oldKeyValue.Name.ToLower().Contains(newKeyValue.Name.ToLower()))
                                {
                                    _tenantDbContext.ServicePortalSetting.Add(newKeyValue);
                                }
                                else
                                {
                                    // Among matched settings, only AzureCallback takes the new
                                    // value. An existing Lock-Header or GoogleCallback row keeps
                                    // what is stored.
                                    if (oldKeyValue.Name.ToLower().Contains("azurecallback"))
                                    {
                                        oldKeyValue.Value = newKeyValue.Value;
                                    }
                                    // ignore Google call back
                                }
                            }
                        }
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: updated WebPortal service portal settings entries in tenant database for service portal id {_newServicePortalId}/");

                        // Finds this host's portal Components row by a name containing "portal",
                        // by the platform guid (ignoring case) and by host. When none exists, a
                        // new row is built below, so this step works as an upsert.
                        Components liveComponentEntry = _tenantDbContext.Components.AsEnumerable().Where(x =>
                            (x.Name.ToLower().Contains("portal") || x.Name.ToLower().Contains("portal")) &&
                            x.Guid.ToLower() == platformGuid.ToLower() &&
                            (ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localMachineName.ToLower().Split('.')[0] || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp)
                        ).FirstOrDefault();
                        {
                            // entryExists decides whether the row needs an Add or only a save of
                            // the tracked entity.
                            bool entryExists = true;
                            if (liveComponentEntry == null)
                            {
                                liveComponentEntry = new Components();
                                entryExists = false;
                            }
                            liveComponentEntry.Name = newComponentsEntry.Name;
                            liveComponentEntry.Guid = newComponentsEntry.Guid;
                            liveComponentEntry.ServerIp = newComponentsEntry.ServerIp;
                            liveComponentEntry.ServerName = newComponentsEntry.ServerName;
                            liveComponentEntry.Endpoint = newComponentsEntry.Endpoint;

                            // An existing tracked row needs no Add. Changing its properties is
                            // enough for SaveChanges to write them.
                            if (!entryExists) _tenantDbContext.Components.Add(liveComponentEntry);
                            _tenantDbContext.SaveChanges();
                            _loggingService.LogInfo($"_install: updated WebPortalcomponents entry in tenant database for service portal {newComponentsEntry.Endpoint}/");
                        }
                    }
                }
            }
            catch (Exception e_system)
            {
                // Logs the inner exception when there is one, which for EF Core save failures
                // carries the database error. The original exception is then rethrown.
                _loggingService.LogInfo($"_install: failed to add/update db data for service portal {localProtocol}://{localAddress}:{portalPort}/", (e_system.InnerException ?? e_system));
                throw (e_system);
            }

            // Holds the id found by the insert or update path, or 0 when insertUpdate matched
            // neither.
            return _newServicePortalId;
        }

        /// <summary>
        /// Inserts into the database the passed WebApps data
        /// </summary>
        /// <param name="portalName">The name of the new portal</param>
        /// <param name="portalDescription">The description of the new service portal</param>
        /// <param name="portalHash">The client has for the new service portal</param>
        /// <param name="localAddress">The service portal local URL</param>
        /// <param name="portalPort">The service portal port</param>
        /// <param name="localProtocol">The service portal protocol (http or https)</param>
        /// <param name="localMachineName">The local machine name</param>
        /// <param name="localIp">The service portal installed on IP address</param>
        /// <param name="platformGuid">The service portal platform guid</param>
        /// <param name="webAppsAddressForCallback">The service portal public facing host name if client is using Azure OAuth providers. Pass in this from GetWebPortalAdressForTenant()</param>
        /// <param name="insertUpdate">The action to take: insert or update</param>
        /// <returns>The service portal id</returns>
        public int InsertNewWebApps(
            string portalName,
            string portalDescription,
            string portalHash,
            string localAddress,
            string portalPort,
            string localProtocol,
            string localMachineName,
            string localIp,
            string platformGuid,
            string webAppsAddressForCallback,
            string insertUpdate)
        {
            // Reset for the same reason as in InsertNewWebPortal: the id is known only after the
            // webapps row is saved.
            _newServicePortalId = 0;

            try
            {
                // Tenant database
                using (_tenantDbContext)
                {
                    // Unlike the portal, the webapps entry is saved with IsShown false and with
                    // its own icon resource.
                    ServicePortal newWebAppsEntry = new ServicePortal
                    {
                        Name = portalName,
                        Description = portalDescription,
                        Hash = portalHash,
                        Url = $"{localProtocol}://{localAddress}:{portalPort}/",
                        IsShown = false,
                        Image = Properties.Resources.Icon_FS_WebApps
                    };

                    // No SessionOptions is set here. The update path below does not touch the
                    // features row at all.
                    ServicePortalFeature newFeatureEntry = new ServicePortalFeature
                    {
                        IdServicePortal = _newServicePortalId,
                        Setting = true,
                        Security = true,
                        Agent = false,
                        Configuration = true
                    };

                    // The parts are trimmed here, so " https " and "8080 " still give a clean
                    // endpoint. The ServicePortal Url above uses the same parts untrimmed.
                    Components newComponentsEntry = new Components()
                    {
                        Name = "Flowster Studio WebApps Service",
                        Guid = platformGuid,
                        ServerName = localMachineName,
                        Endpoint = $"{localProtocol.Trim()}://{localAddress.Trim()}:{portalPort.Trim()}"
                    };

                    List<ServicePortalSetting> newConfigurationEntryList = new List<ServicePortalSetting>();
                    newConfigurationEntryList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "GoogleCallback",
                        Value = $"http://127.0.0.1:{portalPort}/home/google/",
                        Description = "The Google callback URL"
                    });
                    newConfigurationEntryList.Add(new ServicePortalSetting
                    {
                        IdServicePortal = _newServicePortalId,
                        Name = "AzureCallback",
                        Value = $"{webAppsAddressForCallback.Trim().TrimEnd('/')}/home/azure/",
                        Description = "The Azure callback URL"
                    });

                    // Take appropriate action to add new entries or update existing ones
                    if (insertUpdate.ToLower() == "insert")
                    {
                        // Insert new ServicePortal entry
                        _tenantDbContext.ServicePortal.Add(newWebAppsEntry);
                        // Saved first so the id lookup below can find the row. The lookup needs
                        // "webapps" in Name or Description. A portalName and portalDescription
                        // without that word give id 0, and the features and settings rows then
                        // point at 0.
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added WebApps entry to tenant db: {newWebAppsEntry.Url}/");

                        // Retrieve the new service portal id
                        _newServicePortalId = _tenantDbContext.ServicePortal.AsEnumerable().Where(x => x.Url != null && (ParseEndpointToHostnameOrIP(x.Url).ToLower() == localMachineName.Split('.')[0].ToLower() || ParseEndpointToHostnameOrIP(x.Url).ToLower() == localIp) &&
                            (x.Name.ToLower().Contains("webapps") || x.Description.ToLower().Contains("webapps"))
                        ).Select(x => x.Id).FirstOrDefault();

                        // Insert new ServicePortalFeatures entry
                        newFeatureEntry.IdServicePortal = _newServicePortalId;
                        // The features row takes the id just found.
                        _tenantDbContext.ServicePortalFeature.Add(newFeatureEntry);
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added WebApps service portal feature entry to tenant db: service portal id {_newServicePortalId}/");

                        // Insert new ServicePortal entries
                        foreach (ServicePortalSetting setting in newConfigurationEntryList)
                        {
                            // Both callback settings receive the real id before a single save.
                            setting.IdServicePortal = _newServicePortalId;
                            _tenantDbContext.ServicePortalSetting.Add(setting);
                        }
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added WebApps service portal settings entries to tenant db: service portal id {_newServicePortalId}/");

                        // Insert new Components entry
                        _tenantDbContext.Components.Add(newComponentsEntry);
                        // Written last. Each earlier step has already committed, so a failure here
                        // leaves the webapps, features and settings rows in place.
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: added WebApps dbo.Components entriy to tenant db: service{newWebAppsEntry.Url}/");
                    }
                    else if (insertUpdate.ToLower() == "update")
                    {
                        // Update existing ServicePortal, ServicePortalFeature, ServicePortalSetting and Components entries
                        ServicePortal liveEntry = _tenantDbContext.ServicePortal.AsEnumerable().Where(x => x.Url != null && (ParseEndpointToHostnameOrIP(x.Url).ToLower() == localMachineName.Split('.')[0].ToLower() || ParseEndpointToHostnameOrIP(x.Url).ToLower() == localIp) &&
                            (x.Name.ToLower().Contains("webapps") || x.Description.ToLower().Contains("webapps") )
                        ).FirstOrDefault();
                        // Same rule as the portal update: a row matching this host with "webapps"
                        // in its name or description must exist, or this line throws.
                        _newServicePortalId = liveEntry.Id;

                        liveEntry.Name = newWebAppsEntry.Name;
                        liveEntry.Description = newWebAppsEntry.Description;
                        liveEntry.Hash = newWebAppsEntry.Hash;
                        liveEntry.Url = newWebAppsEntry.Url;
                        // Keeps an existing icon and writes the resource image only when none is
                        // stored.
                        if (liveEntry.Image == null ||
                            liveEntry.Image.Length == 0)
                        {
                            liveEntry.Image = newWebAppsEntry.Image;
                        }

                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: updated WebApps service portal entry to tenant db: service portal id {_newServicePortalId}/");

                        // Insert the new setting entries
                        IQueryable<ServicePortalSetting> keyValuesToUpdate = _tenantDbContext.ServicePortalSetting.Where(x => x.IdServicePortal == _newServicePortalId);
                        // The list is rebuilt with the final id. The merge below follows the same
                        // containment rules as the portal update and overwrites only
                        // AzureCallback.
                        newConfigurationEntryList = new List<ServicePortalSetting>();
                        newConfigurationEntryList.Add(new ServicePortalSetting
                        {
                            IdServicePortal = _newServicePortalId,
                            Name = "GoogleCallback",
                            Value = $"http://127.0.0.1:{portalPort}/home/google/",
                            Description = "The Google callback URL"
                        });
                        newConfigurationEntryList.Add(new ServicePortalSetting
                        {
                            IdServicePortal = _newServicePortalId,
                            Name = "AzureCallback",
                            Value = $"{webAppsAddressForCallback.Trim().TrimEnd('/')}/home/azure/",
                            Description = "The Azure callback URL"
                        });

                        foreach (ServicePortalSetting newKeyValue in newConfigurationEntryList)
                        {
                            foreach (ServicePortalSetting oldKeyValue in keyValuesToUpdate)
                            {
                                if (!oldKeyValue.Name.ToLower().Contains(newKeyValue.Name.ToLower()))
                                {
                                    _tenantDbContext.ServicePortalSetting.Add(newKeyValue);
                                }
                                else
                                {
                                    if (oldKeyValue.Name.ToLower().Contains("azurecallback"))
                                    {
                                        oldKeyValue.Value = newKeyValue.Value;
                                    }
                                    // ignore Google call back
                                }
                            }
                        }
                        // A single save commits the AzureCallback change and any rows queued by
                        // the merge.
                        _tenantDbContext.SaveChanges();
                        _loggingService.LogInfo($"_install: updated WebApps service portal settings entries to tenant db: service portal id {_newServicePortalId}/");

                        // Update Components entry
                        Components liveComponentEntry = _tenantDbContext.Components.AsEnumerable().Where(x => (x.Name.ToLower().Contains("webapps")
                            || x.Name.ToLower().Contains("webapps")) && x.Guid.ToLower() == platformGuid.ToLower() && (ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localMachineName.ToLower().Split('.')[0] || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp)).FirstOrDefault();
                        {
                            // Same upsert as for the portal Components row, keyed on "webapps" in
                            // the name, the platform guid and this host.
                            bool entryExists = true;
                            if (liveComponentEntry == null)
                            {
                                liveComponentEntry = new Components();
                                entryExists = false;
                            }
                            liveComponentEntry.Name = newComponentsEntry.Name;
                            liveComponentEntry.Guid = newComponentsEntry.Guid;
                            liveComponentEntry.ServerIp = newComponentsEntry.ServerIp;
                            liveComponentEntry.ServerName = newComponentsEntry.ServerName;
                            liveComponentEntry.Endpoint = newComponentsEntry.Endpoint;

                            if (!entryExists) _tenantDbContext.Components.Add(liveComponentEntry);
                            _tenantDbContext.SaveChanges();
                            _loggingService.LogInfo($"_install: added/updated WebApps dbo.Components entry to tenant db: service portal id {_newServicePortalId}/");
                        }
                    }
                }
            }
            catch (Exception e_system)
            {
                // Logs the inner exception if there is one, then rethrows the original.
                _loggingService.LogException($"_install: added WebApps entry to tenant db: {localProtocol}://{localAddress}:{portalPort}/", (e_system.InnerException ?? e_system));
                throw (e_system);
            }

            return _newServicePortalId;
        }

        /// <summary>
        /// Removes a service portal from the database
        /// </summary>
        /// <param name="servicePortalId">The database id of the service portal to be removed</param>
        /// <param name="localIp">The local machine ip</param>
        /// <param name="localHostname">The local machine name</param>
        /// <returns>A boolean operation result output</returns>
        public bool RemoveNewServicePortal(int servicePortalId, string localIp, string localHostname)
        {
            // Set to true only after the save succeeds. Failures leave by rethrow.
            bool isSuccess = false;

            // Child rows (users, groups, settings, features) are marked for deletion before the
            // portal row itself. The single SaveChanges at the end commits all of them in one EF
            // Core transaction.
            try
            {
                // Tenant database
                using (_tenantDbContext)
                {
                    // Each loop reads a whole table and filters in memory by portal id.
                    foreach (ServicePortalUser entry in _tenantDbContext.ServicePortalUser)
                    {
                        if (entry.IdServicePortal == servicePortalId)
                        {
                            _tenantDbContext.ServicePortalUser.Remove(entry);
                        }
                    }

                    foreach (ServicePortalGroup entry in _tenantDbContext.ServicePortalGroup)
                    {
                        if (entry.IdServicePortal == servicePortalId)
                        {
                            _tenantDbContext.ServicePortalGroup.Remove(entry);
                        }
                    }

                    foreach (ServicePortalSetting entry in _tenantDbContext.ServicePortalSetting)
                    {
                        if (entry.IdServicePortal == servicePortalId)
                        {
                            _tenantDbContext.ServicePortalSetting.Remove(entry);
                        }
                    }

                    foreach (ServicePortalFeature entry in _tenantDbContext.ServicePortalFeature)
                    {
                        if (entry.IdServicePortal == servicePortalId)
                        {
                            _tenantDbContext.ServicePortalFeature.Remove(entry);
                        }
                    }

                    foreach (ServicePortal entry in _tenantDbContext.ServicePortal)
                    {
                        if (entry.Id == servicePortalId)
                        {
                            _tenantDbContext.ServicePortal.Remove(entry);
                        }
                    }

                    // Components rows are matched by host only. Every Components row whose
                    // endpoint resolves to this machine is removed, whatever its name, and
                    // servicePortalId plays no part here.
                    foreach (Components entry in _tenantDbContext.Components)
                    {
                        // localHostname must be the short name for the hostname comparison to
                        // succeed, because ParseEndpointToHostnameOrIP cuts a hostname at its
                        // first dot.
                        if ((ParseEndpointToHostnameOrIP(entry.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(entry.Endpoint) == localIp)
                        )
                        {
                            _tenantDbContext.Components.Remove(entry);
                        }
                    }

                    _tenantDbContext.SaveChanges();
                    _loggingService.LogInfo($"_install: removed service portal ID={servicePortalId} entries from the database");
                }

                // Reached only after the save; failures leave through the rethrow below.
                isSuccess = true;
            }
            catch (Exception e)
            {
                _loggingService.LogException($"_install: removed service portal ID={servicePortalId} entries from the database", (e.InnerException ?? e));
                throw (e);
            }

            return isSuccess;
        }

        /// <summary>
        /// Insert/update extra engine components entries into the databse
        /// </summary>
        /// <param name="extraRestApiPort">The RestApi service port</param>
        /// <param name="extraCompatibilityPort">The Compatibility service port</param>
        /// <param name="extraLoggingPort">The Logging service port</param>
        /// <param name="extraEventPort">The Event service port</param>
        /// <param name="localIp">The machine ip</param>
        /// <param name="localMachineName">The machine name</param>
        /// <param name="localProtocol">The machine protocol (http or https)</param>
        /// <param name="localAddress">The machine local network interface address</param>
        /// <returns>A boolean operation result output</returns>
        public bool InsertExtraEngineComponentsEntries(
            string extraRestApiPort,
            string extraCompatibilityPort,
            string extraLoggingPort,
            string extraEventPort,
            string platformGuid,
            string localIp,
            string localMachineName,
            string localProtocol,
            string localAddress
            )
        {
            // Set inside the tenant loop. With no tenant mappings the method writes nothing and
            // returns false.
            bool isSuccessful = false;

            //foreach tenant, connect to its database
            List<MappingTenantDatabase> tenantDbMap = _mainDbContext.MappingTenantDatabase.Include(mtd => mtd.Tenant).Include(mtd => mtd.Database).ToList();
            List<int> tenants = new List<int>();
            List<Database> databaseList = new List<Database>();
            // Collects each mapping's Database, loaded by the Include above. A database mapped to
            // two tenants appears twice; on the second pass the existence checks find the rows and
            // only update their endpoints.
            foreach (MappingTenantDatabase map in tenantDbMap)
            {
                databaseList.Add(map.Database);
            }

            // For every tenant
            try
            {
                foreach (Database tenantDb in databaseList)
                {
                    // A new context per tenant database, disposed at the end of each iteration.
                    // The injected contexts are not used here.
                    using (FlowsterContext _context = new FlowsterContext(tenantDb))
                    {
                        //
                        // RestApi Service
                        Components newRestApiEntry = new Components()
                        {
                            Name = "Flowster Studio RestAPI Service",
                            Guid = platformGuid,
                            ServerName = localMachineName,
                            Endpoint = $"{localProtocol.Trim()}://{localAddress.Trim()}:{extraRestApiPort.Trim()}"
                        };

                        //
                        // Platform Health Service
                        Components newHealthServiceEntry = new Components()
                        {
                            Name = "Flowster Studio Platform Health Service",
                            Guid = platformGuid,
                            ServerName = localMachineName,
                            Endpoint = $"{localProtocol.Trim()}://{localAddress.Trim()}:{extraLoggingPort.Trim()}"
                        };

                        //
                        // Compatibility Service
                        Components newCompatSvcEntry = new Components()
                        {
                            Name = "Flowster Studio Compatibility Service",
                            Guid = platformGuid,
                            ServerName = localMachineName,
                            Endpoint = $"{localProtocol.Trim()}://{localAddress.Trim()}:{extraCompatibilityPort.Trim()}"
                        };

                        //
                        // Event Service
                        Components newEventSvcEntry = new Components()
                        {
                            Name = "Flowster Studio Event Service",
                            Guid = platformGuid,
                            ServerName = localMachineName,
                            Endpoint = $"{localProtocol.Trim()}://{localAddress.Trim()}:{extraEventPort.Trim()}"
                        };

                        // Insert
                        bool restApiEntryExists = false;
                        // A RestAPI entry exists for this machine when its name contains
                        // "restapi", its guid equals platformGuid ignoring case, and its endpoint
                        // reduces to the short machine name or to localIp. Example:
                        // localMachineName "SRV02.corp.local" becomes "srv02".
                        foreach (Components comp in _context.Components)
                        {
                            if (comp.Name.ToLower().Contains("restapi") &&
                                ((comp.Guid.ToLower() == platformGuid.ToLower()))
                            )
                            {
                                if (ParseEndpointToHostnameOrIP(comp.Endpoint).ToLower() == localMachineName.ToLower().Split('.')[0] || ParseEndpointToHostnameOrIP(comp.Endpoint) == localIp)
                                {
                                    restApiEntryExists = true;
                                    break;
                                }
                            }
                        }
                        // Inserts when missing, otherwise rewrites the endpoint. The rewritten
                        // endpoint ends with "/"; a newly inserted one does not.
                        if (!restApiEntryExists)
                        {
                            _context.Components.Add(newRestApiEntry);
                            _context.SaveChanges();

                            _loggingService.LogInfo($"_install: added additional RestApi dbo.Components entry to database for {newRestApiEntry.Endpoint}");
                        }
                        else
                        {
                            // Uses the same predicate as the scan above, so the row found here is
                            // one that set the flag. It is evaluated in memory through
                            // AsEnumerable.
                            Components liveRestApiComponentEntry = _context.Components.AsEnumerable().Where(x => x.Name.ToLower().Contains("restapi") && x.Guid.ToLower() == platformGuid.ToLower() && (ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localMachineName.ToLower().Split('.')[0] || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp)).FirstOrDefault();
                            liveRestApiComponentEntry.Endpoint = $"{localProtocol.Trim()}://{localAddress.Trim()}:{extraRestApiPort.Trim()}/";
                            _context.SaveChanges();

                            _loggingService.LogInfo($"_install: updated additional RestApi dbo.Components entry in the database for {liveRestApiComponentEntry.Endpoint}");
                        }

                        // Insert
                        bool healthEntryExists = false;
                        // Repeats the pattern keyed on "health". GetLoggingServicesList reads
                        // these rows back by the same word.
                        foreach (Components comp in _context.Components)
                        {
                            if (comp.Name.ToLower().Contains("health") &&
                                ((comp.Guid.ToLower() == platformGuid.ToLower()))
                            )
                            {
                                if (ParseEndpointToHostnameOrIP(comp.Endpoint).ToLower() == localMachineName.ToLower().Split('.')[0] || ParseEndpointToHostnameOrIP(comp.Endpoint) == localIp)
                                {
                                    healthEntryExists = true;
                                    break;
                                }
                            }
                        }
                        // The health endpoint is built from extraLoggingPort.
                        if (!healthEntryExists)
                        {
                            _context.Components.Add(newHealthServiceEntry);
                            _context.SaveChanges();

                            _loggingService.LogInfo($"_install: added additional PlatformHealth dbo.Components entry to database for {newHealthServiceEntry.Endpoint}");
                        }
                        else
                        {
                            // The first matching row gets the new endpoint. The log line below
                            // prints the built entry's endpoint, which has no trailing slash.
                            _context.Components.AsEnumerable().Where(x => x.Name.ToLower().Contains("health") && x.Guid.ToLower() == platformGuid.ToLower() && (ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localMachineName.ToLower().Split('.')[0] || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp)).FirstOrDefault().Endpoint = $"{localProtocol.Trim()}://{localAddress.Trim()}:{extraLoggingPort.Trim()}/";
                            _context.SaveChanges();

                            _loggingService.LogInfo($"_install: updated additional PlatformHealth dbo.Components entry in the database for {newHealthServiceEntry.Endpoint}");
                        }

                        // Insert/update
                        bool compatEntryExists = false;
                        // Repeats the pattern keyed on "compatibility", with the endpoint built
                        // from extraCompatibilityPort.
                        foreach (Components comp in _context.Components)
                        {
                            if (comp.Name.ToLower().Contains("compatibility") &&
                                ((comp.Guid.ToLower() == platformGuid.ToLower()))
                            )
                            {
                                if (ParseEndpointToHostnameOrIP(comp.Endpoint).ToLower() == localMachineName.ToLower().Split('.')[0] || ParseEndpointToHostnameOrIP(comp.Endpoint) == localIp)
                                {
                                    compatEntryExists = true;
                                    break;
                                }
                            }
                        }
                        if (!compatEntryExists)
                        {
                            _context.Components.Add(newCompatSvcEntry);
                            _context.SaveChanges();

                            _loggingService.LogInfo($"_install: added additional Compatibility dbo.Components entry to database for {newCompatSvcEntry.Endpoint}");
                        }
                        else
                        {
                            _context.Components.AsEnumerable().Where(x => x.Name.ToLower().Contains("compatibility") && x.Guid.ToLower() == platformGuid.ToLower() && (ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localMachineName.ToLower().Split('.')[0] || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp)).FirstOrDefault().Endpoint = $"{localProtocol.Trim()}://{localAddress.Trim()}:{extraCompatibilityPort.Trim()}/";
                            _context.SaveChanges();

                            _loggingService.LogInfo($"_install: updated additional Compatibility dbo.Components entry in the database for {newCompatSvcEntry.Endpoint}");
                        }

                        // True once any tenant database completes. An exception in a later tenant
                        // rethrows, while the earlier tenants keep their saved rows.
                        isSuccessful = true;
                    }
                }
            }
            catch (Exception e)
            {
                _loggingService.LogException($"_install: failed to add additional engine entries for {localAddress} to the database", (e.InnerException ?? e));
                throw e;
            }

            return isSuccessful;
        }

        /// <summary>
        /// Removes extra engine components entries from the database for a specified endpoint
        /// </summary>
        /// <param name="localIp">The machine ip</param>
        /// <param name="localHostname">The machine name</param>
        /// <returns>A boolean operation result output</returns>
        public bool RemoveExtraEngineComponentsEntries(
            string localIp,
            string localHostname
            )
        {
            // Set after the loop, so with no tenants this method still returns true, unlike
            // InsertExtraEngineComponentsEntries.
            bool isSuccessful = false;

            //foreach tenant, connect to its database
            List<MappingTenantDatabase> tenantDbMap = _mainDbContext.MappingTenantDatabase.Include(mtd => mtd.Tenant).Include(mtd => mtd.Database).ToList();
            List<int> tenants = new List<int>();
            List<Database> databaseList = new List<Database>();
            foreach (MappingTenantDatabase map in tenantDbMap)
            {
                databaseList.Add(map.Database);
            }

            // For every tenant, remove existing entries
            try
            {
                foreach (Database tenantDb in databaseList)
                {
                    // A fresh context per tenant database. Its three removals are committed by one
                    // save.
                    using (FlowsterContext _context = new FlowsterContext(tenantDb))
                    {
                        // Removes at most one RestAPI row per tenant, since the break stops at the
                        // first host match. There is no guid check here, unlike the insert, so a
                        // matching row of any platform guid is removed.
                        foreach (Components comp in _context.Components)
                        {
                            if (comp.Name.ToLower().Contains("restapi") && ((ParseEndpointToHostnameOrIP(comp.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(comp.Endpoint) == localIp)
                            ))
                            {
                                _context.Components.Remove(comp);
                                break;
                            }
                        }

                        // Same rule for the first health row on this host.
                        foreach (Components comp in _context.Components)
                        {
                            if (comp.Name.ToLower().Contains("health") && ((ParseEndpointToHostnameOrIP(comp.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(comp.Endpoint) == localIp)
                            ))
                            {
                                _context.Components.Remove(comp);
                                break;
                            }
                        }

                        // Same rule for the first compatibility row on this host.
                        foreach (Components comp in _context.Components)
                        {
                            if (comp.Name.ToLower().Contains("compatibility") && ((ParseEndpointToHostnameOrIP(comp.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(comp.Endpoint) == localIp)
                            ))
                            {
                                _context.Components.Remove(comp);
                                break;
                            }
                        }

                        // Commits this tenant's removals together before the next tenant is
                        // opened.
                        _context.SaveChanges();
                        _loggingService.LogInfo($"_install: removed additional engine entries from dbo.Components for machine {localHostname}");
                    }
                }

                isSuccessful = true;
            }
            catch (Exception e)
            {
                _loggingService.LogException($"_install: failed to remove additional engine entries from dbo.Components for machine {localHostname}", (e.InnerException ?? e));
                throw e;
            }

            return isSuccessful;
        }

        /// <summary>
        /// Get a dictionary containing the tenant ids and names
        /// </summary>
        /// <returns>A Dictionary of tenant id to tenant name</returns>
        public Dictionary<int, string> GetTenantsDictionary()
        {
            Dictionary<int, string> tenantsIdName = new Dictionary<int, string>();

            try
            {
                // Reads every Tenant row into id-to-name pairs. An empty table gives an empty
                // dictionary.
                foreach (Tenant tenant in _mainDbContext.Tenant) tenantsIdName.Add(tenant.Id, tenant.Name);
                return tenantsIdName;
            }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to retrieve tenants dictionary", (e.InnerException ?? e));
                throw e;
            }
        }

        /// <summary>
        /// Get a List containing the logging service database entries
        /// </summary>
        public List<string> GetLoggingServicesList()
        {
            try
            {
                // Returns the endpoints of every Components row whose name contains "health", the
                // same word InsertExtraEngineComponentsEntries uses for its Platform Health
                // Service rows. Only the injected tenant database is read.
                return _tenantDbContext.Components.Where(x => x.Name.ToLower().Contains("health")).Select(x => x.Endpoint).ToList();
            }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to retrieve logging services list", (e.InnerException ?? e));
                throw e;
            }
        }

        /// <summary>
        /// Get the Centralized Repository Path from the system
        /// </summary>
        /// <returns>A string containing the value on success</returns>
        public String GetCentralizedRepositoryPath()
        {
            // The setting name is compared without case. Returns null when the setting is absent.
            try { return _mainDbContext.AppSetting.Where(x => x.Name.ToLower() == "CentralizedRepositoryPath".ToLower()).Select(x => x.Value).FirstOrDefault(); }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to retrieve the centralizer repository path", (e.InnerException ?? e));
                throw e;
            }
        }

        #region Installers

        /// <summary>
        /// Check if the live portal name entry exists in the database and return appropriate action
        /// </summary>
        /// <param name="portalParametersForValidation">The portal name or descrioption (item 1, const Portal), the service portal endpoint (item2), localhost ip address (item 3)</param>
        /// <returns>A string containing the value action: insert, update or disallow</returns>
        public String CMP_ServicePortalNameExists((string, string, string) portalParametersForValidation)
        {
            // Result when no portal has the given name.
            string returnValue = "insert";
            try
            {
                // The loop does not stop at a match. With several portals of the same name, the
                // last one enumerated decides the result.
                foreach (ServicePortal entry in _tenantDbContext.ServicePortal)
                {
                    // the name is used for an existing portal type that contains the passedLocalHost
                    if (entry.Name.ToLower() == portalParametersForValidation.Item1.ToLower())
                    {
                        if (entry.Url == null ||
                            entry.Url.ToLower().Contains(portalParametersForValidation.Item2.ToLower()) ||
                            entry.Url.Contains(portalParametersForValidation.Item3))
                        {
                            // set as update since this site is the current live eneteprise platform
                            returnValue = "update";
                        }
                        else
                        {
                            // disallow this because, this portal already exists on this platform atnother endpoint
                            returnValue = "disallow";
                        }
                    }
                }

            }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to check the portal name against the tenant database", (e.InnerException ?? e));
                throw e;
            }

            return returnValue;
        }

        /// <summary>
        /// Get WebPortal configuration parameters for the live enterprise platform to which the installer is to be based on
        /// </summary>
        /// <param name="structure">Can either be portal or webapps being Item1, the endpoint address (localhost) being Item2 and the localhost ip address being Item3</param>
        /// <returns>An object of type WebPortalInstallerVM</returns>
        public ViewModels.WebPortalInstallerVM CMP_GetServicePortalParametersForLocalMachine((string, string, string) structure)
        {
            // PortalName "default" tells the caller no portal was found. The other properties stay
            // unset in that case.
            ViewModels.WebPortalInstallerVM portalParams = new ViewModels.WebPortalInstallerVM { PortalName = "default" };

            try
            {
                // retrieve the portal entry from the database
                ServicePortal livePortal = _tenantDbContext.ServicePortal.Where(x => x.Description.ToLower().Contains(structure.Item1.ToLower()) && x.Url != null && (x.Url.ToLower().Contains(structure.Item2.ToLower()) || x.Url.ToLower().Contains(structure.Item3))).FirstOrDefault();
                // retireve the extra settings entries
                List<ServicePortalSetting> entries = livePortal == null ? new List<ServicePortalSetting>() : _tenantDbContext.ServicePortalSetting.Where(x => x.IdServicePortal == livePortal.Id).ToList();

                // A portal named "default", or one with an empty name, is treated like no portal,
                // so its data is not copied.
                if (livePortal != null && !string.IsNullOrEmpty(livePortal.Name) && livePortal.Name.ToLower() != "default")
                {
                    // get the portal details
                    portalParams.PortalName = livePortal.Name;
                    portalParams.PortalDescription = livePortal.Description;
                    portalParams.PortalHash = livePortal.Hash;
                    portalParams.PortalPort = livePortal.Url.Split(':')[2].Split('/')[0];
                    // Only the portal kind carries a NetworkShare setting; for webapps it stays
                    // null. The setting name is matched by String.Compare with case ignored.
                    portalParams.PortalNetworkShare = structure.Item1.ToLower() == "portal" ? entries
                        .Where(x => String.Compare(x.Name, "NetworkShare", true) == 0)
                        .Select(x => x.Value)
                        .FirstOrDefault() : null;
                }
            }
            catch (Exception e)
            {
                _loggingService.LogException($"_install: failed to retrieve {structure.Item1} data for {structure.Item2} from the database", (e.InnerException ?? e));
                throw e;
            }

            return portalParams;
        }

        /// <summary>
        /// Get ExecutionAgent configuration parameters for the live enterprise platform to which the installer is to be based on
        /// </summary>
        /// <param name="structure">Message parameters</param>
        /// <returns>An object of type ExecutionAgentInstallerVM</returns>
        public ViewModels.ExecutionAgentInstallerVM CMP_GetExecutionAgentParametersForLocalMachine((string, string) structure)
        {
            ViewModels.ExecutionAgentInstallerVM vmParams = new ViewModels.ExecutionAgentInstallerVM();

            int liveExecutionGroupId = 0;

            try
            {
                // retrieve the EA entry from the tenant database
                RuntimeBinding liveEa = _tenantDbContext.RuntimeBinding.Where(x => x.Endpoint.ToLower().Contains(structure.Item1.ToLower()) || x.Endpoint.Contains(structure.Item2)).FirstOrDefault();
                // Item1 is matched case-insensitively and Item2 as given, both by containment in
                // the endpoint. With no match, liveEa is null, this line throws, and the catch
                // logs and rethrows.
                vmParams.ExecutionAgentAddress = liveEa.Endpoint;

                // retrieve the execution group name from the database
                liveExecutionGroupId = liveEa.IdRuntimeGroup;
                // A group id of 0 leaves ExecutionGroupName unset.
                if (liveExecutionGroupId != 0) vmParams.ExecutionGroupName = _tenantDbContext.RuntimeGroup.Where(x => x.Id == liveExecutionGroupId).Select(x => x.GroupName).FirstOrDefault();

                // retrieve the EA name from the main database
                Agents liveEaMain = _mainDbContext.Agents.Where(x => x.Endpoint.ToLower().Contains(structure.Item1.ToLower()) || x.Endpoint.ToLower().Contains(structure.Item2)).FirstOrDefault();
                // The agent name comes from the master database, matched the same way. A missing
                // agent throws here.
                vmParams.ExecutionAgentName = liveEaMain.AgentName;
            }
            catch (Exception e)
            {
                _loggingService.LogException($"_install: failed to retrieve execution agent data for {structure.Item1} from the database", (e.InnerException ?? e));
                throw e;
            }

            return vmParams;
        }

        /// <summary>
        /// Get a dictionary containing all tenant ids and corresponding connecting strings
        /// </summary>
        public Dictionary<int, string> GetTenantsConnectionStringsAndIds()
        {
            try
            {
                Dictionary<int, string> result = new Dictionary<int, string>();

                //
                List<MappingTenantDatabase> tenantDbMap = _mainDbContext.MappingTenantDatabase.Include(mtd => mtd.Database).Include(mtd => mtd.Tenant).ToList();

                //
                string connectionString = string.Empty;
                // Each mapping produces one of four shapes: SQL login or integrated security, each
                // with or without a named instance. Example: ServerName "db01", SqlInstance
                // "SQL1", DbName "T1" and no SQLAuthUser give "Data Source=db01\SQL1;Initial
                // Catalog=T1;Integrated Security=True;MultipleActiveResultSets=true".
                foreach (MappingTenantDatabase map in tenantDbMap)
                {
                    if (!string.IsNullOrWhiteSpace(map.Database.SQLAuthUser))
                    {
                        if (string.IsNullOrEmpty(map.Database.SqlInstance))
                        {
                            // The stored password is decrypted with Decrypt.WithAES using a key
                            // from Globals, so the returned strings contain the decrypted
                            // password.
                            connectionString = $"data source={map.Database.ServerName};initial catalog={map.Database.DbName};integrated security=False;User ID={map.Database.SQLAuthUser};Password={Decrypt.WithAES(map.Database.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                            // Dictionary.Add throws on a second mapping for the same tenant id.
                            // The catch logs that and rethrows.
                            result.Add(map.Tenant.Id, connectionString);
                        }
                        else
                        {
                            connectionString = $"data source={map.Database.ServerName}\\{map.Database.SqlInstance};initial catalog={map.Database.DbName};integrated security=False;User ID={map.Database.SQLAuthUser};Password={Decrypt.WithAES(map.Database.SqlAuthPassword, Globals.GetString(Globals.lsb))};MultipleActiveResultSets=true";
                            result.Add(map.Tenant.Id, connectionString);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(map.Database.SqlInstance))
                        {
                            connectionString = $"Data Source={map.Database.ServerName};Initial Catalog={map.Database.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                            result.Add(map.Tenant.Id, connectionString);
                        }
                        else
                        {
                            connectionString = $"Data Source={map.Database.ServerName}\\{map.Database.SqlInstance};Initial Catalog={map.Database.DbName};Integrated Security=True;MultipleActiveResultSets=true";
                            result.Add(map.Tenant.Id, connectionString);
                        }
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                _loggingService.LogException($"GetTenantsConnectionStringsAndIds()", (e.InnerException ?? e));
                throw e;
            }
        }

        /// <summary>
        /// Migrates the user interface CSS data to the tenant databases
        /// </summary>
        /// <param name="installdir">The Web Portal installation directory</param>
        /// <returns>The count of migrated custom themes</returns>
        public int CMP_WebPortal_MigrateCSS(string installdir)
        {
            // Counts the rows inserted across all tenants, administrator and portal themes
            // together.
            int affectedResults = 0;

            // Prepare for directory search.
            installdir = installdir.TrimEnd('\\') + "\\";

            //foreach tenant, connect to its database
            List<MappingTenantDatabase> tenantDbMap = _mainDbContext.MappingTenantDatabase.Include(mtd => mtd.Tenant).Include(mtd => mtd.Database).ToList();
            List<MappingTenantDatabase> tenants = new List<MappingTenantDatabase>();
            foreach (MappingTenantDatabase map in tenantDbMap)
            {
                tenants.Add(map);
            }

            // For every registered tenant, update referenced records as required
            try
            {
                // Per tenant, administrator themes are handled first, then the portal theme, each
                // in its own try that logs and rethrows. A failure in one tenant stops the
                // remaining tenants, while earlier tenants keep their saved rows.
                foreach (MappingTenantDatabase tenant in tenants)
                {
                    // Initial assignment
                    int currentTenantId = tenant.IdTenant;

                    // Connect to the first tenant's database
                    using (FlowsterContext _context = new FlowsterContext(tenant.Database))
                    {
                        // Log
                        _loggingService.LogInfo($"_install_CMP_WebPortal_MigrateCSS: connected to tenant id {currentTenantId}");

                        // Try and retrieve old CSS to be migrated
                        // Administrator data
                        try
                        {
                            // set the path
                            string pathForCustomThemes = System.IO.Path.Combine(installdir, "Web\\wwwroot\\CustomTheme");
                            // Directory.GetDirectories throws if the CustomTheme folder is
                            // missing, which ends the migration through the catch below.
                            string[] themeUserOrTenantDirs = Directory.GetDirectories(pathForCustomThemes);
                            // Matches names such as "Tenant_7.txt" or "Tenant_123.txt": one to
                            // three digits after "Tenant_".
                            Regex tenantXFileFormat = new Regex(@"Tenant_[\d](\d?)(\d?).txt");

                            string tenantIdTheme = Directory.GetFiles(pathForCustomThemes).Where(x => tenantXFileFormat.IsMatch(Path.GetFileName(x)) && Convert.ToInt32(Path.GetFileName(x).Split('.')[0].Split('_').LastOrDefault()) == currentTenantId).FirstOrDefault();

                            // Proceeds only when some subfolder's path contains "User". Every
                            // subfolder of CustomTheme is then walked.
                            if (themeUserOrTenantDirs != null && themeUserOrTenantDirs.Count() > 0)
                            {
                                if (themeUserOrTenantDirs.Any(x => x.Contains("User")))
                                {
                                    foreach (string userFileDir in Directory.GetDirectories(pathForCustomThemes))
                                    {
                                        // Last path segment of the subfolder, for example
                                        // "User_42" from "...\CustomTheme\User_42".
                                        string fileAsUserIdDataActual = userFileDir.Split('\\').LastOrDefault();
                                        // The part after the last underscore is taken as the user
                                        // id: "42" in that example.
                                        string lastFragment = fileAsUserIdDataActual.Split('\\').LastOrDefault().Split('_').LastOrDefault();

                                        if (Directory.GetDirectories(userFileDir).Count() > 0)
                                        {
                                            foreach (string subtenantdir in Directory.GetDirectories(userFileDir))
                                            {
                                                // Subfolders are named by tenant, for example
                                                // "Tenant_3" gives "3". Only the folder for the
                                                // current tenant is read.
                                                string tenantDir = subtenantdir.Split('\\').LastOrDefault().Split('\\').LastOrDefault().Split('_').LastOrDefault();
                                                if (tenantDir == currentTenantId.ToString())
                                                {
                                                    if (Directory.GetFiles(subtenantdir).Count() > 0)
                                                    {
                                                        string newTheme = string.Empty;
                                                        foreach (string fileEntry in Directory.GetFiles(subtenantdir))
                                                        {
                                                            string userIdOnly = lastFragment;
                                                            // Only a file named site.css, in any case, supplies
                                                            // the style text.
                                                            if (Path.GetFileName(fileEntry).ToLower() == "site.css")
                                                            {
                                                                using (StreamReader readerForTheme = new StreamReader(fileEntry))
                                                                {
                                                                    newTheme = readerForTheme.ReadToEnd();
                                                                }
                                                            }

                                                            // A theme counts as tenant-wide when the current
                                                            // tenant's Tenant_N.txt file holds exactly this user
                                                            // id. Example: if Tenant_3.txt contains "42",
                                                            // User_42's theme for tenant 3 is stored with a null
                                                            // UserId.
                                                            bool isTenantOnly = false;
                                                            if (Directory.GetFiles(pathForCustomThemes).Where(x => tenantXFileFormat.IsMatch(Path.GetFileName(x))).Any())
                                                            {
                                                                foreach (string tenantIdData in Directory.GetFiles(pathForCustomThemes).Where(x => tenantXFileFormat.IsMatch(Path.GetFileName(x))))
                                                                {
                                                                    if (Convert.ToInt32(Path.GetFileName(tenantIdData).Split('.')[0].Split('_').LastOrDefault()) == currentTenantId && File.ReadAllText(tenantIdData).Trim() == userIdOnly) isTenantOnly = true;
                                                                }
                                                            }

                                                            // For a theme that is not tenant-wide, a non-numeric
                                                            // folder suffix makes Convert.ToInt32 throw, which
                                                            // ends the migration through the catch.
                                                            CustomTheme customThemeToMigrate = new CustomTheme()
                                                            {
                                                                UserId = isTenantOnly ? default(int?) : Convert.ToInt32(userIdOnly),
                                                                Style = newTheme,
                                                                Type = CustomThemeType.Administrator
                                                            };

                                                            // A theme is skipped when the tenant already has an
                                                            // Administrator theme with the same UserId, null
                                                            // included. A rerun therefore inserts no second row
                                                            // for the same user.
                                                            bool themeEntryExists = false;
                                                            foreach (CustomTheme theme in _context.CustomTheme)
                                                            {
                                                                if (Nullable.Equals(theme.UserId, customThemeToMigrate.UserId) &&
                                                                    theme.Type == customThemeToMigrate.Type
                                                                )
                                                                {
                                                                    themeEntryExists = true;
                                                                    break;
                                                                }
                                                            }
                                                            if (!themeEntryExists)
                                                            {
                                                                _context.CustomTheme.Add(customThemeToMigrate);
                                                                // Saved immediately so the next file's existence
                                                                // check, which queries the database, sees this row.
                                                                _context.SaveChanges();
                                                                affectedResults += 1;

                                                                _loggingService.LogInfo($"added administrator user id {userIdOnly} custom theme for {!isTenantOnly}");
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            _loggingService.LogException("_install: failed to migrate administrator css data to the database", (e.InnerException ?? e));
                            throw e;
                        }

                        // Portal data
                        try
                        {
                            // Portal themes come from the css folder, separately from the
                            // administrator themes above.
                            string pathForCSS = System.IO.Path.Combine(installdir, "Web\\wwwroot\\css");
                            // Matches names such as "site_12_3.css": two groups of one to three
                            // digits.
                            Regex portalCssFileFormat = new Regex(@"site_[\d](\d?)(\d?)_[\d](\d?)(\d?).css");

                            string sheet = string.Empty;
                            IEnumerable<string> portalCssFiles = Directory.GetFiles(pathForCSS).Where(x => portalCssFileFormat.IsMatch(Path.GetFileName(x)));
                            // If the folder has no such file, nothing is migrated for portals in
                            // this tenant.
                            if (portalCssFiles != null && portalCssFiles.Count() > 0) // settings file found -- since for pre 5.1 portal instalaltions are normally not present
                            {
                                foreach (string fileEntry in portalCssFiles)
                                {
                                    // The tenant id is the last number. Example: "site_12_3.css"
                                    // becomes "site_12_3" and then "3". The first number is not
                                    // read.
                                    if (Convert.ToInt32(Path.GetFileName(fileEntry).Split('.')[0].Split('_').LastOrDefault()) == currentTenantId)
                                    {
                                        using (StreamReader readerForTheme = new StreamReader(fileEntry))
                                        {
                                            sheet = readerForTheme.ReadToEnd();
                                        }

                                        // Stored with no UserId, so the sheet applies to the whole
                                        // tenant.
                                        CustomTheme customThemeToMigrate = new CustomTheme()
                                        {
                                            UserId = default,
                                            Style = sheet,
                                            Type = CustomThemeType.Portal
                                        };

                                        // Only one Portal theme per tenant is inserted: any
                                        // existing Portal row, whatever its user, blocks another.
                                        bool themeEntryExists = false;
                                        foreach (CustomTheme theme in _context.CustomTheme)
                                        {
                                            if (theme.Type == customThemeToMigrate.Type)
                                            {
                                                themeEntryExists = true;
                                                break;
                                            }
                                        }
                                        if (!themeEntryExists)
                                        {
                                            _context.CustomTheme.Add(customThemeToMigrate);
                                            _context.SaveChanges();

                                            _loggingService.LogInfo($"added portal custom theme");
                                            affectedResults += 1;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            _loggingService.LogException("_install: failed to migrate portal css data to the database", (e.InnerException ?? e));
                            throw e;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to migrate css data to the database", (e.InnerException ?? e));
                throw e;
            }

            return affectedResults;
        }

        /// <summary>
        /// For each tenant database, leaves the Portal themes with no user. If a user-less Portal
        /// theme exists, all Portal themes that have a user are deleted. Otherwise one Portal theme
        /// is made user-less first. Example: Portal themes for users 5 and 9 end as a single Portal
        /// theme with no user.
        /// </summary>
        public bool CMP_WebPortal_UpdatePortalType_RemoveNotNullUserId()
        {
            bool success = false;

            //foreach tenant, connect to its database
            List<MappingTenantDatabase> tenantDbMap = _mainDbContext.MappingTenantDatabase.Include(mtd => mtd.Tenant).Include(mtd => mtd.Database).ToList();
            List<Database> tenants = new List<Database>();
            foreach (MappingTenantDatabase map in tenantDbMap)
            {
                tenants.Add(map.Database);
            }

            // For every registered tenant, update referenced records as required
            try
            {
                foreach (Database tenant in tenants)
                {
                    // Connect to the first tenant's database
                    using (FlowsterContext _context = new FlowsterContext(tenant))
                    {
                        if (_context.CustomTheme.Any(x => x.Type == CustomThemeType.Portal && x.UserId == null))
                        {
                            _context.CustomTheme.RemoveRange(_context.CustomTheme.Where(x => x.Type == CustomThemeType.Portal && x.UserId != null));
                            _context.SaveChanges();
                        }
                        else
                        {
                            // Expects at least one Portal theme in each tenant. With none,
                            // FirstOrDefault returns null, the assignment throws, and the catch
                            // logs and rethrows, so later tenants are not processed.
                            _context.CustomTheme.Where(x => x.Type == CustomThemeType.Portal).FirstOrDefault().UserId = default;
                            _context.SaveChanges();

                            // Runs after the save above, so the row just cleared no longer matches
                            // UserId != null and survives the removal.
                            _context.CustomTheme.RemoveRange(_context.CustomTheme.Where(x => x.Type == CustomThemeType.Portal && x.UserId != null));
                            _context.SaveChanges();
                        }

                        // Set per tenant. With no tenants, false is returned.
                        success = true;
                    }
                }
            }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to append 5.3 template to existing portal css", (e.InnerException ?? e));
                throw e;
            }

            return success;
        }

        /// <summary>
        /// Brings each Portal theme's CSS to the current template by inserting or appending
        /// resource fragments. Each step is guarded by a check for a marker string and runs only
        /// when that marker is absent. Changes are saved once per tenant database.
        /// </summary>
        public bool CMP_WebPortal_UpdatePortalTypeCssTemplate()
        {
            bool success = false;

            //foreach tenant, connect to its database
            List<MappingTenantDatabase> tenantDbMap = _mainDbContext.MappingTenantDatabase.Include(mtd => mtd.Tenant).Include(mtd => mtd.Database).ToList();
            List<Database> tenants = new List<Database>();
            foreach (MappingTenantDatabase map in tenantDbMap)
            {
                tenants.Add(map.Database);
            }

            // For every registered tenant, update referenced records as required
            try
            {
                foreach (Database tenant in tenants)
                {
                    // Connect to the first tenant's database
                    using (FlowsterContext _context = new FlowsterContext(tenant))
                    {
                        // Changes are made to the tracked records in memory and written by the
                        // single save after the loop.
                        foreach (CustomTheme record in _context.CustomTheme.Where(x => x.Type == CustomThemeType.Portal))
                        {
                            string theme = record.Style;

                            // .portal-title{} and #starting-login-register-div{ display: none;} portal CSS var
                            if (!theme.ToLower().Contains("--portal-title:"))
                            {
                                // By default the root block goes at the very start of the sheet.
                                int templatePathIndex = 0;
                                int templatefirstPositionOfNewLine = theme.IndexOf(Environment.NewLine);
                                if (templatefirstPositionOfNewLine != -1)
                                {
                                    if (theme.Substring(0, templatefirstPositionOfNewLine).EndsWith("*/"))
                                    {
                                        templatePathIndex = templatefirstPositionOfNewLine + 1;
                                    }
                                }
                                theme = theme.Insert(templatePathIndex, Environment.NewLine + Properties.Resources.CssAppend53Root + Environment.NewLine + Environment.NewLine);
                            }

                            // floating menu
                            if (!theme.ToLower().Contains(".object-selector-custom-design .btn-success"))
                            {
                                // Appends the CssAppend51152Classes fragment at the end when its
                                // marker selector is absent.
                                theme = theme + Environment.NewLine + Environment.NewLine + Properties.Resources.CssAppend51152Classes;
                            }

                            // @media (min-width: 767px)
                            if (!theme.ToLower().Replace(" ", "").Contains("min-width:768px"))
                            {
                                if (!theme.ToLower().Contains(".btn, .userheader-div-a, .userheader-div-text, .navbar-inverse"))
                                {
                                    // When the sheet has an @media block, the fragment goes before
                                    // the last one, so the media rules stay at the end. With no
                                    // @media block, the fragment is appended.
                                    int mediaIndex = theme.LastIndexOf("@media");
                                    if (mediaIndex != -1)
                                    {
                                        theme = theme.Insert(mediaIndex, Properties.Resources.CssAppend53MediaMin768 + Environment.NewLine + Environment.NewLine);
                                    }
                                    else
                                    {
                                        theme = theme + Environment.NewLine + Environment.NewLine + Properties.Resources.CssAppend53MediaMin768;
                                    }
                                }
                            }
                            else
                            {
                                if (!theme.ToLower().Contains(".btn, .userheader-div-a, .userheader-div-text, .navbar-inverse"))
                                {
                                    // should be inserted on the first instance of  @media (min-width: 767px) { to avoid doubling around the style
                                    int mediaIndex = theme.IndexOf("min-width: 768px") + 19;
                                    theme = theme.Insert(mediaIndex, Environment.NewLine + Properties.Resources.CssAppend53MediaMin768NoCondition + Environment.NewLine + Environment.NewLine);
                                }
                            }

                            // @media (max-width: 767px)
                            if (!theme.Replace(" ", "").ToLower().Contains("max-width:767px"))
                            {
                                // Same placement rule for the max-width fragment: before the last
                                // @media, or appended when there is none.
                                int mediaIndex = theme.LastIndexOf("@media");
                                if (mediaIndex != -1)
                                {
                                    theme = theme.Insert(mediaIndex, Properties.Resources.CssAppend53MediaMax767 + Environment.NewLine + Environment.NewLine);
                                }
                                else
                                {
                                    theme = theme + Environment.NewLine + Environment.NewLine + Properties.Resources.CssAppend53MediaMax767;
                                }
                            }

                            if (!theme.ToLower().Contains(".object-selector-custom-design .btn-custom-style"))
                            {
                                // Appends the CssAppend5253Classes fragment when its marker
                                // selector is absent.
                                theme = theme + Environment.NewLine + Environment.NewLine + Properties.Resources.CssAppend5253Classes;
                            }

                            // update record
                            record.Style = theme;
                        }

                        // One save per tenant commits every patched Portal theme.
                        _context.SaveChanges();
                        success = true;
                    }
                }
            }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to append 5.3 template to existing portal css", (e.InnerException ?? e));
                throw e;
            }

            return success;
        }

        public bool CMP_WebPortal_UpdateCustomThemeCss()
        {
            bool success = false;

            //foreach tenant, connect to its database
            List<MappingTenantDatabase> tenantDbMap = _mainDbContext.MappingTenantDatabase.Include(mtd => mtd.Tenant).Include(mtd => mtd.Database).ToList();
            List<Database> tenants = new List<Database>();
            foreach (MappingTenantDatabase map in tenantDbMap)
            {
                tenants.Add(map.Database);
            }

            try
            {
                foreach (Database tenant in tenants)
                {
                    using (FlowsterContext _context = new FlowsterContext(tenant))
                    {
                        foreach (CustomTheme record in _context.CustomTheme.Where(x => x.Type == CustomThemeType.Portal))
                        {
                            string theme = record.Style;

                            // Removing spaces first lets "max-width: 768px" and "max-width:768px"
                            // both count as present.
                            if (!theme.Replace(" ", "").ToLower().Contains("max-width:768px"))
                            {
                                int mediaIndex = theme.LastIndexOf("@media");
                                if (mediaIndex != -1)
                                {
                                    theme = theme.Insert(mediaIndex, Properties.Resources.CssAppend54 + Environment.NewLine + Environment.NewLine);
                                }
                                else
                                {
                                    theme = theme + Environment.NewLine + Environment.NewLine + Properties.Resources.CssAppend54;
                                }
                            }

                            record.Style = theme;
                        }

                        // Saves once per tenant after all its Portal themes are checked.
                        _context.SaveChanges();
                        success = true;
                    }
                }
            }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to append css fragment to custom portal css", (e.InnerException ?? e));
                throw e;
            }

            return success;
        }

        /// <summary>
        /// Get the count of available enterprise Execution Agents on the platform according to the license
        /// </summary>
        /// <returns>An int reflecting the available allotments</returns>
        public int CMP_CheckAvailableExecutionAgents()
        {
            int result = 0;

            try
            {
                // Check the count of allowed EAs in the current license
                int existingEaCount = _tenantDbContext.RuntimeBinding.Count();
                // Reads the license text and the install date synchronously by blocking on Result.
                string licenseData = _settingsService.GetSettingValue(SettingEnum.LicenseBody, 0).Result;
                // The install date must be stored in Constants.DefaultFullDateFormat. Any other
                // shape makes ParseExact throw, which is logged and rethrown.
                DateTime dateLicensed = (DateTime.ParseExact(_settingsService.GetSettingValue(SettingEnum.InstallDate, 0).Result, Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture));
                LicenseInfo currentLicenseData = new LicenseInfo(new FlowsterLicense(licenseData, dateLicensed));
                // Available slots are the licensed maximum minus the existing bindings, floored at
                // zero. Example: MaxExecutionAgents 5 with 3 bindings gives 2; with 6 bindings it
                // gives 0, never a negative number.
                if (currentLicenseData.Status == LicenseStatusEnum.Licensed)
                {
                    int executionAgentsTotal = currentLicenseData.MaxExecutionAgents;
                    result = executionAgentsTotal > existingEaCount ? executionAgentsTotal - existingEaCount : 0;
                }
                // A trial allows one agent: 0 bindings give 1, and any more give 0. Any other
                // status leaves the result at 0.
                if (currentLicenseData.Status == LicenseStatusEnum.Trial)
                {
                    result = 1 > existingEaCount ? 1 - existingEaCount : 0;
                }
            }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to check the available execution agents count", (e.InnerException ?? e));
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Get the Execution Group names from the enterprise tenant database
        /// </summary>
        /// <returns>A list of string containing the Execution Groups, not ids</returns>
        public List<string> CMP_GetExecutionGroups()
        {
            // Returns every group name in the injected tenant database, with duplicates kept as
            // stored.
            try { return _tenantDbContext.RuntimeGroup.Select(x => x.GroupName).ToList(); }
            catch (Exception e)
            {
                _loggingService.LogException("_install: failed to retrieve the Execution groups list from the database", (e.InnerException ?? e));
                throw e;
            }
        }

        /// <summary>
        /// Saves the group and user access entries of a service portal to a file, to be restored after an upgrade
        /// </summary>
        /// <param name="servicePortalId">The database id of the service portal</param>
        /// <param name="localHostname">The local machine name</param>
        /// <param name="portalType">The portal type</param>
        /// <returns>A boolean operation result output</returns>
        public bool CMP_Upgrade_SaveServicePortalSettingsToFile(int servicePortalId, string localHostname, string portalType)
        {
            bool success = false;

            // Prepare name
            string fileName = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Flowster Solutions\Flowster Studio", $"sp_{localHostname}_{portalType}.txt");
            // File.Create needs the folder to exist already. The returned stream is disposed at
            // once so the writes below can open the file.
            if (!File.Exists(fileName)) File.Create(fileName).Dispose();

            // Open and write group settings to file
            string groupSettings = $"ServicePortalGroup:";
            string userSettings = $"ServicePortalUsers:";
            // Disposes the injected tenant context when done, so this call has to come after any
            // other use of that context on this instance.
            using (_tenantDbContext)
            {
                // Group
                foreach (ServicePortalGroup setting in _tenantDbContext.ServicePortalGroup) if (setting.IdServicePortal == servicePortalId) groupSettings += $"{setting.IdGroup};";
                // Example: groups 3 and 7 give "ServicePortalGroup:3;7". The prefix is always
                // present, so the check below always passes and the group line is written even
                // when there are no groups.
                groupSettings = groupSettings.TrimEnd(';');
                if (!string.IsNullOrWhiteSpace(groupSettings))
                {
                    // WriteAllText replaces any earlier content. The user line is then appended,
                    // giving the two-line file the restore expects.
                    File.WriteAllText(fileName, groupSettings + Environment.NewLine);
                }

                // User
                foreach (ServicePortalUser setting in _tenantDbContext.ServicePortalUser) if (setting.IdServicePortal == servicePortalId) userSettings += $"{setting.IdGroupChild},{setting.RestApitoken};";
                // Each user becomes "IdGroupChild,RestApitoken". Example: user 12 with token "abc"
                // and user 15 with an empty token give "ServicePortalUsers:12,abc;15,".
                userSettings = userSettings.TrimEnd(';');
                if (!string.IsNullOrWhiteSpace(userSettings))
                {
                    File.AppendAllText(fileName, userSettings);
                }

                success = true;
            }

            // There is no catch here, so failures reach the caller as exceptions.
            return success;
        }

        /// <summary>
        /// Restores the group and user access entries of a service portal from the file saved before an upgrade
        /// </summary>
        /// <param name="localHostname">The local machine name</param>
        /// <param name="portalType">The portal type</param>
        /// <returns>A boolean operation result output</returns>
        public bool CMP_Upgrade_RestoreServicePortalSettingsFromFile(string localHostname, string portalType)
        {
            bool success = false;

            List<string> groupSettings = new List<string>();
            List<string> userSettings = new List<string>();
            // Same path as CMP_Upgrade_SaveServicePortalSettingsToFile, built from localHostname
            // and portalType, so both calls must pass the same values.
            string fileName = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Flowster Solutions\Flowster Studio", $"sp_{localHostname}_{portalType}.txt");
            // With a missing file, or one with fewer than two lines, both lists stay empty.
            // Nothing is restored, but the method still reports success.
            if (File.Exists(fileName) && File.ReadAllLines(fileName).Count() >= 2)
            {
                // Get data
                foreach (string line in File.ReadAllLines(fileName).ToList())
                {
                    // Example: "ServicePortalGroup:3;7" trimmed and split at ':' gives
                    // "ServicePortalGroup" and "3;7", so the ids are "3" and "7". A bare
                    // "ServicePortalGroup:" trims to one part and is skipped.
                    if (line.Contains("ServicePortalGroup") && line.TrimEnd().TrimEnd(':').Split(':').Count() > 1)
                    {
                        groupSettings = line.TrimEnd().TrimEnd(':').Split(':')[1].TrimEnd(';').Split(';').ToList();
                    }

                    if (line.Contains("ServicePortalUsers") && line.TrimEnd().TrimEnd(':').Split(':').Count() > 1)
                    {
                        userSettings = line.TrimEnd().TrimEnd(':').Split(':')[1].TrimEnd(';').Split(';').ToList();
                    }
                }
            }

            // Disposes the injected tenant context at the end, like the save method.
            using (_tenantDbContext)
            {
                // The portal is found by localHostname inside its Url and by portalType in its
                // name or description. With no match the id is 0, and the restored rows point at
                // 0.
                int servicePortalId =
                    _tenantDbContext.ServicePortal
                    .Where(x => x.Url.ToLower().Contains(localHostname.ToLower()) && (x.Name.ToLower().Contains(portalType.ToLower()) || x.Description.ToLower().Contains(portalType.ToLower()))).Select(x => x.Id).FirstOrDefault();

                if (groupSettings.Count() >= 1)
                {
                    foreach (string id in groupSettings)
                    {
                        // Convert.ToInt32 throws on a non-numeric id. With no catch here, the
                        // exception reaches the caller and the file is kept.
                        ServicePortalGroup entry = new ServicePortalGroup
                        {
                            IdServicePortal = servicePortalId,
                            IdGroup = Convert.ToInt32(id)
                        };

                        // Existing previous servicePortalGroup entry
                        bool isSet = false;
                        // An existing pair of portal id and group id is left alone, so restoring
                        // twice adds no duplicate group rows.
                        foreach (ServicePortalGroup group in _tenantDbContext.ServicePortalGroup)
                        {
                            if (group.IdServicePortal == entry.IdServicePortal && group.IdGroup == entry.IdGroup)
                            {
                                isSet = true;
                            }
                        }

                        if (!isSet) _tenantDbContext.ServicePortalGroup.Add(entry);
                    }

                    _tenantDbContext.SaveChanges();
                }

                if (userSettings.Count() >= 1)
                {
                    foreach (string user in userSettings)
                    {
                        // Example: "12,abc" gives IdGroupChild 12 and token "abc". "15," trims to
                        // "15", which has no comma, so it gets an empty token.
                        ServicePortalUser entry = new ServicePortalUser
                        {
                            IdServicePortal = servicePortalId,
                            IdGroupChild = Convert.ToInt32(user.Split(',')[0]),
                            RestApitoken = user.TrimEnd().TrimEnd(',').Contains(",") ? user.TrimEnd().TrimEnd(',').Split(',')[1] : string.Empty
                        };

                        // Existing previous servicePortalUser entry
                        bool isSet = false;
                        // Existing users are matched by portal id and IdGroupChild only; an
                        // existing entry's token is not updated.
                        foreach (ServicePortalUser usr in _tenantDbContext.ServicePortalUser)
                        {
                            if (usr.IdServicePortal == entry.IdServicePortal && usr.IdGroupChild == entry.IdGroupChild)
                            {
                                isSet = true;
                            }
                        }

                        if (!isSet) _tenantDbContext.ServicePortalUser.Add(entry);
                    }

                    _tenantDbContext.SaveChanges();
                }

                success = true;
            }

            // The file is deleted only after both saves, so a restore that throws leaves it in
            // place for another attempt.
            if (success)
            {
                // if all changes are successful, delete previous file
                try { File.Delete(fileName); }
                catch (Exception) { throw; }
            }

            return success;
        }

        #endregion

        /// <summary>
        /// Parses an inputted URL into it's corresponding hostname and IP address
        /// </summary>
        /// <param name="inputUrl">The inputted URL</param>
        /// <returns>A string representing either the corresponding IP address or hostname depending on what is inputted</returns>
        static string ParseEndpointToHostnameOrIP(string inputUrl)
        {
            string str1 = inputUrl.ToLower().Trim().Replace("http://", string.Empty).Replace("https://", string.Empty);
            string hostnameOrIPAddress = inputUrl;
            // Keeps the text before the first colon. Example: "srv01.corp.local:5001/" gives
            // "srv01.corp.local".
            string str3 = str1.Split(':')[0];
            try
            {
                IPAddress address;
                if (IPAddress.TryParse(str3, out address))
                    hostnameOrIPAddress = str3;
                else
                    hostnameOrIPAddress = str3.Split('.')[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return hostnameOrIPAddress;
        }

    }
}
