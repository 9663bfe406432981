/*
 * Copies workflows, snippets, profiles, schedules, logging views, script folders, scripts and
 * script versions from the local services to another Flowster instance chosen by id. Each transfer
 * action reads the source object locally and clears or remaps fields that point at local ids,
 * groups or users. It then sends the object through a service built for the target from a clone of
 * the session's AppSettings, carrying the instance's GUID, URL, tenant and optionally a staging
 * user's token. GetStagingSnippetsTree walks nested snippet references and gathers their global
 * variables and scripts into the shared TenantModel. Most actions return the id the target
 * assigns, and later calls take such ids as newFolderId, newScriptVersionId or newTimestampId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Infrastructure.Options;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.Staging;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Services.Services;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Options;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        #region StagingHelpers

        /// <summary>
        /// Builds an auth service that talks to the chosen instance rather than the one in the
        /// session settings. The HttpClient selects client certificates manually and accepts the
        /// server certificate only when the platform reports no SSL policy errors.
        /// </summary>
        private async Task<IAuthService> GetStagingAuthService(int instanceId, ISessionService _sessionService, AppSettings appSettings)
        {
            var selInstance = await _instanceService.GetFlowsterInstance(instanceId);
            // Cloning lets ClientHash and RestApiAddress be swapped for the instance's GUID and
            // URL without changing the settings object the caller passed in.
            var instanceAppSettings = appSettings.Clone() as AppSettings;
            instanceAppSettings.ClientHash = selInstance.GUID;
            instanceAppSettings.RestApiAddress = selInstance.URL;
            var handler = new HttpClientHandler();
            handler.ClientCertificateOptions = ClientCertificateOption.Manual;
            handler.ServerCertificateCustomValidationCallback = (HttpRequestMessage message, X509Certificate2 cert, X509Chain chain, System.Net.Security.SslPolicyErrors errors) => { return errors == System.Net.Security.SslPolicyErrors.None; };
            var client = new HttpClient(handler);

            // Only the client, session service, instance service and instance settings are
            // supplied; the other constructor arguments are null.
            var authSvc = new AuthService(null, client, _sessionService, null, null, _instanceService, instanceAppSettings);

            return authSvc;
        }

        /// <summary>
        /// Builds a scripts service for the target instance and tenant, using the same
        /// clone-and-override pattern as GetStagingAuthService. When switchStagingUser is set, the
        /// requests carry that user's stored token instead of the session's own credentials.
        /// </summary>
        private async Task<IScriptsService> GetStagingScriptsService(int instanceId, int tenantId, AppSettings appSettings, string switchStagingUser)
        {
            var selInstance = await _instanceService.GetFlowsterInstance(instanceId);
            var instanceAppSettings = appSettings.Clone() as AppSettings;
            instanceAppSettings.ClientHash = selInstance.GUID;
            instanceAppSettings.RestApiAddress = selInstance.URL;
            instanceAppSettings.TenantId = tenantId;
            if (!string.IsNullOrWhiteSpace(switchStagingUser))
            {
                // The key is lowercased before lookup, so the user names "Admin" and "admin" both
                // read the entry "staginguser_admin".
                var key = "StagingUser_" + switchStagingUser;
                var token = _sessionService.GetValueForKey<JWTToken>(key.ToLower()) as JWTToken;
                // The access token, user name and domain all come from the same stored token, so
                // the three values always describe one staging login.
                instanceAppSettings.AccessToken = token.AccessToken;
                instanceAppSettings.UserName = token.UserName;
                instanceAppSettings.Domain = token.Domain;
            }

            var handler = new HttpClientHandler();
            handler.ClientCertificateOptions = ClientCertificateOption.Manual;
            handler.ServerCertificateCustomValidationCallback = (HttpRequestMessage message, X509Certificate2 cert, X509Chain chain, System.Net.Security.SslPolicyErrors errors) => { return errors == System.Net.Security.SslPolicyErrors.None; };
            var client = new HttpClient(handler);

            var scriptsSvc = new ScriptsService(client, null, instanceAppSettings);

            return scriptsSvc;
        }

        /// <summary>
        /// Builds the tree for one snippet and its nested snippets, and adds their global variables
        /// and scripts to model.SnippetGVs and model.SnippetScripts as a side effect. It returns
        /// null when the display name, a default timestamp or that timestamp's data cannot be
        /// found.
        /// </summary>
        private async Task<SnippetModel> GetStagingSnippetsTree(TenantModel model, IInstanceService restApiSvc, int snippetID)
        {
            var dn = await _taskService.GetWorkflowDisplayName(snippetID);
            if(dn != null)
            {
                // Takes the first version that owns a default timestamp and returns that
                // timestamp. If no version has one, activeWf is null and the method returns null.
                var activeWf = dn.WorkflowVersions.Where(v => v.WorkflowTimestamps.Any(t => t.IsDefault)).Select(v => v.WorkflowTimestamps.FirstOrDefault(t => t.IsDefault)).FirstOrDefault();
                if (activeWf != null)
                {
                    var activeWfTimestamp = await _taskService.GetWorkflowTimestamp(activeWf.Id);
                    if (activeWfTimestamp != null)
                    {
                        var snippetSource = activeWfTimestamp.Source.ToString();
                        // Existence on the target is checked by display name only. The
                        // SnippetModel gets true when the target returns any match.
                        var snippetExists = await restApiSvc.GetMatchingWorkflowSnippets(new List<string> { dn.DisplayName });

                        var snippetModel = new SnippetModel(new WfSnippetDto { Id = dn.IdWorkflowDisplayName, Name = dn.DisplayName, Source = snippetSource }, snippetExists.Any(), null);
                        snippetModel.SnippetTimestamp = activeWfTimestamp;

                        var snippetGVs = await _instanceService.GetTimestampGlobalVariablesById(activeWfTimestamp.Id);
                        // Global variables are merged by name across the whole tree. An existing
                        // entry gains this snippet's label on a new line unless it is already
                        // listed, so Source "A (Snippet)" becomes "A (Snippet)" newline "B
                        // (Snippet)". An unseen name is added with this snippet as its only
                        // source.
                        snippetGVs.ForEach(x =>
                        {
                            var match = model.SnippetGVs.FirstOrDefault(s => s.Variable.Name == x.Name);
                            if (match != null && !match.Source.Contains(dn.DisplayName + " (Snippet)"))
                            {
                                match.Source += Environment.NewLine + dn.DisplayName + " (Snippet)";
                            }
                            else if (match == null)
                            {
                                model.SnippetGVs.Add(new GVModel(x, false, null, dn.DisplayName + " (Snippet)"));
                            }
                        });

                        var snippetScripts = await _scriptsService.GetAllScriptsForTimestamp(activeWfTimestamp.Id);
                        // Scripts are merged the same way as the global variables, keyed by the
                        // script version name, so a script used by several snippets appears once
                        // and lists every snippet that uses it.
                        snippetScripts.ForEach(x =>
                        {
                            var match = model.SnippetScripts.FirstOrDefault(s => s.ScriptVersion.Name == x.Name);
                            if (match != null && !match.Source.Contains(dn.DisplayName + " (Snippet)"))
                            {
                                match.Source += Environment.NewLine + dn.DisplayName + " (Snippet)";
                            }
                            else if (match == null)
                            {
                                model.SnippetScripts.Add(new ScriptModel(x, false, null, dn.DisplayName + " (Snippet)"));
                            }
                        });

                        XmlDocument xmlDoc = new XmlDocument();
                        // Whitespace in the stored source is kept as nodes when the document is
                        // loaded.
                        xmlDoc.PreserveWhitespace = true;
                        xmlDoc.LoadXml(snippetSource);
                        // Only a source that contains an EncryptedData element is decrypted, and
                        // the decryption happens in place in xmlDoc with the key from Globals.
                        // This lets the scan below read the plain activity markup.
                        if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                        {
                            RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
                        }

                        var xDoc = XElement.Load(new XmlNodeReader(xmlDoc));
                        // Matches elements by local name, so WfSnippet is found whatever its
                        // namespace. Each match yields its ID attribute value, or null when the
                        // attribute is absent.
                        var snippetActivities = xDoc.Descendants().Where(d => d.Name.LocalName == "WfSnippet")
                              .Select(x => (x.Attributes().Where(a => a.Name == "ID").Select(a => a.Value)).FirstOrDefault());

                        if (snippetActivities.Any())
                        {
                            foreach (var act in snippetActivities)
                            {
                                // Each nested id goes through int.Parse, so a missing or
                                // non-numeric ID throws. Recursion ends at snippets with no
                                // WfSnippet elements. Null results for unresolved snippets are
                                // still added as children.
                                var innerSnippet = await GetStagingSnippetsTree(model, restApiSvc, int.Parse(act));
                                snippetModel.Children.Add(innerSnippet);
                            }
                        }
                        return snippetModel;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Renders the staging summary partial view for the posted tenant models.
        /// </summary>
        [HttpPost]
        public IActionResult LoadSummary(List<TenantModel> tenantModels)
        {
            return PartialView("../AdminHome/StagedWfSummary", tenantModels);
        }

        public async Task<WorkflowCategoryDto> GetStagingDestinationCategory(int instanceId, int tenantId, int categoryId, string stagingUser)
        {
            // The session's original settings are passed on and stagingUser is forwarded, so the
            // lookup runs against the target instance and tenant.
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);

            var cat = await restApiSvc.GetWorkflowCategoryById(categoryId);
            return cat;
        }


        /// <summary>
        /// Same as GetStagingDestinationCategory, but the category is looked up on the target by
        /// name instead of by id.
        /// </summary>
        public async Task<WorkflowCategoryDto> GetStagingCategoryByName(int instanceId, int tenantId, string categoryName, string stagingUser)
        {
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);

            var cat = await restApiSvc.GetStagingCategoryByName(categoryName);
            return cat;
        }

        /// <summary>
        /// Returns the target's answer on whether another workflow may be created there.
        /// </summary>
        [HttpPost]
        public async Task<bool> CheckStagingWorkflowLimit(int instanceId, int tenantId, string stagingUser)
        {
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);

            var hasWfsLeft = await restApiSvc.CheckWorkflowLimit();
            return hasWfsLeft;
        }

        [HttpPost]
        public async Task<int> TransferWorkflow(int tenantId, int instanceId, int timestampId, WorkflowCategoryDto category, string stagingUser)
        {
            // The screenshot is fetched separately and attached, so it travels with the timestamp
            // to the target.
            var wfTimestamp = await _taskService.GetWorkflowTimestamp(timestampId);
            wfTimestamp.Screenshot = await _taskService.GetWorkflowTimestampScreenshot(timestampId);
            // With a category, IsSnippet follows the category's flag, and the category replaces
            // the timestamp's great-grandparent (Parent.Parent.Parent). Without one, the locally
            // loaded hierarchy is sent unchanged.
            if (category != null)
            {
                if (category.IsSnippetCategory)
                {
                    wfTimestamp.IsSnippet = true;
                }
                else
                {
                    wfTimestamp.IsSnippet = false;
                }
                wfTimestamp.Parent.Parent.Parent = category;
            }

            // The timestamp is converted to UTC before it leaves this server.
            wfTimestamp.Timestamp = wfTimestamp.Timestamp.ToUniversalTime();
            // Local group, user and checkout assignments are replaced with empty lists so that
            // none of them reach the target.
            wfTimestamp.Groups = new List<GroupContainerDto>();
            wfTimestamp.Users = new List<GroupChildDto>();
            wfTimestamp.CheckoutUsers = new List<WorkflowTimestampCheckout>();

            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);

            // Returns the id the target assigns, which callers can use as the timestamp in later
            // transfers.
            var wfId = await restApiSvc.CreateWorkflow(wfTimestamp);
            return wfId;
        }

        [HttpPost]
        public async Task<int> TransferSnippet(int tenantId, int instanceId, int timestampId, string stagingUser)
        {
            var wfTimestamp = await _taskService.GetWorkflowTimestamp(timestampId);
            wfTimestamp.Screenshot = await _taskService.GetWorkflowTimestampScreenshot(timestampId);

            wfTimestamp.Timestamp = wfTimestamp.Timestamp.ToUniversalTime();
            wfTimestamp.Groups = new List<GroupContainerDto>();
            wfTimestamp.Users = new List<GroupChildDto>();
            wfTimestamp.CheckoutUsers = new List<WorkflowTimestampCheckout>();

            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);
            var wfId = await restApiSvc.CreateWorkflow(wfTimestamp);
            return wfId;
        }

        [HttpPost]
        public async Task<bool> TransferProfile(int tenantId, int instanceId, int timestampId, int profileId, string stagingUser)
        {
            // Only the listed fields are copied into a new DTO. TimestampId is the target
            // timestamp passed in, and Date is the current local time, not the profile's original
            // date.
            var profile = await _taskService.GetProfileById(profileId, false);

            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);

            var prof = new WorkflowProfileDto
            {
                CustomGUI = profile.CustomGUI,
                Date = DateTime.Now,
                Name = profile.Name,
                Notes = profile.Notes,
                SerializedXML = profile.SerializedXML,
                TimestampId = timestampId,
                TriggerOnEmpty = profile.TriggerOnEmpty,
                WorkflowName = profile.WorkflowName,
                WorkflowVersion = profile.WorkflowVersion
            };
            var profileId1 = await restApiSvc.SaveProfile(prof);
            return profileId1;
        }

        [HttpPost]
        public async Task<bool> TransferScheduledWf(int tenantId, int instanceId, int timestampId, int scheduledWfId, string stagingUser)
        {
            // The schedule and both its regular and virtual parameter sets are read locally, then
            // attached to the schedule and pointed at the target timestamp.
            var scheduledWfDetails = await _instanceService.GetScheduledWf(scheduledWfId);
            var scheduledParams = await _taskScheduledService.GetScheduleParameters(scheduledWfId);
            var scheduledParamsVirtual = await _taskScheduledService.GetVirtualScheduleParameters(scheduledWfId);

            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);

            scheduledWfDetails.IdWfTimestamp = timestampId;
            scheduledWfDetails.ScheduledParameters = scheduledParams;
            scheduledWfDetails.VirtualScheduledParameters = scheduledParamsVirtual;

            var ignoreRes = await restApiSvc.AddScheduledWf(scheduledWfDetails);
            return ignoreRes;
        }

        [HttpPost]
        public async Task<int> TransferLoggingView(int tenantId, int instanceId, int timestampId, int newTimestampId, string stagingUser)
        {
            try
            {
                var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
                var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);

                var userId = HttpContext.Session.GetInt32("userID") ?? -1;
                var reportingParameters = await ReportingHelper.GetReportingParameters(_inboxService, _reportingService, timestampId, userId);

                var id = await restApiSvc.SaveLoggingView(newTimestampId, reportingParameters);
                return id;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return -1;
        }

        [HttpPost]
        public async Task<bool> LoadStagingProfileForWorkflow(int tenantId, int instanceId, int timestampId, string stagingUser)
        {
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);

            // Returns the target's result for loading a profile for the given timestamp.
            var id = await restApiSvc.LoadProfileForWorkflow(timestampId);
            return id;
        }

        [HttpPost]
        public async Task<int> AddStagingScriptFolder(int tenantId, int instanceId, int folderId, string stagingUser)
        {
            var parentFolder = await _scriptsService.GetFolderById(folderId, false);

            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingScriptsService(instanceId, tenantId, originalAppSettings, stagingUser);

            if (!string.IsNullOrWhiteSpace(parentFolder.ParentId))
            {
                parentFolder.ParentId = await CreateScriptFolderStructureRecursive(restApiSvc, parentFolder.ParentId);
            }

            parentFolder.AssignedAdminGroups = new List<int>();
            var folderId1 = await restApiSvc.AddScriptFolder(parentFolder);
            return folderId1;
        }

        /// <summary>
        /// Recreates a folder's ancestors top-down and returns the target id of the folder named by
        /// parentId, as a string. For parentId "7", where folder 7 has ParentId "3" and folder 3
        /// has "", folder 3 is created with ParentId "". Its new id becomes folder 7's ParentId,
        /// and folder 7's new id is returned. An empty or non-numeric parentId returns an empty
        /// string.
        /// </summary>
        private async Task<string> CreateScriptFolderStructureRecursive(IScriptsService restApiSvc, string parentId)
        {
            var currentId = -1;
            if (!string.IsNullOrWhiteSpace(parentId) && int.TryParse(parentId, out currentId))
            {
                var parentFolder = await _scriptsService.GetFolderById(currentId, false);
                parentFolder.ParentId = await CreateScriptFolderStructureRecursive(restApiSvc, parentFolder.ParentId);
                parentFolder.AssignedAdminGroups = new List<int>();
                var folderId = await restApiSvc.AddScriptFolder(parentFolder);
                return folderId.ToString();
            }
            return string.Empty;
        }

        [HttpPost]
        public async Task<int> AddStagingScriptVersion(int tenantId, int instanceId, ScriptModel scriptModel, int newFolderId, int newScriptVersionId, string stagingUser)
        {
            var parentFolder = await _scriptsService.GetFolderById(scriptModel.ScriptVersion.FolderId, false);

            // Id 0 lets the target assign a new id. FolderId and ScriptId are replaced with the
            // ids the target returned earlier for the folder and the script.
            scriptModel.ScriptVersion.Id = 0;
            scriptModel.ScriptVersion.FolderId = newFolderId;
            scriptModel.ScriptVersion.ScriptId = newScriptVersionId;
            // The timestamp string must match Constants.DefaultFullDateFormat in the invariant
            // culture; otherwise ParseExact throws.
            scriptModel.ScriptVersion.Timestamp = DateTime.ParseExact(scriptModel.ScriptVersionTimestamp, Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture);
            // Group admin assignments are cleared so that no local group ids are sent.
            scriptModel.ScriptVersion.AssignedGroupAdmins = new List<int>();

            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingScriptsService(instanceId, tenantId, originalAppSettings, stagingUser);

            var scriptId = await restApiSvc.AddScriptVersion(scriptModel.ScriptVersion);
            return scriptId;
        }
        [HttpPost]
        public async Task<int> AddStagingScript(int tenantId, int instanceId, ScriptModel scriptModel, int newFolderId, string stagingUser)
        {
            // The script is found among the local folder's scripts by the version's ScriptId. It
            // is then moved to the target folder id and sent with Id 0 so the target assigns a new
            // one.
            var parentFolder = await _scriptsService.GetFolderById(scriptModel.ScriptVersion.FolderId, false);
            var sScript = parentFolder.Scripts.FirstOrDefault(s => s.Id == scriptModel.ScriptVersion.ScriptId);
            sScript.FolderId = newFolderId;
            sScript.Id = 0;

            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingScriptsService(instanceId, tenantId, originalAppSettings, stagingUser);

            var scriptId = await restApiSvc.AddScript(sScript);
            return scriptId;
        }

        [HttpPost]
        public async Task<bool> AddStagingScriptTimestampMapping(int tenantId, int instanceId, int timestampId, int scriptId, string stagingUser)
        {
            // Links a script to a timestamp on the target. Both ids must be ones the target has
            // already returned.
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>(nameof(AppSettings)) as AppSettings;
            var restApiSvc = await GetStagingScriptsService(instanceId, tenantId, originalAppSettings, stagingUser);

            var res = await restApiSvc.AddScriptTimestampMapping(timestampId, scriptId);
            return res;
        }
        #endregion
    }
}
