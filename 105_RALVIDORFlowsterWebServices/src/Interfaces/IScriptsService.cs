/*
 * Declares the script library operations: a folder tree of scripts, each with versions, plus group
 * rights on folders and scripts and mappings between scripts and workflow timestamps. Folders,
 * script trees and version trees each come in a plain form and a ForUser form that also takes a
 * userId. All members return tasks.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface IScriptsService
    {
        Task<bool> ToggleScriptVersionActive(CScriptVersionDto scriptVersion);
        Task<List<ScriptsTimestampsMapping>> GetScriptTimestampMappings(int timestampId);
        /// <summary>
        /// A mapping is identified by the pair of timestampId and scriptId, and both adding and
        /// deleting take that pair.
        /// </summary>
        Task<bool> AddScriptTimestampMapping(int timestampId, int scriptId);
        Task<bool> DeleteScriptTimestampMapping(int timestampId, int scriptId);
        Task<List<ScriptFolderTreeVM>> GetScriptFolders(int id);
        /// <summary>
        /// groupIds is a single string defaulting to empty, not the List of ints the rights-editing
        /// members use.
        /// </summary>
        Task<List<ScriptFolderTreeVM>> GetScriptFoldersForUser(int userId, int id, string groupIds = "");
        Task<int> AddScriptFolder(CScriptFolderDto folder);
        Task<int> AddScript(CScriptDto version);
        Task<int> AddScriptVersion(CScriptVersionDto script);
        Task<CScriptVersionDto> GetScriptVersion(int id);

        Task<bool> EditScriptVersion(CScriptVersionDto script);

        Task<bool> EditScriptActiveToggle(CScriptVersionDto scriptVersion);
        Task<List<ScriptJSTreeItemVM>> GetScriptsTree(int folderId, bool showOnlyActive);
        Task<List<ScriptJSTreeItemVM>> GetScriptsTreeForUser(int userId, int folderId, bool showOnlyActive);
        Task<List<VersionJSTreeItemVM>> GetVersionsTree(int folderId, int scriptId);
        Task<List<VersionJSTreeItemVM>> GetVersionsTreeForUser(int userId, int folderId, int scriptId);
        Task<bool> EditScriptFolder(int id, ScriptFolderInfoVM folder);
        /// <summary>
        /// Both rights edits take a tuple of one id and a List of group ids; this one names its id
        /// scriptId.
        /// </summary>
        Task<bool> EditScriptVersionRights((int scriptId, List<int> groupRightsIds) scriptDestails);
        Task<List<int>> GetAssignedGroups(int id);
        Task<List<int>> GetScriptAssignedGroups(int id);
        Task<CScriptDto> GetScript(int id);
        Task<bool> EditScript(CScriptDto script);
        Task<string> GetScriptContent(int id);
        Task<bool> DeleteScriptFolder(int id);
        Task<bool> DeleteScript(int id);
        Task<bool> DeleteScriptVersion(int id);
        Task<List<CScriptVersionDto>> GetAllScriptsForTimestamp(int id);

        Task<CScriptFolderDto> GetFolderById(int folderId, bool includeAllChildren = false);
        Task<bool> EditScriptFolderRights((int folderId, List<int> groupRightsIds) folderDetails);
        /// <summary>
        /// timestampId is nullable and defaults to null, so the check can be made without naming a
        /// timestamp.
        /// </summary>
        Task<bool> IsScriptUsedByTimestamp(int id, int? timestampId = null);
        Task<List<CScriptFolderDto>> GetScriptFoldersRecursiveById(int id);
        Task<List<CScriptDto>> GetScriptsForUser(int userId);
    }
}
