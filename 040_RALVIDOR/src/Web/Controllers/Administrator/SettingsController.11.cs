/*
 * Handles administrator settings actions for tenant agents, tenant details and staging. The agent
 * and tenant actions pass their input to the injected instance service and wrap its result as
 * JSON. The staging actions read the session's AppSettings and build a service client aimed at
 * another instance, either by its id and a tenant or through a staging user's session token.
 * Through that client they load that instance's tenants and category tree. They also collect this
 * instance's scripts and global variables for a workflow timestamp and flag each one whose name
 * already exists on the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models.Staging;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Mvc;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        /// <summary>
        ///   Gets a list of DB agents (that are not assigned to any tenant)
        /// </summary>
        public async Task<JsonResult> GetUnassignedAgents()
        {
            // Returns whatever list the instance service yields, serialized as JSON with no
            // filtering here.
            var result = await _instanceService.GetUnassignedAgents();
            return new JsonResult(result);
        }

        /// <summary>
        ///   Adds an agent to the tenant-agent mapping
        /// </summary>
        /// <param name = "agentToAdd">Agent to add</param>
        public async Task<JsonResult> AddTenantAgentMapping(RALVIDOR.Flowster.DAL.TenantLibrary.Database.Agents agentToAdd, int tenantId)
        {
            // The mapping is added first and its result is what the client receives.
            var result = await _instanceService.AddTenantAgentMapping(agentToAdd, tenantId);
            // The binding tuple is built from the agent. A null Type becomes 1 as the first
            // element and counts as 0 for the group test. Only Type 3 selects the Linux group. For
            // example, Type null gives (1, "DefaultTenantGroup", ...) and Type 3 gives (3,
            // "DefaultLinuxTenantGroup", ...). This call runs whatever the mapping call returned.
            await _instanceService.InsertRuntimeBinding((agentToAdd.Type ?? 1,
                (agentToAdd.Type ?? 0) == 3 ? "DefaultLinuxTenantGroup" : "DefaultTenantGroup",
                agentToAdd.Endpoint
                , "" //Not implemented
                , "" //Not Implemented
                , "" //Not Implemented
                , "" //Not Implemented
                , tenantId));
            return new JsonResult(result);
        }

        /// <summary>
        ///   Removes an agent from the tenant-agent mapping
        /// </summary>
        /// <param name = "agentId">Agent to remove</param>
        public async Task<JsonResult> RemoveTenantAgentMapping(int agentId, int tenantId, string endpoint)
        {
            // The mapping is removed by agent and tenant id, while the binding is removed by
            // endpoint and tenant id, so the caller must send the endpoint the binding was created
            // with.
            var result = await _instanceService.RemoveTenantAgentMapping(agentId, tenantId);
            await _instanceService.RemoveRuntimeBinding((endpoint, tenantId));
            return new JsonResult(result);
        }

        /// <summary>
        /// Forwards the edited tenant details unchanged and returns the service result as JSON.
        /// </summary>
        public async Task<JsonResult> InformationSaveChanges(RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances.TenantDto tenantDto)
        {
            var result = await _instanceService.InformationSaveChanges(tenantDto);
            return new JsonResult(result);
        }

        /// <summary>
        /// Returns the service's connection test result as JSON. This method adds no error handling
        /// of its own.
        /// </summary>
        public async Task<JsonResult> TestTenantDbConnection(RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances.TenantDto tenantDto)
        {
            var result = await _instanceService.TestTenantDbConnection(tenantDto);
            return new JsonResult(result);
        }

        public async Task<JsonResult> ApplyCentralStoragePath(RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances.TenantDto tenantDto)
        {
            //If null is passed in this will be not updated, set to empty string (below)
            tenantDto.CentralStoragePath = tenantDto.CentralStoragePath ?? string.Empty;
            var result = await _instanceService.ApplyCentralStoragePath(tenantDto);
            return new JsonResult(result);
        }

        /// <summary>
        /// Builds a client for the chosen instance using the tenant id from the current session,
        /// not one passed by the caller.
        /// </summary>
        public async Task<List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances.TenantDto>> GetStagingTenantsForInstance(int id, string stagingUser)
        {
            //Retrieve the instance for it's URL address and GUID (unique identifier)
            var originalAppSettings = _sessionService.GetValueForKey<RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings>("AppSettings") as RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings;

            // When stagingUser is blank, the session's own access token is kept on the cloned
            // settings used for the remote call.
            var restApiSvc = await GetStagingInstanceService(id, originalAppSettings.TenantId, originalAppSettings, stagingUser);

            //Login as super admin and retieve the associated tenants
            return await restApiSvc.LoginBasedAdminTenantDtos(Custom.ConfigurationManager.AppSetting["RestApiOptions:ClientHash"], null);
        }

        /// <summary>
        /// Serves one level of a lazily loaded category tree from a staging instance. A root
        /// request returns the top categories, and any other name returns that category's children.
        /// </summary>
        public async Task<JsonResult> GetStagingDestinationCategoriesTree(int instanceId, int tenantId, string name, string parentName, string stagingUser)
        {
            #region Variables

            var originalAppSettings = _sessionService.GetValueForKey<RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings>("AppSettings") as RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings;

            // The client is built outside the try block below, so failures while building it are
            // not turned into an empty list.
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);

            // Both names have HTML stripped before use, and name is then sent to the remote
            // category query.
            name = StringHelper.StripHTML(name);
            parentName = StringHelper.StripHTML(parentName);
            #endregion

            #region Initiate Tree
            try
            {
                // "#" or a blank name asks for the top level, which is requested with an empty
                // category name.
                if (name == "#" || string.IsNullOrWhiteSpace(name))
                {
                    // Each node carries its category id as a string and is marked not loaded, so
                    // the tree reports it as unexpanded. Top-level items keep the order the
                    // service returns.
                    var categoryTreeItems = (await restApiSvc.GetCategories("")).Select(a => new RALVIDOR.Flowster.Web.Models.WorkflowTreeModels.WorkflowCategoryTreeItem()
                    {
                        ParentId = a.ParentId,
                        Text = a.Name,
                        Name = a.Name,
                        Id = a.IdCategory + "",
                        Description = a.Description,
                        OrderIndex = a.OrderIndex,
                        State = new RALVIDOR.Flowster.Web.Models.JSAttribute()
                        {
                            Loaded = false
                        }
                    }).ToList();
                    return new JsonResult(categoryTreeItems);
                }
                else
                {
                    var members = new List<RALVIDOR.Flowster.Web.Models.WorkflowTreeModels.WorkflowBaseTreeItem>();
                    // Child categories are sorted by OrderIndex before mapping. The field mapping
                    // matches the root branch.
                    var categoriesTree = (await restApiSvc.GetCategories(name)).OrderBy(a => a.OrderIndex).Select(a => new RALVIDOR.Flowster.Web.Models.WorkflowTreeModels.WorkflowCategoryTreeItem() { Text = a.Name, Name = a.Name, Description = a.Description, ParentId = a.ParentId, State = new RALVIDOR.Flowster.Web.Models.JSAttribute() { Loaded = false }, Id = a.IdCategory + "", OrderIndex = a.OrderIndex });
                    members.AddRange(categoriesTree);
                    return new JsonResult(members);
                }
            }
            catch (Exception)
            {
                // Any exception from the category query or the mapping yields an empty list, so
                // the tree shows no children instead of an error.
                return new JsonResult(new List<RALVIDOR.Flowster.Web.Models.WorkflowTreeModels.WorkflowBaseTreeItem>());
            }
            #endregion
        }

        /// <summary>
        /// Returns the posted model with Snippets filled in, one tree per snippet of the workflow
        /// timestamp.
        /// </summary>
        [HttpPost]
        public async Task<TenantModel> GetStagingSnippets(TenantModel model)
        {
            var originalAppSettings = _sessionService.GetValueForKey<RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings>("AppSettings") as RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings;

            //Get the current/mapping workflow object(s)
            var currentWfSnippets = await _taskService.GetSnippetsForWorkflow(model.TimestampId);
            var restApiSvc = await GetStagingInstanceService(model.InstanceId, model.TenantId, originalAppSettings, model.StagingUser);
            var snippets = new List<SnippetModel>();
            foreach (var item in currentWfSnippets)
            {
                // Snippets are fetched one at a time, in the order the task service returned them,
                // over the same staging client.
                snippets.Add(await GetStagingSnippetsTree(model, restApiSvc, item.Id));
            }
            model.Snippets = snippets;
            return model;
        }

        /// <summary>
        /// Merges this instance's scripts for the timestamp with the snippet scripts on the model,
        /// then flags those whose names already exist on the staging instance.
        /// </summary>
        [HttpPost]
        public async Task<TenantModel> GetStagingScripts(TenantModel model)
        {
            var originalAppSettings = _sessionService.GetValueForKey<RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings>("AppSettings") as RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings;

            //Get the current/mapping workflow object(s)
            var currentWfScripts = await _scriptsService.GetAllScriptsForTimestamp(model.TimestampId);
            var restApiSvc = await GetStagingInstanceService(model.InstanceId, model.TenantId, originalAppSettings, model.StagingUser);
            var scripts = new List<ScriptModel>();
            foreach (var item in currentWfScripts)
            {
                // Local scripts are wrapped with false and null as the second and third arguments
                // and the model's file name.
                scripts.Add(new ScriptModel(item,false,null,model.FileName));
            }
            // For each snippet script, a same-named script whose Source lacks the snippet's Source
            // gets it appended on a new line. For example, Source "A" plus "B" gives "A", newline,
            // "B". Names not found are added as new entries.
            model.SnippetScripts.ForEach(x =>
            {
                var existing = scripts.FirstOrDefault(g => g.ScriptVersion.Name == x.ScriptVersion.Name);
                if (existing != null && !existing.Source.Contains(x.Source))
                {
                    existing.Source = existing.Source + Environment.NewLine + x.Source;
                }
                else
                {
                    scripts.Add(x);
                }
            });
            // Only names are sent to the staging instance, and it returns the scripts it already
            // has under those names.
            model.MatchingScripts = await restApiSvc.GetMatchingScripts(scripts.Select(x => x.ScriptVersion.Name).ToList());
            // Sets Conflict on each script in place when the staging instance returned a script
            // with the same name.
            model.Scripts = scripts.Select(x =>
            {
                x.Conflict = model.MatchingScripts.Any(m => m.Name == x.ScriptVersion.Name);
                return x;
            }).ToList();
            return model;
        }

        /// <summary>
        /// Reads profiles from this instance only. No staging client is built.
        /// </summary>
        public async Task<List<ProfileModel>> GetStagingProfiles(TenantModel model)
        {
            // The workflow name arrives HTML-encoded and is decoded before lookup, so "A&amp;B" is
            // queried as "A&B".
            var wfName = System.Net.WebUtility.HtmlDecode(model.WfName);
            //Get the current/mapping workflow object(s)
            var currentWfProfiles = await _taskService.GetProfilesForWorkflow(wfName, model.WfVersion, false);
            var result = currentWfProfiles.Select(x => new ProfileModel(x)).ToList();
            return result;
        }

        /// <summary>
        /// Loads this instance's scheduled workflows for the timestamp and wraps each in a
        /// ScheduledWfModel.
        /// </summary>
        public async Task<List<ScheduledWfModel>> GetStagingScheduledWfs(TenantModel model)
        {
            //Get the current/mapping workflow object(s)
            var currentScheduledWfs = await _taskScheduledService.GetTimestampsScheduledAll(model.TimestampId);
            var result = currentScheduledWfs.Select(x => new ScheduledWfModel(x)).ToList();
            return result;
        }

        public async Task<TenantModel> GetStagingGVs(TenantModel model)
        {
            var originalAppSettings = _sessionService.GetValueForKey<RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings>("AppSettings") as RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings;

            var currentWfGVs = await _instanceService.GetTimestampGlobalVariablesById(model.TimestampId);

            var restApiSvc = await GetStagingInstanceService(model.InstanceId, model.TenantId, originalAppSettings, model.StagingUser);

            // Union then DistinctBy keeps the first entry for each variable name. Local variables
            // come first, so a local variable wins over a snippet variable with the same name.
            var gvs = currentWfGVs.Select(x => new GVModel(x,false,null,model.FileName))
                .Union(model.SnippetGVs).DistinctBy(x => x.Variable.Name).ToList();
            // A kept entry that is the snippet variable itself already contains its own Source and
            // is left as is. A local entry gets the snippet's Source appended, and so does each of
            // its children.
            model.SnippetGVs.ForEach(x =>
            {
                var existing = gvs.FirstOrDefault(g => g.Variable.Name == x.Variable.Name);
                if (existing != null && !existing.Source.Contains(x.Source))
                {
                    existing.Source = existing.Source + Environment.NewLine + x.Source;
                    existing.Children.ForEach(a => a.Source = a.Source + Environment.NewLine + x.Source);
                }
            });
            // Matches are looked up on the staging instance by variable name.
            model.MatchingGVs = await restApiSvc.GetMatchingGlobalVariables(gvs.Select(x => x.Variable.Name).ToList());
            // Attribute names are flattened from every variable that has attributes. Variables
            // with null Attributes are skipped before SelectMany.
            model.MatchingGVAttributes = await restApiSvc.GetMatchingGVAttributes(gvs.Where(x => x.Variable.Attributes != null).SelectMany(x => x.Variable.Attributes?.Select(a => a.Name)).ToList());
            model.GlobalVariables = gvs.Select(x =>
            {
                x.Conflict = model.MatchingGVs.Any(m => m.Name == x.Variable.Name);
                // Each child is flagged if any matching attribute shares its name, whichever
                // variable that attribute belongs to.
                x.Children.ForEach(a => a.Conflict = model.MatchingGVAttributes.Any(m => m.Name == a.Attribute.Name));
                return x;
            }).ToList();
            return model;
        }

        /// <summary>
        /// Returns the success flag and message from the staging instance's logon call as they are.
        /// </summary>
        public async Task<(bool Success, string Message)> LoginStagingUser(int instanceId, string user, string password)
        {
            var originalAppSettings = _sessionService.GetValueForKey<RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings>("AppSettings") as RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings;

            var restApiSvc = await GetStagingAuthService(instanceId, _sessionService, originalAppSettings);

            return await restApiSvc.LogonStagingUser(user, password);
        }

        /// <summary>
        /// Builds an instance service aimed at another instance. It looks up the instance's URL and
        /// GUID locally, clones the given settings, and sets the address, client hash and tenant on
        /// the clone. A new HttpClient with manual client certificates is created on each call.
        /// </summary>
        private async Task<IInstanceService> GetStagingInstanceService(int instanceId, int tenantId, RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings appSettings, string switchStagingUser)
        {
            //Retrieve the instance for it's URL address and GUID (unique identifier)
            var selInstance = await _instanceService.GetFlowsterInstance(instanceId);
            var instanceAppSettings = appSettings.Clone() as RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings;
            instanceAppSettings.ClientHash = selInstance.GUID;
            instanceAppSettings.RestApiAddress = selInstance.URL;
            instanceAppSettings.TenantId = tenantId;
            // When a staging user is named, that user's stored token replaces the access token,
            // user name and domain on the cloned settings.
            if (!string.IsNullOrWhiteSpace(switchStagingUser))
            {
                // The session key is lower-cased, so user "Admin" reads "staginguser_admin".
                var key = "StagingUser_" + switchStagingUser;
                var token = _sessionService.GetValueForKey<RALVIDOR.Flowster.Web.Infrastructure.Models.JWTToken>(key.ToLower()) as RALVIDOR.Flowster.Web.Infrastructure.Models.JWTToken;
                instanceAppSettings.AccessToken = token.AccessToken;
                instanceAppSettings.UserName = token.UserName;
                instanceAppSettings.Domain = token.Domain;
            }
            var handler = new System.Net.Http.HttpClientHandler
            {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual
            };

            var client = new System.Net.Http.HttpClient(handler);

            var instanceSvc = new RALVIDOR.Flowster.Web.Services.Services.InstanceService(client, null, instanceAppSettings);
            return instanceSvc;
        }

        /// <summary>
        /// Follows the same steps as GetStagingInstanceService, including the staging user token
        /// swap, but returns a GVService built from the cloned settings.
        /// </summary>
        private async Task<IGVService> GetStagingGVService(int instanceId, int tenantId, RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings appSettings, string switchStagingUser)
        {
            //Retrieve the instance for it's URL address and GUID (unique identifier)
            var selInstance = await _instanceService.GetFlowsterInstance(instanceId);
            var instanceAppSettings = appSettings.Clone() as RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings;
            instanceAppSettings.ClientHash = selInstance.GUID;
            instanceAppSettings.RestApiAddress = selInstance.URL;
            instanceAppSettings.TenantId = tenantId;
            if (!string.IsNullOrWhiteSpace(switchStagingUser))
            {
                var key = "StagingUser_" + switchStagingUser;
                var token = _sessionService.GetValueForKey<RALVIDOR.Flowster.Web.Infrastructure.Models.JWTToken>(key.ToLower()) as RALVIDOR.Flowster.Web.Infrastructure.Models.JWTToken;
                instanceAppSettings.AccessToken = token.AccessToken;
                instanceAppSettings.UserName = token.UserName;
                instanceAppSettings.Domain = token.Domain;
            }
            var handler = new System.Net.Http.HttpClientHandler
            {
                ClientCertificateOptions = System.Net.Http.ClientCertificateOption.Manual
            };

            var client = new System.Net.Http.HttpClient(handler);

            var gvSvc = new RALVIDOR.Flowster.Web.Services.Services.GVService(client, null, instanceAppSettings);
            return gvSvc;
        }
    }
}
