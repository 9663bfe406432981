/*
 * Declares the asynchronous contract for scripts, kept in folders that hold scripts and their
 * versions, plus mappings between scripts and timestamps and a file repository view. Reads come
 * both unfiltered and per user, by user id or by user name and domain; adding returns an int,
 * while edits and deletions report a bool.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AssetsManagementService.Interfaces
{
    public interface IScriptsService
    {
        Task<List<CScriptVersionDto>> GetMatchingWorkflowScripts(List<string> scriptNames);
        Task<bool> ToggleScriptVersionActive(CScriptVersionDto script);
        Task<List<ScriptsTimestampsMapping>> GetScriptTimestampMappings(int timestampId);
        Task<bool> AddScriptTimestampMapping(int timestampId, int scriptId);
        Task<bool> DeleteScriptTimestampMapping(int timestampId, int scriptId);
        Task<List<CScriptFolderDto>> GetScriptFolders();
        /// <summary>
        /// skipVersions defaults to false and groupIds to an empty string, the same string shape as
        /// the groupIds parameter of UserOperations.GetAdminGroupIds.
        /// </summary>
        Task<List<CScriptFolderDto>> GetScriptFoldersForUser(int userId, bool skipVersions = false, string groupIds = "");
        Task<CScriptFolderDto> GetFolderById(int id, bool includeAllChildren = false);
        Task<int> AddScriptFolder(CScriptFolderDto folder);
        Task<int> AddScriptVersion(CScriptVersionDto version);
        Task<int> AddScript(CScriptDto script);
        Task<CScriptVersionDto> GetScriptVersion(int id);
        Task<bool> EditScriptActiveToggle(CScriptVersionDto script);
        Task<CScriptDto> GetScriptForUser(int id, string user, string domain);
        Task<bool> EditScriptVersion(CScriptVersionDto script);
        /// <summary>
        /// skipParentCheck is a nullable bool defaulting to null, so callers can pass true, false
        /// or nothing.
        /// </summary>
        Task<bool> EditScriptVersionRights(int id, List<int> assignedGroups, bool? skipParentCheck = null);
        Task<bool> EditScriptFolderRights(int id, List<int> assignedGroups);
        Task<bool> EditFolder(CScriptFolderDto folder);
        Task<bool> EditScript(CScriptDto script);
        Task<bool> DeleteScript(int id);
        Task<bool> DeleteScriptFolder(int id);
        Task<bool> DeleteScriptVersion(int id);
        /// <summary>
        /// The timestamp id is nullable and defaults to null when only the script id is given.
        /// </summary>
        Task<bool> IsScriptUsedByTimestamp(int id, int? timestampId = null);
        Task<List<CScriptFolderDto>> GetScriptFoldersRecursiveByIdForUser(string user, string domain, int id = -1);
        Task<CScriptFolderDto> GetScriptFolderByIdForUser(int folderId, int userId);
        Task<List<CScriptFolderDto>> GetFileRepositoryTreeForUser(int userId, bool onlyActive);
        Task<string> GetFileRepositoryContentByFilePath(string filePath);
    }
}
