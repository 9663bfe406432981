/*
 * Declares the asynchronous contract for global variables: folders holding variables, per-variable
 * attributes, admin-group rights, and links between variables and timestamps or data sources. Many
 * reads come in pairs, one unfiltered and one narrowed by the caller's group ids or by account
 * name and domain, and name-based lookups sit beside id-based ones.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AssetsManagementService.Interfaces
{
    public interface IGlobalVariablesService
    {
        Task<List<CFolderDto>> GetFoldersAsync();
        /// <summary>
        /// Two overloads check a name's existence, one from a plain string and one from a full
        /// GlobalVariableDto.
        /// </summary>
        Task<bool> CheckGVNameExists(string name);
        Task<bool> CheckGVNameExists(GlobalVariableDto gv);
        /// <summary>
        /// The optional id defaults to -1 when callers pass only the folder name.
        /// </summary>
        Task<bool> CheckGVFolderExists(string name, int id = -1);
        Task<List<CVariableDto>> GetVariablesForFolder(string folderName);
        /// <summary>
        /// The user-scoped variants take a list of assigned group ids, while their counterparts
        /// apply no user filter.
        /// </summary>
        Task<List<CVariableDto>> GetVariablesForFolderAndUser(string folderName, List<int> assignedGroupsIDs);
        Task<List<CVariableDto>> GetAllVariables();
        Task<List<CVariableDto>> GetGlobalVariablesByNames(List<string> gvNames);
        Task<List<CVariableDto>> GetGlobalVariablesByNamesForUser(List<string> gvNames, List<int> assignedUserGroupsIDs);
        Task<List<CVariableDto>> GetAllVariablesForUser(List<int> assignedUserGroupsIDs);
        Task<CFolderDto> GetGVFolderByName(string name);
        /// <summary>
        /// Both rights checks identify the user by username and domain, and the group id list is
        /// optional, defaulting to null.
        /// </summary>
        Task<bool> HasRightsForGlobalVariableAsync(string username, string domain, int gvId, List<int> assignedUserGroupsIDs = null);
        Task<bool> HasRightsForGVFolderAsync(string username, string domain, int folderId, List<int> assignedUserGroupsIDs = null);
        Task<List<CFolderDto>> GetAllFoldersForUserAsync(List<int> assignedUserGroupsIDs);
        Task<int> AddGlobalVariableFolder(CFolderDto folder);
        Task<bool> EditFolder(CFolderDto folder);
        /// <summary>
        /// Adding a folder or a variable yields an int, and a new variable also receives a list of
        /// default admin group ids.
        /// </summary>
        Task<int> AddGlobalVariable(CVariableDto variable, List<int> defaultAdminGrps);
        Task<bool> AddGVAttributes(List<VariableAttributeDto> attributes, int variableId);
        Task<bool> EditGVAttribute(VariableAttributeDto attribute);
        Task<VariableAttributeDto> GetGVAttribute(int id);
        /// <summary>
        /// Lookup by name yields a tuple of variable name, attribute name and variable id rather
        /// than a full attribute DTO.
        /// </summary>
        Task<(string GVName, string Name, int Id)> GetGVAttribute(string name);
        Task<bool> DeleteGVAttribute(int attributeId);
        Task<List<VariableAttributeDto>> GetGVAttributes(int variableId);
        Task<bool> EditGlobalVariable(CVariableDto variable);
        Task<CVariableDto> GetGlobalVariable(int id);
        Task<CFolderDto> GetGVFolder(int id);
        /// <summary>
        /// Unlike EditGlobalVariable, which reports a bool, editing a cloned variable hands back a
        /// CVariableDto.
        /// </summary>
        Task<CVariableDto> EditClonedVariable(CVariableDto variable);
        Task<bool> DeleteVariable(CVariableDto variable);
        Task<bool> DeleteFolder(CFolderDto folder);
        Task<List<string>> GetTimestampsForGlobalVariable(int gvID);
        Task<bool> CheckGVFolderForAnyTimestampsAssigned(int gvFolderID);
        Task<bool> AssignGlobalVariableToTimestamp(int gvID, int timestampID);
        Task<bool> UnassignGlobalVariableFromTimestamp(int gvID, int timestampID);
        /// <summary>
        /// The groupIds string and samAccount/domain pair mirror the parameters of
        /// UserOperations.GetAdminGroupIds, where a blank string means ids come from the account's
        /// own groups; here groupIds defaults to an empty string.
        /// </summary>
        Task<List<CFolderDto>> GetGVFoldersForUser(string samAccount, string domain, bool isSuperAdminOrMaster, string groupIds = "");
        /// <summary>
        /// The Deprecated variants take only samAccount and domain, with no admin flag or group id
        /// string.
        /// </summary>
        Task<List<CFolderDto>> GetGVFoldersForUserDeprecatedAsync(string samAccount, string domain);
        Task<List<CVariableDto>> GetGlobalVariablesForUserPerFolder(string folderName, string samAccount, string domain, bool isSuperAdminOrMaster, string groupIds = "");
        Task<List<CVariableDto>> GetGlobalVariablesForUserPerFolderDeprecated(string folderName, string samAccount, string domain);
        Task<List<CVariableDto>> CheckMatchingGlobalVariables(List<string> matchingNames);
        Task<List<VariableAttributeDto>> CheckMatchingGlobalVariableAttributes(List<string> matchingNames);
        Task<List<CVariableDto>> GetTimestampGlobalVariablesById(int timestampId);

        /// <summary>
        /// parameterID defaults to -1 when only a timestamp is given.
        /// </summary>
        Task<bool> AssignGVsFromDataSourceToTimestamp(int timestampID, int parameterID = -1);

        Task<bool> HasAssignedGlobalVariablesFromDataSourceAsync(int globalVariableId);

        Task<bool> HasAssignedFolderFromDataSourceAsync(int folderId);

        Task<List<CVariableDto>> GetAllVariablesForGVFolderName(string folderName);

        Task<bool> CloneGVDataSourceByTimestampId(int newTimestampId, int oldTimestampId);

        Task<CVariableDto> DuplicateGlobalVariableAsync(int gvId);

        Task<List<CFolderDto>> GetAllAsync(string samAccount, string domain, bool isSuperAdminOrMaster);

        Task<CFolderDto> GetFolderStructureAsync(string folderName);

        Task<bool> EditGvValueByNameAsync(CVariableDto variable);

        /// <summary>
        /// Takes a raw byte array and yields folders, the same shape GetFoldersAsync returns.
        /// </summary>
        Task<List<CFolderDto>> DeserializeOldGVS(byte[] gvContent);

        /// <summary>
        /// Each result pair holds an int key and a string, and attributeId defaults to -1, as in
        /// HasTimestampAssignedGV.
        /// </summary>
        Task<List<KeyValuePair<int, string>>> HasListAssignedGlobalVariablesFromDataSourceAsync(int globalVariableId, int attributeId = -1);

        Task<bool> SaveGlobalVariableRights(int gvId, List<int> AssignedAdminGroups);

        Task<bool> SaveFolderGlobalVariableRights(int folderId, List<int> AssignedAdminGroups);

        /// <summary>
        /// For a list of names, each result tuple carries variable name, attribute name and value
        /// as strings.
        /// </summary>
        Task<List<(string GVName, string Name, string Value)>> GetGVAttributeValues(List<string> names);

        Task<bool> ComputeGlobalVariable(string name, int globalVariableId);

        Task<List<CVariableDto>> GetAllVariablesForUser(string username, string domain);

        Task<List<KeyValuePair<int, string>>> HasTimestampAssignedGV(int globalVariableId, int attributeId = -1);

        Task<bool> AssignTimestampSourceVariables(int timestampId);

        Task<bool> UpdateGVNameInWorkflowSource(string oldName, string newName, int globalVariableId);

        Task<bool> CheckGVAttribute(string gvName, string attributeName);

        Task<bool> CheckGVSameType(string gvName, string gvImportedType);

        Task<bool> CheckGVAttributeSameType(string gvName, string gvAttribute, string gvAttributeImportedType);

        Task<bool> EditGVAttributeByName(VariableAttributeDto attribute, string gvName, string gvAttribute);

        /// <summary>
        /// GetGlobalVariableType and GetGlobalVariableString convert between a type string and the
        /// GlobalVariableType enum in opposite directions.
        /// </summary>
        Task<GlobalVariableType> GetGlobalVariableType(string input);

        Task<string> GetGlobalVariableString(GlobalVariableType input);
    }
}
