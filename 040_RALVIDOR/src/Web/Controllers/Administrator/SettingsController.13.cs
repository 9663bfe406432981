/*
 * Handles administrator requests that copy scripts, global variable folders, variables, attributes
 * and timestamp state into a staging setting, and requests that read, edit, add and export scripts
 * in the current setting. The staging actions read AppSettings from the session service and pass
 * it, with the instance, tenant and staging user, to GetStagingScriptsService,
 * GetStagingInstanceService or GetStagingGVService. They then make their calls on the service
 * returned, often after overwriting ids on the incoming model with ids matched from the original
 * setting, and return the bool from the final call. Script tree actions read
 * IsUserSuperAdminOrMaster, userID and AdminGroupsForUser from the HTTP session to choose between
 * unfiltered and per-user service calls, and shape the results with ToJstreeList. Export actions
 * serialize service results with Json.NET and return them as a UTF-8 file download.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Models.ScriptTreeModels;
using RALVIDOR.Flowster.Web.Models.Staging;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Newtonsoft.Json;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        /// <summary>
        /// Will Toggle the Script IsActive
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="instanceId">Instance Id</param>
        /// <param name="scriptId">Script ID</param>
        /// <param name="stagingUser">Username</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> ToggleStagingScriptActive(int tenantId, int instanceId, int scriptId, string stagingUser)
        {
            // The session copy of AppSettings belongs to the original setting; because of the "as"
            // cast it is null if the stored value is not an AppSettings.
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            // Every later call in this method goes to the service returned here, built from the
            // instance, tenant, session settings and staging user.
            var restApiSvc = await GetStagingScriptsService(instanceId, tenantId, originalAppSettings, stagingUser);

            // get the script from the staging setting, so we can ensure it's folderId/ScriptId is the same and does not change
            CScriptVersionDto script = await restApiSvc.GetScriptVersion(scriptId);
            // The version read back from staging is what gets toggled, and the service's bool is
            // returned unchanged.
            bool result = await restApiSvc.ToggleScriptVersionActive(script);
            return result;
        }

        /// <summary>
        /// Will Edit the Script taken from the Original Setting to a Staging Setting
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="instanceId">Instance ID</param>
        /// <param name="scriptModel">Script to Update</param>
        /// <param name="matchingScript">Original ScriptVersion so we can check that it's folderid and versionid does not change</param>
        /// <param name="stagingUser">Username</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> EditStagingScript(int tenantId, int instanceId,
            ScriptModel scriptModel, CScriptVersionDto matchingScript, string stagingUser)
        {
            // Same setup as the toggle action: session AppSettings plus instance, tenant and user
            // select the staging scripts service.
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            var restApiSvc = await GetStagingScriptsService(instanceId, tenantId, originalAppSettings, stagingUser);

            // The incoming model's id, folder id and script id are replaced with those of
            // matchingScript, so the edit lands on that existing staging record and cannot move it
            // to another folder or script.
            scriptModel.ScriptVersion.Id = matchingScript.Id;
            scriptModel.ScriptVersion.FolderId = matchingScript.FolderId;
            scriptModel.ScriptVersion.ScriptId = matchingScript.ScriptId;
            // The timestamp is the web server's local time at the moment of the edit, not a value
            // taken from the request.
            scriptModel.ScriptVersion.Timestamp = DateTime.Now;

            // clear these out is they are not empty, or they'll override what's in the original
            scriptModel.ScriptVersion.AssignedGroupAdmins = new List<int>();

            // Only the ScriptVersion part of the model is sent to staging; the rest of ScriptModel
            // is not used here.
            bool result = await restApiSvc.EditScriptVersion(scriptModel.ScriptVersion);
            return result;
        }

        /// <summary>
        /// Will Add a Staging Global Variable Folder
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="instanceId">Instance ID</param>
        /// <param name="gvModel"></param>
        /// <param name="stagingUser"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> AddStagingGlobalVariableFolder(int tenantId, int instanceId, GVModel gvModel, string stagingUser)
        {
            // find the folder id based on the name from the original setting, because this could be different
            var parentFolder = await _gvService.GetGVFolderByName(gvModel.Variable.FolderName);

            // The folder was already looked up through _gvService before this line; the staging
            // service is built only after that lookup.
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);

            // Clearing AssignedAdminGroups means the folder is added to staging with none of the
            // original's admin group assignments.
            parentFolder.AssignedAdminGroups = new List<int>();

            // Ancestors are created first only when the folder has a non-blank parent name, so the
            // folder itself is added after them.
            if (!String.IsNullOrWhiteSpace(parentFolder.ParentName))
            {
                // this will recursively create parents
                await CreateGVFolderStructureRecursive(restApiSvc, parentFolder.ParentName);
            }

            // The folder object sent is the one read from the original setting, with its admin
            // groups cleared.
            bool result = await restApiSvc.AddGlobalVariableFolder(parentFolder);
            return result;
        }

        /// <summary>
        /// Recursively Created a Global Variables Folder
        /// </summary>
        /// <param name="restApiSvc"></param>
        /// <param name="parentName"></param>
        /// <returns></returns>
        private async Task<string> CreateGVFolderStructureRecursive(IInstanceService restApiSvc, string parentName)
        {
            // A null, empty or whitespace name stops the recursion and yields an empty string,
            // which is also what the outermost call receives when the chain ends.
            if (!String.IsNullOrWhiteSpace(parentName))
            {
                // Each ancestor is looked up by name through _gvService and gets its admin group
                // list emptied before it is sent to staging.
                var parentFolder = await _gvService.GetGVFolderByName(parentName);
                parentFolder.AssignedAdminGroups = new List<int>();

                // Recursing before the add call means the topmost ancestor is added first and each
                // level is added after the levels above it. The folder's ParentName is overwritten
                // with whatever the deeper call returned.
                parentFolder.ParentName = await CreateGVFolderStructureRecursive(restApiSvc, parentFolder.ParentName);
                await restApiSvc.AddGlobalVariableFolder(parentFolder);

                // The value returned is the ParentName just stored on this folder, so each level
                // hands its caller the result of the level above.
                return parentFolder.ParentName;
            }
            return String.Empty;
        }

        /// <summary>
        /// Will Add a Global Variable from Staging based on the Original Setting
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="instanceId">Instance ID</param>
        /// <param name="gvModel"></param>
        /// <param name="stagingUser">Username</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> AddStagingGlobalVariable(int tenantId, int instanceId, GVModel gvModel, string stagingUser)
        {
            gvModel.Variable.Id = 0; // This is the global variable Id, but it needs to be 0

            // The staging instance service is used for variables, not the GV service used for
            // attributes.
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);
            // The variable is sent as the key of a KeyValuePair whose value is an empty list, so
            // no group ids go with it.
            bool result = await restApiSvc.AddGlobalVariable(new KeyValuePair<CVariableDto, List<int>>(gvModel.Variable, new List<int>()));
            return result;
        }

        /// <summary>
        /// Will Edit a Global Variable in Staging based on the Original Setting
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="instanceId">Instance ID</param>
        /// <param name="gvModel"></param>
        /// <param name="matchingGVId">Id of the Global Variable Based on the Original Setting</param>
        /// <param name="stagingUser">Username</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> EditStagingGlobalVariable(int tenantId, int instanceId, GVModel gvModel, int matchingGVId, string stagingUser)
        {
            // Assign the ID based on the original setting
            gvModel.Variable.Id = matchingGVId;

            // The id was overwritten before the service is built, so the edit targets the staging
            // variable that matches the original.
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);
            bool result = await restApiSvc.EditGlobalVariable(gvModel.Variable);
            return result;
        }

        /// <summary>
        /// Will Edit a GV Attribute in Staging Based on the Original Setting
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="instanceId">Insance ID</param>
        /// <param name="gvAttModel"></param>
        /// <param name="matchingGvId">Matching Global Variable ID based on the Original Setting</param>
        /// <param name="matchingGVAttId">Matching Global Variabe Attribute ID based on the Original Setting</param>
        /// <param name="stagingUser">Username</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> EditStagingGVAttribute(int tenantId, int instanceId, GVAttributeModel gvAttModel, int matchingGvId, int matchingGVAttId, string stagingUser)
        {
            // Assign the ID's based on the original setting
            gvAttModel.Attribute.ID = matchingGVAttId;
            // IdGvVariable ties the attribute to the staging variable matched from the original
            // setting, replacing whatever id the model carried.
            gvAttModel.Attribute.IdGvVariable = matchingGvId;

            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            // Attributes go through the staging GV service rather than the instance service.
            var restApiSvc = await GetStagingGVService(instanceId, tenantId, originalAppSettings, stagingUser);

            // IsUserSuperAdminOrMaster is read as a JSON bool and AdminGroupsForUser as a raw
            // string; both pass to the service unchanged.
            bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            var groupIds = HttpContext.Session.GetString("AdminGroupsForUser");

            // matchingGVAttId is sent twice: as the first argument and as the DTO Id assigned from
            // it above. The DTO is built field by field from the model's Attribute.
            bool result = await restApiSvc.EditGVAttribute(matchingGVAttId, new GVAttributeDto()
            {
                Description = gvAttModel.Attribute.Description,
                Id = gvAttModel.Attribute.ID,
                IdGlobalVariable = gvAttModel.Attribute.IdGvVariable,
                Name = gvAttModel.Attribute.Name,
                Type = gvAttModel.Attribute.Type,
                Value = gvAttModel.Attribute.Value
            }, isSuperAdminOrMaster, groupIds);
            return result;
        }

        /// <summary>
        /// Will Add a GV Attribute in Staging Based on the Original Setting
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="instanceId">Instance ID</param>
        /// <param name="gvAttModel"></param>
        /// <param name="matchingGvId">Matching Global Variable ID based on the Original Setting</param>
        /// <param name="stagingUser">Username</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> AddStagingGVAttribute(int tenantId, int instanceId, GVAttributeModel gvAttModel, int matchingGvId, string stagingUser)
        {
            // Only the parent variable id is remapped here; the attribute's own Id is sent as the
            // model carries it.
            gvAttModel.Attribute.IdGvVariable = matchingGvId;

            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            // The session flags below are read after the service is built, in the same way as in
            // the edit action.
            var restApiSvc = await GetStagingGVService(instanceId, tenantId, originalAppSettings, stagingUser);

            bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            var groupIds = HttpContext.Session.GetString("AdminGroupsForUser");

            // IdGlobalVariable comes straight from matchingGvId, matching the value written onto
            // the model above.
            bool result = await restApiSvc.AddGVAttribute(new GVAttributeDto()
            {
                Description = gvAttModel.Attribute.Description,
                Id = gvAttModel.Attribute.ID,
                IdGlobalVariable = matchingGvId,
                Name = gvAttModel.Attribute.Name,
                Type = gvAttModel.Attribute.Type,
                Value = gvAttModel.Attribute.Value
            }, isSuperAdminOrMaster, groupIds);
            return result;
        }

        /// <summary>
        /// Will Make a Timestamp Active based on the Original Setting Timestamp ID
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="instanceId">Instance ID</param>
        /// <param name="timestampId">Original Setting Timestamp ID</param>
        /// <param name="stagingUser">Username</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> MakeStagingTimestampActive(int tenantId, int instanceId, int timestampId, string stagingUser)
        {
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);
            // timestampId is passed as given; no id mapping from the original setting happens in
            // this method.
            bool result = await restApiSvc.MakeTimestampActive(timestampId);
            return result;
        }

        /// <summary>
        /// Will Repair the Broken Links to Snippets for all the Timestamps in the Staging Setting
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="instanceId">Instance ID</param>
        /// <param name="ids">Timestamp Ids</param>
        /// <param name="stagingUser">Username</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> RepairStagingBrokenLinksToSnippets(int tenantId, int instanceId, List<int> ids, string stagingUser)
        {
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);
            // ids is passed straight through as the timestamp ids to repair, including when the
            // list is empty.
            bool result = await restApiSvc.RepairBrokenLinksToSnippets(ids);
            return result;
        }


        /// <summary>
        /// Will Create the Cache for Users in Staging
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="instanceId">Instance ID</param>
        /// <param name="stagingUser">Username</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> CreateStagingCacheForUsers(int tenantId, int instanceId, string stagingUser)
        {
            var originalAppSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
            var restApiSvc = await GetStagingInstanceService(instanceId, tenantId, originalAppSettings, stagingUser);
            // Apart from the values used to build the service, the call takes no input; the
            // service's bool is returned.
            bool result = await restApiSvc.CreateCacheForUsers();
            return result;
        }


        #region scripts

        /// <summary>
        /// Builds jsTree items for one level of the script tree: child folders of id, plus the
        /// scripts in id unless onlyFolders is set. With the default id of -1, only folders are
        /// returned.
        /// </summary>
        public async Task<JsonResult> GetScriptsFoldersTree(int id = -1, bool showOnlyActive = false, bool onlyFolders = false)
        {
            var isSuperOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            // A missing userID in session becomes -1, which is still passed to the per-user
            // service calls.
            var userId = HttpContext.Session.GetInt32("userID") ?? -1;
            var groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
            var resultList = new List<ScriptBaseJSTreeItem>();

            // Super admins and masters get unfiltered folders and scripts; other users get results
            // filtered by their user id, with folders also filtered by their admin groups.
            if (isSuperOrMaster)
            {
                var result = await _scriptsService.GetScriptFolders(id);
                // Folder items are cast to ScriptBaseJSTreeItem so script items can be appended to
                // the same list.
                resultList = (result.ToJstreeList()).Cast<ScriptBaseJSTreeItem>().ToList();
                // Example: id = 7 with onlyFolders false returns folder 7's subfolders followed by
                // its scripts; id = -1 returns folders only.
                if (!onlyFolders && id != -1)
                {
                    var resultScripts = await _scriptsService.GetScriptsTree(id, showOnlyActive);
                    var resultScriptsList =
                        (resultScripts.ToJstreeList()).Cast<ScriptBaseJSTreeItem>().ToList();
                    resultList.AddRange(resultScriptsList);
                }
                return new JsonResult(resultList);
            }
            else
            {
                // Folders are filtered by user id and the session's admin group string.
                var result = await _scriptsService.GetScriptFoldersForUser(userId, id, groupIds);
                resultList = (result.ToJstreeList()).Cast<ScriptBaseJSTreeItem>().ToList();

                if (!onlyFolders && id != -1)
                {
                    // Scripts are filtered by user id only; groupIds is not passed here.
                    var resultScripts = await _scriptsService.GetScriptsTreeForUser(userId, id, showOnlyActive);
                    var resultScriptsList =
                        (resultScripts.ToJstreeList()).Cast<ScriptBaseJSTreeItem>().ToList();
                    resultList.AddRange(resultScriptsList);
                }
                return new JsonResult(resultList);
            }
        }

        /// <summary>
        /// Lists the versions of one script as jsTree items, using the per-user service call unless
        /// the session marks the user as super admin or master.
        /// </summary>
        public async Task<JsonResult> GetScriptsTree(int folderId, int scriptId)
        {
            var isSuperOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            var userId = HttpContext.Session.GetInt32("userID") ?? -1;
            if (isSuperOrMaster)
            {
                var result = await _scriptsService.GetVersionsTree(folderId, scriptId);
                var resultList = result.ToJstreeList();
                return new JsonResult(resultList);
            }
            else
            {
                var result = await _scriptsService.GetVersionsTreeForUser(userId, folderId, scriptId);
                var resultList = result.ToJstreeList();
                return new JsonResult(resultList);
            }
        }

        /// <summary>
        /// Uses the unfiltered versions call without checking session rights, then keeps only
        /// active versions in memory before ToJstreeList.
        /// </summary>
        public async Task<JsonResult> GetActiveScriptsTree(int folderId, int scriptId)
        {
            var result = await _scriptsService.GetVersionsTree(folderId, scriptId);
            var resultList = result.Where(x => x.IsActive).ToList().ToJstreeList();
            return new JsonResult(resultList);
        }

        public async Task<JsonResult> EditScript(CScriptDto script)
        {
            bool result = await _scriptsService.EditScript(script);
            return new JsonResult(result);
        }
        public async Task<JsonResult> EditScriptVersionRights(int scriptVersionId, List<int> assignedGroupAdmins)
        {
            // The version id and group list are passed to the service as a single tuple.
            bool result = await _scriptsService.EditScriptVersionRights((scriptVersionId, assignedGroupAdmins));
            return new JsonResult(result);
        }
        public async Task<JsonResult> EditScriptFolderRights(int folderId, List<int> assignedGroupAdmins)
        {
            // The folder id and group list go to the service as one tuple, in the same way as for
            // version rights.
            bool result = await _scriptsService.EditScriptFolderRights((folderId, assignedGroupAdmins));
            return new JsonResult(result);
        }

        public async Task<JsonResult> EditFolderScript(int id, ScriptFolderInfoVM folder)
        {
            // The id from the request overrides any Id inside the folder object, and is also
            // passed separately.
            folder.Id = id;
            bool result = await _scriptsService.EditScriptFolder(id, folder);
            return new JsonResult(result);
        }

        public async Task<JsonResult> EditScriptVersion(CScriptVersionDto script)
        {
            // Timestamp is set to server local time on every edit.
            script.Timestamp = DateTime.Now;
            // The object form of the admin group assignments is replaced with an empty list before
            // the version is sent.
            script.AssignedAdminGroupsObj = new List<GroupContainerDto>();
            bool result = await _scriptsService.EditScriptVersion(script);
            return new JsonResult(result);
        }

        public async Task<JsonResult> EditScriptActiveToggle(CScriptVersionDto script)
        {
            // The toggle action also stamps server local time but leaves the group assignments as
            // received.
            script.Timestamp = DateTime.Now;
            bool result = await _scriptsService.EditScriptActiveToggle(script);
            return new JsonResult(result);
        }

        public async Task<JsonResult> AddScriptFolder(CScriptFolderDto folder)
        {
            // Super admins and masters add the folder with the groups as sent; other users also
            // get their own admin group appended.
            var isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");

            if (!isSuperAdminOrMaster)
            {
                var shortUserName = HttpContext.Session.GetString("shortUsername");
                var domain = HttpContext.Session.GetString("domain");
                // Groups are looked up from the session's short username and domain; the first
                // group of type AdminGroup is used.
                var userGroups = await _userService.GetGroupsForUser(shortUserName, true, domain);
                var adminGroupForUser = userGroups.FirstOrDefault(x => x.GroupType == GroupTypeEnum.AdminGroup);
                // A null AssignedAdminGroups list is replaced with a new one, so the append always
                // has a list to add to.
                folder.AssignedAdminGroups = folder.AssignedAdminGroups ?? new List<int>();
                folder.AssignedAdminGroups.Add(adminGroupForUser.Id);
            }

            // A null description is stored as an empty string.
            folder.Description = folder.Description ?? "";

            // The service returns an int, which is sent back as JSON.
            int result = await _scriptsService.AddScriptFolder(folder);
            return new JsonResult(result);
        }
        public async Task<JsonResult> AddScriptVersion(CScriptVersionDto version)
        {
            var isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");

            if (!isSuperAdminOrMaster)
            {
                var shortUserName = HttpContext.Session.GetString("shortUsername");
                var domain = HttpContext.Session.GetString("domain");
                // Same rule as for folders: a non-super user's first admin group is appended to
                // the version's assigned admins.
                var userGroups = await _userService.GetGroupsForUser(shortUserName, true, domain);
                var adminGroupForUser = userGroups.FirstOrDefault(x => x.GroupType == GroupTypeEnum.AdminGroup);
                version.AssignedGroupAdmins = version.AssignedGroupAdmins ?? new List<int>();
                version.AssignedGroupAdmins.Add(adminGroupForUser.Id);
            }

            // The new version's timestamp is server local time when it is added.
            version.Timestamp = DateTime.Now;

            int result = await _scriptsService.AddScriptVersion(version);
            return new JsonResult(result);
        }

        public async Task<JsonResult> AddScript(CScriptDto script)
        {
            // The script is added exactly as received, with no session or group handling.
            int result = await _scriptsService.AddScript(script);
            return new JsonResult(result);
        }

        public async Task<bool> IsScriptUsedByTimestamp(int id)
        {
            // The service's bool is returned directly rather than wrapped in a JsonResult.
            return await _scriptsService.IsScriptUsedByTimestamp(id, null);
        }

        public async Task<JsonResult> ShowAdminGroupsForScripts(int id)
        {
            // Assigned group ids for the script come from the scripts service, and all groups from
            // the user service.
            var assignments = await _scriptsService.GetScriptAssignedGroups(id);
            var allGroups = await _userService.GetAllGroups();
            // Only groups of type AdminGroup are kept, as id-name pairs.
            var allKeysValues = allGroups.Where(a => a.GroupType == GroupTypeEnum.AdminGroup)
            .Select(a => new KeyValuePair<int, string>(a.Id, a.Name)).ToList();
            // Example: assignments [2, 5] and admin groups {2: "A", 3: "B"} give only (2, "A"); id
            // 5 is dropped because it is not an admin group.
            var results = allKeysValues.Where(a => assignments.Contains(a.Key));
            return new JsonResult(results);
        }

        public async Task<JsonResult> GetScriptsForUser()
        {
            var userId = HttpContext.Session.GetInt32("userID") ?? -1; //this is SSO ID
            // When userID is missing from the session, -1 is sent to the service.
            var scriptValue = await _scriptsService.GetScriptsForUser(userId);

            return new JsonResult(scriptValue);
        }

        public async Task<JsonResult> GetScriptValue(int id)
        {
            // Returns the content of script id as JSON, with no session or rights check in this
            // method.
            var scriptValue = await _scriptsService.GetScriptContent(id);

            return new JsonResult(scriptValue);
        }

        #endregion
        #region export
        /// <summary>
        /// A null id becomes -1 before the recursive folder read, and the whole result is
        /// serialized as one JSON document.
        /// </summary>
        public async Task<FileContentResult> ExportScriptFolders(int? id)
        {
            var allItems = await _scriptsService.GetScriptFoldersRecursiveById(id ?? -1);
            string resultAll = JsonConvert.SerializeObject(allItems);

            // The download name is "Flowster_Scripts_" plus local time formatted as day, month,
            // year, 12-hour clock hour, minute and second, then ".dat". The content type is
            // application/text.
            return File(Encoding.UTF8.GetBytes(resultAll), "application/text", "Flowster_Scripts_" + DateTime.Now.ToString("ddMMyyyyhhmmss") + ".dat");
        }

        public async Task<FileContentResult> ExportScript(int id)
        {
            // A single script is exported with the same serialization and file naming as folder
            // exports.
            var script = await _scriptsService.GetScript(id);
            string resultAll = JsonConvert.SerializeObject(script);

            return File(Encoding.UTF8.GetBytes(resultAll), "application/text", "Flowster_Scripts_" + DateTime.Now.ToString("ddMMyyyyhhmmss") + ".dat");
        }

        public async Task<FileContentResult> ExportScriptVersion(int id)
        {
            // A single script version is exported in the same way; the file name does not mark it
            // as a version.
            var script = await _scriptsService.GetScriptVersion(id);
            string resultAll = JsonConvert.SerializeObject(script);

            return File(Encoding.UTF8.GetBytes(resultAll), "application/text", "Flowster_Scripts_" + DateTime.Now.ToString("ddMMyyyyhhmmss") + ".dat");
        }
        #endregion
    }
}
