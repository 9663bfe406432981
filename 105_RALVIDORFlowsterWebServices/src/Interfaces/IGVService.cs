using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    /// <summary>
    /// Interface for Global Variable Service
    /// </summary>
    public interface IGVService
    {
        /// <summary>
        /// Gets the module's variables.
        /// </summary>
        /// <param name="folderId">The id of the module.</param>
        /// <param name="isSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        /// <returns>A collection of variables.</returns>
        Task<List<GlobalVariableDto>> GetGlobalVariables(Int32 folderId, Boolean isSuperAdminOrMaster, string groupIds = "");

        /// <summary>
        /// Gets the Gloabal Variables list by their folder name.
        /// </summary>
        /// <param name="isSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        /// <returns>The gv list.</returns>
        Task<List<CVariableDto>> GetGlobalVariablesForFolderName(string name, Boolean isSuperAdminOrMaster, string groupIds = "");
        
        /// <summary>
        /// Gets the gv folders.
        /// </summary>
        /// <param name="isSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        /// <returns>List of folders.</returns>
        Task<List<CFolderDto>> GetGVFolders(Boolean isSuperAdminOrMaster, string groupIds = "");
        
        /// <summary>
        /// Gets all the folders for available for the user (considering rights).
        /// </summary>
        /// <param name="isSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <returns>The result of the operation (a list containing all folders).</returns>
        Task<List<CFolderDto>> GetAllAsync(Boolean isSuperAdminOrMaster);
        
        /// <summary>
        /// Gets the GV sub folders for a specific parent folder.
        /// </summary>
        /// <param name="parentName">The name of the parent.</param>
        /// <param name="isSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        /// <returns>List of sub folders.</returns>
        Task<List<CFolderDto>> GetGVSubFolders(string parentName, Boolean isSuperAdminOrMaster, string groupIds = "");
        
        /// <summary>
        /// Gets the GV root subfolders - not including the Main Folder.
        /// </summary>
        /// <param name="isSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        /// <returns>List of root folders.</returns>
        Task<List<CFolderDto>> GetGVRootFolders(Boolean isSuperAdminOrMaster, string groupIds = "");
        
        /// <summary>
        /// Gets a folder by id (and it's subfolders) if the user has access.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="isSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        /// <returns>The folder result.</returns>
        Task<List<CFolderDto>> GetGVFoldersById(int id, Boolean isSuperAdminOrMaster, string groupIds = "");
        
        /// <summary>
        /// Deletes the GV attribute.
        /// </summary>
        /// <param name="id">The id of the attribute.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        Task<bool> DeleteGVAttribute(int id, Boolean IsSuperAdminOrMaster = false, string groupIds = "");
        
        
        /// <summary>
        /// Deletes a global variable (value).
        /// </summary>
        /// <param name="gvId">The id of the variable.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        Task<bool> DeleteGlobalVariable(int gvId, Boolean IsSuperAdminOrMaster = false, string groupIds = "");
        
        /// <summary>
        /// Deletes a GV folder.
        /// </summary>
        /// <param name="folderId">The id of the folder.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        Task<bool> DeleteGVFolder(int folderId, Boolean IsSuperAdminOrMaster = false, string groupIds = "");
        
        /// <summary>
        /// Edits a global variable - a variables non folder.
        /// </summary>
        /// <param name="gvId">The id of the variable.</param>
        /// <param name="variable">The new variable that contains the new data.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        Task<bool> EditGlobalVariable(int gvId, GlobalVariableDto variable, Boolean IsSuperAdminOrMaster = false, string groupIds = "");
        
        /// <summary>
        /// Gets a GV attribute by ID. 
        /// </summary>
        /// <param name="gvId">The gv id.</param>
        /// <param name="isSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        /// <returns>Global Variable Attribute.</returns>
        Task<VariableAttributeDto> GetGVAttribute(int gvId, Boolean isSuperAdminOrMaster = false, string groupIds = "");
        
        /// <summary>
        /// Gets the GV attributes (All Global variables if id is set to 0).
        /// </summary>
        /// <param name="gvId">The global variable id.</param>
        /// <param name="isSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        /// <returns>Collection of variable attributes.</returns>
        Task<List<VariableAttributeDto>> GetGVAttributes(int gvId, Boolean isSuperAdminOrMaster = false, string groupIds = "");
        
        /// <summary>
        /// Adds a new GV Folder.
        /// </summary>
        /// <param name="folder">The new folder.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        /// <returns>The result of the operation.</returns>
        Task<bool> AddGVFolder(GVFolderVM folder, Boolean IsSuperAdminOrMaster = false, string groupIds = "");
        
        /// <summary>
        /// Adds a new GV to the database.
        /// </summary>
        /// <param name="variable">The new Global Variable object containing the id of the module.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        Task<int> AddGlobalVariable(GlobalVariableDto variable, Boolean IsSuperAdminOrMaster = false, string groupIds = "");
        
        /// <summary>
        /// Adds the GV attribute.
        /// </summary>
        /// <param name="attribute">The new Variable attribute containing the id of the variable.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        Task<bool> AddGVAttribute(GVAttributeDto attribute, Boolean IsSuperAdminOrMaster = false, string groupIds = "");
        
        /// <summary>
        /// Edits a Gv attribute.
        /// </summary>
        /// <param name="gvId">The id of the variable.</param>
        /// <param name="attribute">The new variable attribute object.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        Task<bool> EditGVAttribute(int gvId, GVAttributeDto attribute, Boolean IsSuperAdminOrMaster = false, string groupIds = "");
        
        /// <summary>
        /// Edits a GV folder (module).
        /// </summary>
        /// <param name="gvId">The id of the folder.</param>
        /// <param name="folder">The new folder object.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        Task<bool> EditGVFolder(int gvId, GVFolderVM folder, Boolean IsSuperAdminOrMaster = false, string groupIds = "");
        
        /// <summary>
        /// Gets the GV rights.
        /// </summary>
        /// <param name="id">Id of the group.</param>
        /// <returns>Group user rights.</returns>
        Task<List<int>> GetGVRights(int id);
        
        /// <summary>
        /// Gets the GV folder rights.
        /// </summary>
        /// <param name="id">Id of the folder.</param>
        /// <param name="isSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <returns>Group user rights.</returns>
        Task<List<int>> GetGVFolderRights(int id, Boolean isSuperAdminOrMaster);

        /// <summary>
        /// Gets the global variables by their names.
        /// </summary>
        /// <param name="gvNames">The collection of names.</param>
        /// <returns>A collection of variables.</returns>
        Task<List<CVariableDto>> GetGlobalVariablesByNames(List<string> gvNames);

        /// <summary>
        /// Returns all variables for specified folder name.
        /// </summary>
        /// <param name="folderName">The name of the folder.</param>
        /// <returns>A collection of variables.</returns>
        Task<List<CVariableDto>> GetAllVariablesForGVFolderName(string folderName);

        /// <summary>
        /// Gets all glbobal variables that a user can access.
        /// </summary>
        /// <param name="assignedUserGroupsIDs">A user's assigned user group IDs.</param>
        /// <returns>Task<List<CVariableDto>></returns>
        Task<List<CVariableDto>> GetAllVariablesForUser(List<int> assignedUserGroupsIDs);

        /// <summary>
        /// Gets the folder by name.
        /// </summary>
        /// <param name="folderName">Name of the folder.</param>
        /// <returns>The folder by name as CFolderDto</returns>
        Task<CFolderDto> GetGVFolderByName(string folderName);

        /// <summary>
        /// Duplicates a global variable.
        /// </summary>
        /// <param name="gvId">The id of the global variable.</param>
        /// <returns>The new global variable.</returns>
        Task<GlobalVariableDto> DuplicateGlobalVariableAsync(int gvId);

        /// <summary>
        /// Checks if it has assigned workflows.
        /// </summary>
        /// <param name="globalVariableId">The global variable id.</param>
        /// <returns>True if it does have, false if not.</returns>
        Task<bool> HasAssignedTimestampsAsync(int globalVariableId);
        
        /// <summary>
        /// Checks if folder has assigned timestamps.
        /// </summary>
        /// <param name="folderId">The id of the folder.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        /// <returns>True or false.</returns>
        Task<bool> HasFolderAssignedTimestampsAsync(int folderId, Boolean IsSuperAdminOrMaster = false, string groupIds = "");

        /// <summary>
        /// Gets the folder structure for specified folder.
        /// </summary>
        /// <param name="folderName">Name of the folder.</param>
        /// <returns>The result of the operation.</returns>
        Task<CFolderDto> GetFolderStructureAsync(string folderName);

        /// <summary>
        /// Imports the new gv structure.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        Task<bool> ImportStructureAsync((List<CFolderDto> structure, List<string> path) structure, Boolean IsSuperAdminOrMaster = false, string groupIds = "");

        /// <summary>
        /// Imports the new gv structure only global variables.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <param name="folder">The existing folder id.</param>
        /// <param name="IsSuperAdminOrMaster">Keeps track if user is SuperAdmin or in the Master Group</param>
        /// <param name="groupIds">comma separated list of group ids the user is member</param>
        Task<bool> ImportAsync((CFolderDto structure, List<string> path) structure, int folder, Boolean IsSuperAdminOrMaster = false, string groupIds = "");

        /// <summary>
        /// Deserializes the old GVS to the new structure.
        /// </summary>
        /// <param name="gvContent">Content of the gv.</param>
        /// <returns>List of folder objects containing global variables as subfolders.</returns>
        Task<List<CFolderDto>> DeserializeOldGVS(byte[] gvContent);

        /// <summary>
        /// Gets the timestamps into which the GV is assigned.
        /// </summary>
        /// <param name="globalVariableId">The global variable id.</param>
        /// <returns>A list containing the timestamp names.</returns>
        Task<List<string>> GetTimestampsForGlobalVariable(int globalVariableId);

        /// <summary>
        /// Gets all the assigned timestamps for a List Typed Global Variable
        /// </summary>
        /// <param name="globalVariableId">The global variable id.</param>
        Task<List<KeyValuePair<int, string>>> HasListAssignedTimestampsAsync(int globalVariableId, int attributeId = -1, Boolean IsSuperAdminOrMaster = false, string groupIds = "");

        /// <summary>
        /// Saves the global variable rights.
        /// </summary>
        /// <param name="gvId">The id of the Global Variable.</param>
        /// <param name="gvRights">Collection of ints, representing the id's of UserGroups.</param>
        /// <returns>True or false.</returns>
        Task<bool> SaveGlobalVariableRights(int gvId, List<int> gvRights);

        /// <summary>
        /// Saves the folder global variable rights.
        /// </summary>
        /// <param name="gvId">The id of the folder.</param>
        /// <param name="gvRights">Collection of ints, representing the id's of UserGroups.</param>
        /// <returns>True or false.</returns>
        Task<bool> SaveFolderGlobalVariableRights(int gvId, List<int> gvRights);

        /// <summary>
        /// Checks if the GV name exists.
        /// </summary>
        /// <param name="variable">The new or updated variable.</param>
        /// <returns>True or false.</returns>
        Task<bool> CheckGVNameExists(GlobalVariableDto variable);

        /// <summary>
        /// Computes the global variable.
        /// </summary>
        /// <param name="name">The name of the global variable.</param>
        /// <returns>True or false.</returns>
        Task<bool> ComputeGlobalVariable(string name, int id);

        /// <summary>
        /// Returns all variables for specified username and domain.
        /// </summary>
        /// <param name="username">The name of the user.</param>
        /// <param name="domain">The domain to which the user is assigned.</param>
        /// <returns>A collection of variables.</returns>
        Task<List<CVariableDto>> GetAllVariablesForUserAndDomain(string username, string domain);

        /// <summary>
        /// Locates the GV attribute, and checks if it has the specified type
        /// </summary>
        Task<bool> CheckGVAttributeSameType(string gvName, string gvAttribute, string type);

        /// <summary>
        /// Locates the GV, and checks if it is a list Type GV
        /// </summary>
        /// <param name="gvName">The name of the GV</param>
        /// <param name="gvAttribute">The name of the attribute</param>
        Task<bool> CheckGVSameType(string gvName, string gvAttribute);
    }
}
