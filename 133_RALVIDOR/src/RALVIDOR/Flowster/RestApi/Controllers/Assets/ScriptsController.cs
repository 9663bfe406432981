/*
 * Exposes HTTP endpoints under api/Scripts for managing scripts kept as folders, scripts and
 * script versions, along with their links to timestamps and admin groups. Every action except
 * GetAllScriptsForTimestamp forwards route, header or body values to IScriptsService; that one
 * goes to IWFManagementService. The tree endpoints load folder DTOs and project them into view
 * models filtered by parent, folder or script id, so a client walks the hierarchy one level per
 * call: root folders, then child folders, then the scripts of a folder, then the versions of a
 * script. EditScriptFolder, EditScriptVersion and EditScript first load the stored record and fail
 * when it is missing. Most actions rethrow any exception as a FlowsterException that carries the
 * same message and keeps the original as its inner exception; the tree, folder-list and
 * assigned-group lookups let exceptions propagate unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace RALVIDOR.Flowster.RestApi.Controllers.Assets
{
    /// <summary>
    /// The [controller] token resolves to "Scripts", so every route below starts with api/Scripts.
    /// Callers must be authenticated, and the endpoints are hidden from API explorer output.
    /// </summary>
    [Route("api/[controller]")]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class ScriptsController : Controller
    {
        /// <summary>
        /// Backs every endpoint except GetAllScriptsForTimestamp.
        /// </summary>
        private readonly IScriptsService _scriptsService;
        /// <summary>
        /// Used by exactly one endpoint, GetAllScriptsForTimestamp.
        /// </summary>
        private readonly IWFManagementService _wfManagementService;

        /// <summary>
        /// Both services are supplied through constructor injection and stored for the lifetime of
        /// the controller instance.
        /// </summary>
        public ScriptsController(IScriptsService scriptsService, IWFManagementService wfManagementService)
        {
            this._scriptsService = scriptsService;
            _wfManagementService = wfManagementService;
        }

        [HttpGet]
        [Route("GetAllScriptsForTimestamp/{timestampId}")]
        public async Task<IActionResult> GetAllScriptsForTimestamp(int timestampId)
        {
            // If timestampId cannot be bound as an int, model state is invalid and the client gets
            // 400 with the model-state errors rather than a plain message.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                // Unlike the other script queries, this one is answered by the workflow management
                // service and returns a list of script versions.
                List<CScriptVersionDto> matchingScripts = await _wfManagementService.GetAllScriptsForTimestamp(timestampId);
                return new OkObjectResult(matchingScripts);
            }
            catch (Exception e)
            {
                // The original message is copied and the exception is kept as inner, so the
                // failure detail reaches whatever handles FlowsterException.
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("ToggleScriptVersionActive")]
        public async Task<IActionResult> ToggleScriptVersionActive([FromBody] CScriptVersionDto script)
        {
            // A body that cannot be bound as a CScriptVersionDto lands here and gets a fixed
            // message instead of the model-state details.
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The script is not valid.");
            }
            try
            {
                // The whole DTO goes to the service, which decides what the toggle changes; the
                // controller only returns its boolean result.
                bool result = await _scriptsService.ToggleScriptVersionActive(script);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetScriptTimestampMappings/{timestampId}")]
        public async Task<IActionResult> GetScriptTimestampMappings(int timestampId)
        {
            try
            {
                // The timestamp id is passed straight through, with no model-state check first.
                var scriptTimestampMappings = await _scriptsService.GetScriptTimestampMappings(timestampId);
                return new OkObjectResult(scriptTimestampMappings);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("AddScriptTimestampMapping")]
        public async Task<IActionResult> AddScriptTimestampMapping([FromBody] ScriptTimestampMappingVM scriptTimestampMappingVM)
        {
            try
            {
                // Only TimestampId and ScriptId from the view model are used. There is no null
                // check on the body, so a missing body raises an exception inside the try and is
                // rethrown as a FlowsterException.
                var mappingResult = await _scriptsService.AddScriptTimestampMapping(scriptTimestampMappingVM.TimestampId, scriptTimestampMappingVM.ScriptId);
                return new OkObjectResult(mappingResult);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("DeleteScriptTimestampMapping")]
        public async Task<IActionResult> DeleteScriptTimestampMapping([FromBody] ScriptTimestampMappingVM scriptTimestampMappingVM)
        {
            try
            {
                // Removal uses the same pair of ids as AddScriptTimestampMapping, in the same
                // order: timestamp first, then script.
                var result = await _scriptsService.DeleteScriptTimestampMapping(scriptTimestampMappingVM.TimestampId, scriptTimestampMappingVM.ScriptId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The three delete endpoints below share one shape: an id from the route, a boolean from
        /// the service, and the exception wrapping.
        /// </summary>
        [HttpDelete]
        [Route("DeleteScriptVersion/{id}")]
        public async Task<IActionResult> DeleteScriptVersion(int id)
        {
            try
            {
                bool result = await _scriptsService.DeleteScriptVersion(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Removes a script by id; whether its versions or mappings go with it is decided by the
        /// service.
        /// </summary>
        [HttpDelete]
        [Route("DeleteScript/{id}")]
        public async Task<IActionResult> DeleteScript(int id)
        {
            try
            {
                bool result = await _scriptsService.DeleteScript(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Removes a script folder by id and returns the service's boolean unchanged.
        /// </summary>
        [HttpDelete]
        [Route("DeleteScriptFolder/{id}")]
        public async Task<IActionResult> DeleteScriptFolder(int id)
        {
            try
            {
                bool result = await _scriptsService.DeleteScriptFolder(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("IsScriptUsedByTimestamp")]
        public async Task<IActionResult> IsScriptUsedByTimestamp([FromBody](int, int?) details)
        {
            try
            {
                // The body is bound as a two-item tuple. Item1 is passed as the first argument and
                // Item2, which may be null, as the second.
                bool result = await _scriptsService.IsScriptUsedByTimestamp(details.Item1, details.Item2);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetScriptFoldersRecursiveById/{id}")]
        public async Task<IActionResult> GetScriptFoldersRecursiveById(int id = -1)
        {
            // The caller's identity is read from the UserName header and passed through
            // GlobalData.Instance.DecodeUser. It is not taken from the authenticated principal.
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            var domain = Request.Headers["Domain"];

            // The route segment is required, so the default of -1 applies only when a client sends
            // -1 explicitly. The raw Domain header value goes to the service alongside the user.
            List<CScriptFolderDto> scriptFolders = await _scriptsService.GetScriptFoldersRecursiveByIdForUser(user, domain, id);
            return new OkObjectResult(scriptFolders);
        }

        [HttpGet]
        [Route("GetScriptFoldersTree/{id}")]
        public async Task<IActionResult> GetScriptFoldersTree(int id = -1)
        {
            // Loads every folder, then filters in memory, so each call scans the full folder list
            // no matter which level is requested.
            List<CScriptFolderDto> scriptFolders = await _scriptsService.GetScriptFolders();
            IEnumerable<ScriptFolderTreeVM> folders = scriptFolders.Select(a => new ScriptFolderTreeVM
            {
                Description = a.Description,
                Id = a.Id,
                Name = a.Name,
                ParentId = a.ParentId
            });
            // check parent id is "" for the root
            if (id == -1)
            {
                // Root folders are the ones whose ParentId is the empty string. A null ParentId
                // does not count as root here.
                folders = folders.Where(a => a.ParentId == "").ToList();
                return new OkObjectResult(folders);
            }
            // ParentId is a string holding the parent's numeric id. For id 5, a folder with
            // ParentId "5" matches, and "05" also matches because Convert.ToInt32 parses it to 5.
            // A non-empty ParentId that is not numeric throws a FormatException, which this method
            // does not catch.
            folders = folders.Where(a => a.ParentId != "" && Convert.ToInt32(a.ParentId) == id).Select(a => new ScriptFolderTreeVM
            {
                Description = a.Description,
                Id = a.Id,
                Name = a.Name,
                ParentId = a.ParentId
            }).ToList();           
            return new OkObjectResult(folders);
        }

        [HttpGet]
        [Route("GetScriptFoldersTreeForUser/{userId}/{id}")]
        public async Task<IActionResult> GetScriptFoldersTree(int userId, int id = -1)
        {
            // The user's admin group ids come from the AdminGroupsForUser header as one string,
            // and are passed to the service unparsed.
            string groupIds = Request.Headers["AdminGroupsForUser"];
            // Passes false as the flag, whereas GetScriptsForUser passes true with an empty group
            // string. The root and child filtering that follows works the same way as in
            // GetScriptFoldersTree.
            List<CScriptFolderDto> scriptFolders = await _scriptsService.GetScriptFoldersForUser(userId, false, groupIds);
            IEnumerable<ScriptFolderTreeVM> folders = scriptFolders.Select(a => new ScriptFolderTreeVM
            {
                Description = a.Description,
                Id = a.Id,
                Name = a.Name,
                ParentId = a.ParentId
            });
            // check parent id is "" for the root
            if (id == -1)
            {
                // As in the unfiltered overload, only an empty-string ParentId marks a root
                // folder.
                folders = folders.Where(a => a.ParentId == "").ToList();
                return new OkObjectResult(folders);
            }
            // Child selection compares the parsed ParentId with the requested id. For example, id
            // 12 returns the user's folders whose ParentId is "12".
            folders = folders.Where(a => a.ParentId != "" && Convert.ToInt32(a.ParentId) == id).Select(a => new ScriptFolderTreeVM
            {
                Description = a.Description,
                Id = a.Id,
                Name = a.Name,
                ParentId = a.ParentId
            }).ToList();
            return new OkObjectResult(folders);
        }

        [HttpGet]
        [Route("GetAssignedGroups/{id}")]
        public async Task<IActionResult> GetAssignedGroups(int id = -1)
        {
            // The folder is found by scanning all folders for a matching Id. Its
            // AssignedAdminGroups list is returned as stored.
            CScriptFolderDto folder = (await _scriptsService.GetScriptFolders()).FirstOrDefault(a => a.Id == id);
            List<int> assignments = folder.AssignedAdminGroups;
            return new OkObjectResult(assignments);
        }

        [HttpGet]
        [Route("GetScriptAssignedGroups/{id}")]
        public async Task<IActionResult> GetScriptAssignedGroups(int id = -1)
        {
            // Reads the version's AssignedGroupAdmins list. Note the property order, Group then
            // Admins, differs from the folder's AssignedAdminGroups.
            CScriptVersionDto script = await _scriptsService.GetScriptVersion(id);
            List<int> assignments = script.AssignedGroupAdmins;
            return new OkObjectResult(assignments);
        }

        [HttpPut("EditScriptFolder/{id}")]
        public async Task<IActionResult> EditScriptFolder(int id, [FromBody] ScriptFolderInfoVM folder)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            try
            {
                // The folder is looked up by the Id in the body; the id route value is bound but
                // never read. includeAllChildren is false because only the folder's own fields are
                // needed for the merge.
                CScriptFolderDto selectedFolder = await _scriptsService.GetFolderById(folder.Id, false);
                if (selectedFolder == null)
                {
                    // A missing folder returns 400 here, whereas the script and version edits
                    // throw and surface as a FlowsterException.
                    return BadRequest("The specified folder could not be found.");
                }
                CScriptFolderDto editingScriptFolder = new CScriptFolderDto();
                editingScriptFolder.Id = selectedFolder.Id;
                // A blank or whitespace-only name keeps the stored name, so a client can send only
                // the fields it wants to change. Description follows the same rule.
                if (!String.IsNullOrWhiteSpace(folder.Name))
                {
                    editingScriptFolder.Name = folder.Name;
                }
                else
                {
                    editingScriptFolder.Name = selectedFolder.Name;
                }
                if (!String.IsNullOrWhiteSpace(folder.Description))
                {
                    editingScriptFolder.Description = folder.Description;
                }
                else
                {
                    editingScriptFolder.Description = selectedFolder.Description;
                }
                // ParentId is always taken from the body, even when it is null or empty. Sending
                // "" therefore moves the folder to the root.
                editingScriptFolder.ParentId = folder.ParentId;
                editingScriptFolder.AssignedAdminGroups = selectedFolder.AssignedAdminGroups;
                // The stored groups are replaced only by a non-empty list. Null or an empty list
                // keeps the current assignments, so this endpoint cannot clear them.
                if (folder.AssignedAdminGroups != null && folder.AssignedAdminGroups.Count > 0)
                {
                    editingScriptFolder.AssignedAdminGroups = folder.AssignedAdminGroups;
                }
                // A fresh DTO is sent rather than the loaded one, so only Id, Name, Description,
                // ParentId and AssignedAdminGroups are set on what the service receives.
                bool result = await _scriptsService.EditFolder(editingScriptFolder);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet("GetFolderById/{id}/{includeAllChildren}")]
        public async Task<IActionResult> GetFolderById(int id, bool includeAllChildren)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            try
            {
                // includeAllChildren comes from the route segment and must bind as a bool. A value
                // such as "yes" makes model state invalid, and the call is rejected above.
                CScriptFolderDto selectedFolder = await _scriptsService.GetFolderById(id, includeAllChildren);
                if (selectedFolder == null)
                {
                    return BadRequest("The specified folder could not be found.");
                }
                return new OkObjectResult(selectedFolder);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetScriptsTree/{folderId}/{showOnlyActive}")]
        public async Task<IActionResult> GetScriptsTree(int folderId, bool showOnlyActive = false)
        {
            // Like GetAssignedGroups, this scans all folders for folderId, then projects only the
            // Id, Name and Description of each script in that folder.
            CScriptFolderDto folder = (await _scriptsService.GetScriptFolders()).FirstOrDefault(a => a.Id == folderId);

            IEnumerable<ScriptJSTreeItemVM> scripts;
            // When showOnlyActive is true, a script is kept only if at least one of its versions
            // has IsActive set. A script with versions [inactive, active] is shown, while a script
            // with no versions is dropped. The projection is deferred and runs when the result is
            // serialized.
            if (!showOnlyActive)
                scripts = folder.Scripts.Select(a => new ScriptJSTreeItemVM
                {
                    Description = a.Description,
                    Id = a.Id,
                    Name = a.Name
                });
            else scripts = folder.Scripts.Where(s => s.ScriptVersions.Any(sv => sv.IsActive))
                .Select(a => new ScriptJSTreeItemVM
                {
                    Description = a.Description,
                    Id = a.Id,
                    Name = a.Name
                });
            return new OkObjectResult(scripts);
        }

        [HttpGet]
        [Route("GetScriptsTreeForUser/{userId}/{folderId}/{showOnlyActive}")]
        public async Task<IActionResult> GetScriptsTreeForUser(int userId, int folderId, bool showOnlyActive = false)
        {
            // The folder comes from the per-user lookup instead of the full folder list. The
            // active-version filter that follows matches the one in GetScriptsTree.
            CScriptFolderDto folder = await _scriptsService.GetScriptFolderByIdForUser(folderId, userId);

            IEnumerable<ScriptJSTreeItemVM> scripts;
            if (!showOnlyActive)
                scripts = folder.Scripts.Select(a => new ScriptJSTreeItemVM
                {
                    Description = a.Description,
                    Id = a.Id,
                    Name = a.Name
                });
            else scripts = folder.Scripts.Where(s => s.ScriptVersions.Any(sv => sv.IsActive))
                .Select(a => new ScriptJSTreeItemVM
                {
                    Description = a.Description,
                    Id = a.Id,
                    Name = a.Name
                });
            return new OkObjectResult(scripts);
        }

        [HttpGet]
        [Route("GetScriptsForUser/{userId}")]
        public async Task<IActionResult> GetScriptsForUser(int userId)
        {
            // Flattens the scripts of every folder returned for the user into one sequence,
            // keeping folder order. Each full CScriptDto is returned rather than a tree view
            // model.
            List<CScriptFolderDto> folders = await _scriptsService.GetScriptFoldersForUser(userId, true, "");
            IEnumerable<CScriptDto> scripts = folders.SelectMany(x => x.Scripts);
            return new OkObjectResult(scripts);
        }

        [HttpGet]
        [Route("GetVersionsTree/{folderId}/{scriptId}")]
        public async Task<IActionResult> GetVersionsTree(int folderId, int scriptId)
        {
            CScriptFolderDto folder = (await _scriptsService.GetScriptFolders()).FirstOrDefault(a => a.Id == folderId);
            // The script is located inside the chosen folder by scriptId. Each of its versions
            // becomes a VersionJSTreeItemVM, with the DTO's Type copied into VersionType and the
            // script content in Value.
            IEnumerable<VersionJSTreeItemVM> scripts = folder.Scripts
                .FirstOrDefault(a => a.Id == scriptId).ScriptVersions.Select(a => new VersionJSTreeItemVM
                {
                    Description = a.Description,
                    Id = a.Id,
                    Name = a.Name,
                    FolderId = a.FolderId,
                    IsActive = a.IsActive,
                    Timestamp = a.Timestamp,
                    Value = a.Value,
                    ScriptId = a.ScriptId,
                    VersionName = a.VersionName,
                    VersionType = a.Type
                });
            return new OkObjectResult(scripts);
        }

        /// <summary>
        /// Same projection as the other GetVersionsTree, but the folder comes from
        /// GetScriptFolderByIdForUser. The route includes userId, which keeps the two overloads
        /// distinct.
        /// </summary>
        [HttpGet]
        [Route("GetVersionsTreeForUser/{userId}/{folderId}/{scriptId}")]
        public async Task<IActionResult> GetVersionsTree(int userId, int folderId, int scriptId)
        {
            CScriptFolderDto folder = await _scriptsService.GetScriptFolderByIdForUser(folderId, userId);
            IEnumerable<VersionJSTreeItemVM> scripts = folder.Scripts.FirstOrDefault(a => a.Id == scriptId).ScriptVersions
                .Select(a => new VersionJSTreeItemVM
                {
                    Description = a.Description,
                    Id = a.Id,
                    Name = a.Name,
                    FolderId = a.FolderId,
                    IsActive = a.IsActive,
                    Timestamp = a.Timestamp,
                    Value = a.Value,
                    ScriptId = a.ScriptId,
                    VersionName = a.VersionName,
                    VersionType = a.Type
                });
            return new OkObjectResult(scripts);
        }

        [HttpPost]
        [Route("AddScriptFolder")]
        public async Task<IActionResult> AddScriptFolder([FromBody] CScriptFolderDto folder)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The folder is not valid.");
            }
            // This second check covers a body that binds to null without a model-state error, for
            // example an empty request body.
            if (folder == null)
            {
                return BadRequest("Request body was incorrect. The script is not valid.");
            }
            try
            {
                // The integer from the service is returned as the response body unchanged.
                int att = await _scriptsService.AddScriptFolder(folder);
                return new OkObjectResult(att);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Follows the same pattern as AddScriptFolder: model-state check, null-body check, then
        /// the service's integer result is returned.
        /// </summary>
        [HttpPost]
        [Route("AddScriptVersion")]
        public async Task<IActionResult> AddScriptVersion([FromBody] CScriptVersionDto version)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The script is not valid.");
            }
            if (version == null)
            {
                return BadRequest("Request body was incorrect. The script is not valid.");
            }
            try
            {
                int att = await _scriptsService.AddScriptVersion(version);
                return new OkObjectResult(att);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Same validation and wrapping as AddScriptVersion, applied to a whole script DTO.
        /// </summary>
        [HttpPost]
        [Route("AddScript")]
        public async Task<IActionResult> AddScript([FromBody] CScriptDto script)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The script is not valid.");
            }
            if (script == null)
            {
                return BadRequest("Request body was incorrect. The script is not valid.");
            }
            try
            {
                int att = await _scriptsService.AddScript(script);
                return new OkObjectResult(att);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetScriptContent/{id}")]
        public async Task<IActionResult> GetScriptContent(int id)
        {
            try
            {
                CScriptVersionDto result = await _scriptsService.GetScriptVersion(id);
                // Only the version's Value string is returned, not the surrounding DTO. If the
                // service returns null for the id, reading Value throws and the error comes back
                // wrapped in a FlowsterException.
                string resultValue = result.Value;
                return new OkObjectResult(resultValue);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("EditScriptVersion")]
        public async Task<IActionResult> EditScriptVersion([FromBody] CScriptVersionDto scriptVersion)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The script version is not valid.");
            }
            if (scriptVersion == null)
            {
                return BadRequest("Request body was incorrect. The script version is not valid.");
            }
            try
            {
                //  Get the script
                CScriptVersionDto scriptFound = await _scriptsService.GetScriptVersion(scriptVersion.Id);
                // A missing version is raised as a plain Exception inside the try. The catch block
                // then rewraps it, so the client sees a FlowsterException carrying this message.
                if (scriptFound == null)
                {
                    throw new Exception("The specified script version could not be found");
                }
                // The body's fields are copied onto the loaded version. FolderId and Id keep their
                // stored values, while every other listed field is overwritten, including with
                // nulls.
                scriptFound.ScriptId = scriptVersion.ScriptId;
                scriptFound.Value = scriptVersion.Value;
                scriptFound.IsActive = scriptVersion.IsActive;
                scriptFound.Timestamp = scriptVersion.Timestamp;
                scriptFound.Name = scriptVersion.Name;
                scriptFound.Type = scriptVersion.Type;
                scriptFound.ScriptId = scriptVersion.ScriptId;
                scriptFound.VersionName = scriptVersion.VersionName;
                // A null group list in the body becomes an empty list instead of keeping the
                // stored one. Omitting these fields therefore clears the version's group
                // assignments.
                scriptFound.AssignedGroupAdmins = scriptVersion.AssignedGroupAdmins ?? new List<int>();
                scriptFound.AssignedAdminGroupsObj = scriptVersion.AssignedAdminGroupsObj ?? new List<Infrastructure.Models.Administration.GroupContainerDto>();
                scriptFound.Description = scriptVersion.Description;
                // The loaded and updated DTO is what gets saved, so any field not copied above
                // keeps its stored value.
                bool att = await _scriptsService.EditScriptVersion(scriptFound);
                return new OkObjectResult(att);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The body version goes to the service as received, with no load-and-merge step, unlike
        /// EditScriptVersion.
        /// </summary>
        [HttpPost]
        [Route("EditScriptActiveToggle")]
        public async Task<IActionResult> EditScriptActiveToggle([FromBody] CScriptVersionDto scriptVersion)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The script version is not valid.");
            }
            if (scriptVersion == null)
            {
                return BadRequest("Request body was incorrect. The script version is not valid.");
            }

            try
            {
                bool res = await _scriptsService.EditScriptActiveToggle(scriptVersion);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The body is a tuple. Item1 is passed as the version id and Item2 as the list of group
        /// ids, in that order.
        /// </summary>
        [HttpPost]
        [Route("EditScriptVersionRights")]
        public async Task<IActionResult> EditScriptVersionRights([FromBody](int, List<int>) scriptDestails)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The script version is not valid.");
            }
            try
            {
                bool res = await _scriptsService.EditScriptVersionRights(scriptDestails.Item1, scriptDestails.Item2);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Same tuple shape as EditScriptVersionRights, applied to a folder: Item1 is the folder id
        /// and Item2 the group ids.
        /// </summary>
        [HttpPost]
        [Route("EditScriptFolderRights")]
        public async Task<IActionResult> EditScriptFolderRights([FromBody](int, List<int>) folderDetails)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The script version is not valid.");
            }
            try
            {
                bool res = await _scriptsService.EditScriptFolderRights(folderDetails.Item1, folderDetails.Item2);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetScriptVersion/{id}")]
        public async Task<IActionResult> GetScriptVersion(int id)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The script version is not valid.");
            }
            try
            {
                //  Get the script
                CScriptVersionDto versionFound = await _scriptsService.GetScriptVersion(id);
                // A null result becomes an exception inside the try. The client receives a
                // FlowsterException instead of a 404.
                if (versionFound == null)
                {
                    throw new Exception("The specified script version could not be found");
                }
                return new OkObjectResult(versionFound);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetScript/{id}")]
        public async Task<IActionResult> GetScript(int id)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The script is not valid.");
            }
            try
            {
                // Reads the same UserName and Domain headers as GetScriptFoldersRecursiveById, so
                // the script lookup is scoped to the caller named in those headers.
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];
                CScriptDto script = await _scriptsService.GetScriptForUser(id, user, domain);
                if (script == null)
                {
                    throw new Exception("The specified script could not be found");
                }

                return new OkObjectResult(script);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("EditScript")]
        public async Task<IActionResult> EditScript([FromBody] CScriptDto script)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The script is not valid.");
            }
            if (script == null)
            {
                return BadRequest("Request body was incorrect. The script is not valid.");
            }
            try
            {
                //  Get the script
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];
                // The lookup is scoped to the caller named in the headers. A script the service
                // does not return for that user stops the edit with an exception.
                CScriptDto scriptFound = await _scriptsService.GetScriptForUser(script.Id, user, domain);
                if (scriptFound == null)
                {
                    throw new Exception("The specified script could not be found");
                }
                scriptFound.Id = script.Id;
                scriptFound.Name = script.Name;
                scriptFound.Description = script.Description;
                bool att = await _scriptsService.EditScript(script);
                return new OkObjectResult(att);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }       
        
        /// <summary>
        /// Both route values are passed straight to the service. The folder tree it builds is
        /// returned without any projection.
        /// </summary>
        [HttpGet]
        [Route("GetFileRepositoryTreeForUser/{userId}/{onlyActive}")]
        public async Task<IActionResult> GetFileRepositoryTreeForUser(int userId, bool onlyActive)
        {
            try
            {
                List<CScriptFolderDto> tree = await _scriptsService.GetFileRepositoryTreeForUser(userId, onlyActive);
                return new OkObjectResult(tree);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetFileRepositoryContentByFilePath/{filePath}")]
        public async Task<IActionResult> GetFileRepositoryContentByFilePath(string filePath)
        {
            try
            {
                // The route segment is URL-decoded again before use. An encoded path, for example
                // one with %2F between folder names, therefore reaches the service as a plain path
                // string.
                filePath = System.Web.HttpUtility.UrlDecode(filePath);
                string content = await _scriptsService.GetFileRepositoryContentByFilePath(filePath);
                return new OkObjectResult(content);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}
