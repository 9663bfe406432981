/*
 * Answers questions about global variables from the Flowster database context: which workflows use
 * a variable or one of its attributes, whether a folder or any folder beneath it has variables
 * bound to data sources or timestamps, and what a folder tree with its variables looks like. It
 * also picks the folders a user may see from their admin groups, hands old-format content to the
 * parameters service, and converts between stored type strings and GlobalVariableType. Folders are
 * linked by name rather than id: a child's ParentName equals its parent's Name, and a variable's
 * FolderName equals its folder's Name. Every public method logs any exception with its own label
 * and then rethrows it.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using GroupUserBaseDto = RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration.GroupUserBaseDto;
using GroupContainerDto = RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration.GroupContainerDto;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    #region GlobalVariablesService

    /// <summary>
    /// GlobalVariablesService implementation class
    /// </summary>
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        #region Public Methods

        /// <summary>
        /// HasListAssignedGlobalVariablesFromDataSourceAsync
        /// </summary>
        /// <returns>List with Assets from Datasources</returns>
        public async Task<List<KeyValuePair<int, string>>> HasListAssignedGlobalVariablesFromDataSourceAsync(int globalVariableId, int attributeId = -1)
        {
            try
            {
                // Each entry pairs a workflow-related id with HTML display text. Because this is a
                // list and not a dictionary, the same id can appear more than once.
                List<KeyValuePair<int, string>> wfs = new List<KeyValuePair<int, string>>();
                // A positive attributeId lists only the mappings of that attribute. The default
                // -1, or 0, takes the else branch, which ignores attributeId and lists every
                // mapping for globalVariableId.
                if (attributeId > 0)
                {
                    // The Include/ThenInclude chain loads the workflow, its version, the version's
                    // display name and its category together with each mapping, so the reads below
                    // see loaded navigation values.
                    foreach (var at in _flowsterContext.GvAttributeDatasourceMapping
                        .Include(a => a.Workflow).ThenInclude(b => b.WfVersion).ThenInclude(c => c.WfDisplayName).ThenInclude(d => d.Category)
                        .Where(a => a.GvAttributeId == attributeId))
                    {
                        // If any link in the chain is null, the value is null and appears as empty
                        // text in the interpolated string.
                        string category = at?.Workflow?.WfVersion?.WfDisplayName?.Category?.Name;
                        string filename = at?.Workflow?.Filename;
                        DateTime? timestamp = at?.Workflow?.Timestamp;
                        string version = at?.Workflow?.WfVersion?.Name;
                        // The "(Assigned Attribute)" marker separates these entries from the
                        // variable-level and attribute-level texts built in the else branch.
                        string displaytext = $"<b>Category:<i>{category}</i>, Filename:<i>{filename}</i>, Version:<i>{version}</i> ({timestamp})</b>(Assigned Attribute) - Edit Parameters";
                        KeyValuePair<int, string> info = new KeyValuePair<int, string>(at.WorkflowId, displaytext);
                        wfs.Add(info);
                    }
                }
                else
                {
                    // This branch covers mappings of the variable itself, which point at a
                    // workflow timestamp. That is why the key below is WfTimestampId, not
                    // WorkflowId.
                    foreach (var gv in _flowsterContext.GvDatasourceMapping
                        .Include(a => a.WfTimestamp).ThenInclude(b => b.WfVersion).ThenInclude(c => c.WfDisplayName).ThenInclude(d => d.Category)
                        .Where(g => g.GlobalVariableId == globalVariableId))
                    {
                        string category = gv?.WfTimestamp?.WfVersion?.WfDisplayName?.Category?.Name;
                        string filename = gv?.WfTimestamp?.Filename;
                        DateTime? timestamp = gv?.WfTimestamp?.Timestamp;
                        string version = gv?.WfTimestamp?.WfVersion?.Name;
                        string displaytext = $"<b>Category:<i>{category}</i>, Filename:<i>{filename}</i>, Version:<i>{version}</i> ({timestamp})</b> - Edit Parameters";
                        KeyValuePair<int, string> info = new KeyValuePair<int, string>(gv.WfTimestampId, displaytext);
                        wfs.Add(info);
                    }
                    // This query covers attribute mappings that belong to the variable, so one
                    // call returns both kinds of assignment.
                    var atdatas = _flowsterContext.GvAttributeDatasourceMapping
                        .Include(a => a.Workflow).ThenInclude(b => b.WfVersion).ThenInclude(c => c.WfDisplayName).ThenInclude(d => d.Category)
                        .Where(a => a.GlobalVariableId == globalVariableId);
                    // ToList runs the query before the loop starts, so its reader is closed before
                    // each awaited GetGVAttribute call runs.
                    foreach (var atData in atdatas.ToList())
                    {
                        string category = atData?.Workflow?.WfVersion?.WfDisplayName?.Category?.Name;
                        string filename = atData?.Workflow?.Filename;
                        DateTime? timestamp = atData?.Workflow?.Timestamp;
                        string version = atData?.Workflow?.WfVersion?.Name;
                        // One extra lookup per mapping fetches the attribute, whose Name is shown
                        // in the entry text.
                        VariableAttributeDto atComp = await GetGVAttribute(atData.GvAttributeId);
                        string displaytext = $"<b>Category:<i>{category}</i>, Filename:<i>{filename}</i>, Version:<i>{version}</i> ({timestamp})</b>(Attribute:{atComp.Name}) - Edit Parameters";
                        KeyValuePair<int, string> info = new KeyValuePair<int, string>(atData.WorkflowId, displaytext);
                        wfs.Add(info);
                    }
                }
                // The list is empty when no mapping matches.
                return wfs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("HasListAssignedGlobalVariablesFromDataSourceAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// HasAssignedFolderFromDataSourceAsync
        /// </summary>
        /// <returns>bool <c> true </c> if Assets attached else <c> false </c></returns>
        /// <example> bool result = await HasAssignedFolderFromDataSourceAsync(folderId);</example>
        public async Task<bool> HasAssignedFolderFromDataSourceAsync(int folderId)
        {
            try
            {
                // The folder is looked up by id only to get its name. Every later query, including
                // the child lookup, matches on that name.
                RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvFolder fold = await _flowsterContext.GvFolder.FirstOrDefaultAsync(a => a.Id == folderId);
                // Get Folder Name belonging to ID
                string folderName = fold?.Name;
                // Check if Folder Name is valid
                if (string.IsNullOrEmpty(folderName))
                {
                    // An unknown id, or a folder with a null or empty name, counts as having no
                    // assignments.
                    return false;
                }

                // Select variables depending on folder ID           
                List<int> variables = await _flowsterContext.GvVariable.Where(g => g.FolderName == folderName).Select(v => v.Id).ToListAsync();

                // Check for the found variables if they realy exists
                foreach (int variable in variables)
                {
                    // Four mapping tables are checked in turn for each variable, and the first
                    // match returns true at once. A variable counts as assigned if it has a
                    // data-source mapping, an attribute data-source mapping, an attribute
                    // timestamp mapping or a timestamp mapping.
                    if (await _flowsterContext.GvDatasourceMapping.AnyAsync(a => a.GlobalVariableId == variable))
                    {
                        return true;
                    }
                    if (await _flowsterContext.GvAttributeDatasourceMapping.AnyAsync(a => a.GlobalVariableId == variable))
                    {
                        return true;
                    }
                    if (await _flowsterContext.GvAttributeTimestampMapping.AnyAsync(a => a.VariableId == variable))
                    {
                        return true;
                    }
                    if (await _flowsterContext.GvTimestampMapping.AnyAsync(d => d.IdGlobalVariable == variable))
                    {
                        return true;
                    }
                }

                // The search then moves into child folders, depth first. For example, if folder A
                // has no bound variables but its child B holds variable 7, which has a
                // GvTimestampMapping row, the call for B returns true and so does A.
                var childFolders = _flowsterContext.GvFolder.Where(a => a.ParentName == folderName).ToList();
                if (childFolders.Count() > 0)
                {
                    foreach (RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvFolder child in childFolders)
                    {
                        if (await HasAssignedFolderFromDataSourceAsync(child.Id))
                        {
                            return true;
                        }
                    }
                }

                // False is returned only after this folder and all its descendants have been
                // checked.
                return false;
            }
            catch (Exception ex)
            {
                // The exception is logged under the label
                // HasAssignedGlobalVariablesFromDataSourceAsync().
                await _loggingService.LogException("HasAssignedGlobalVariablesFromDataSourceAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// GetFolderStructureAsync
        /// </summary>
        /// <param name="folderName"></param>
        /// <returns></returns>
        public async Task<CFolderDto> GetFolderStructureAsync(string folderName)
        {
            try
            {
                CFolderDto folder = null;
                // The first folder with this exact name is used. If there is none, folder stays
                // null and null is returned.
                RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvFolder fold = await _flowsterContext.GvFolder.FirstOrDefaultAsync(a => a.Name == folderName);
                if(fold != null)
                {
                    folder = new CFolderDto();
                    folder.Name = fold.Name;
                    folder.ParentName = fold.ParentName;
                    folder.Variables = new List<CVariableDto>();
                    folder.SubFolders = new List<CFolderDto>();
                    var childFolders = _flowsterContext.GvFolder.Where(a => a.ParentName == folderName).ToList();
                    foreach (RALVIDOR.Flowster.DAL.DtoLibrary.Database.GvFolder child in childFolders)
                    {
                        // Each child's subtree is built by a recursive call, so the result holds
                        // the whole tree below the named folder.
                        CFolderDto childFolder = await GetFolderStructureAsync(child.Name);
                        folder.SubFolders.Add(childFolder);
                    }
                    // ToList loads the rows before Select runs, so the Enum.Parse projection runs
                    // in memory. The stored type has its first letter upper-cased before parsing,
                    // so "abc" becomes "Abc". An empty Type string throws in Substring.
                    var gvs = _flowsterContext.GvVariable.Where(a => a.FolderName == folderName).ToList().Select(a => new CVariableDto()
                    {
                        Id = a.Id,
                        Name = a.Name,
                        Type = (GlobalVariableType)Enum.Parse(typeof(GlobalVariableType), a.Type.Substring(0, 1).ToUpper() + a.Type.Substring(1)),
                        FolderName = a.FolderName,
                        Description = a.Description
                    });
                    // gvs is a deferred projection: the CVariableDto objects are created as this
                    // loop enumerates it.
                    foreach (CVariableDto gv in gvs)
                    {
                        var attrs = _flowsterContext.GvAttribute.Where(a => a.IdGvVariable == gv.Id).Select(a => new VariableAttributeDto()
                        {
                            ID = a.Id,
                            IdGvVariable = a.IdGvVariable,
                            Name = a.Name,
                            Value = a.Value,
                            Description = a.Description
                        });
                        folder.Variables.Add(gv);
                    }
                }
                return folder;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetFolderStructureAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Deserializes global variables from old content into folders
        /// </summary>
        /// <param name="gvContent"></param>
        /// <returns></returns>
        public async Task<List<CFolderDto>> DeserializeOldGVS(byte[] gvContent)
        {
            try
            {
                 // Deserialization is done entirely by the parameters service; this method only
                 // adds logging around it.
                 return await _parametersService.DeserializeOldGVS(gvContent);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeserializeOldGVS()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gets the folders for the user depending on his grants
        /// </summary>
        /// <param name="samAccount"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public async Task<List<CFolderDto>> GetGVFoldersForUserDeprecatedAsync(string samAccount, string domain)
        {
            try
            {
                List<CFolderDto> folders = new List<CFolderDto>();
                // If the settings service has no LDAP value for the domain, an empty list is
                // returned and the user's groups are never queried.
                if (_settingService.GetLDAPValue(domain) == null) return folders;
                List<GroupUserBaseDto> userGroups = await _userManagementService.GetGroupsForUser(samAccount, true, domain);
                List<GroupContainerDto> ugroups = new List<GroupContainerDto>();
                foreach (GroupUserBaseDto uGroup in userGroups)
                {
                    // The exact type comparison skips subclasses of GroupContainerDto. Only
                    // containers whose GroupType is AdminGroup are kept.
                    if (uGroup.GetType() == typeof(GroupContainerDto) && ((GroupContainerDto)uGroup).GroupType == GroupTypeEnum.AdminGroup)
                    {
                       ugroups.Add((GroupContainerDto)uGroup);
                    }
                }
                // Membership in the group with Id 1 returns every folder from GetFoldersAsync. Any
                // other set of groups is passed on by id.
                if (ugroups.Any(x => x.Id.Equals(1)))
                {
                    folders = await GetFoldersAsync();
                }
                else
                {
                    List<int> ugroupIDs = ugroups.Select(a => a.Id).ToList();
                    folders = await GetAllFoldersForUserAsync(ugroupIDs);
                }
                return folders;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetGVFoldersForUser()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// GetGlobalVariableType
        /// </summary>
        /// <returns>Global variable type</returns>
        /// <example>GlobalVariableType result = await GetGlobalVariableType(input);</example>
        public async Task<GlobalVariableType> GetGlobalVariableType(string input)
        {
            try
            {
                // Get Type
                return (GlobalVariableType)Enum.Parse(typeof(GlobalVariableType), input.Substring(0, 1).ToUpper() + input.Substring(1));
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetGlobalVariableType()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// GetGlobalVariableString
        /// </summary>
        /// <returns>Global variable type</returns>
        /// <example>string result = await GetGlobalVariableString(input);</example>
        public async Task<string> GetGlobalVariableString(GlobalVariableType input)
        {
            try
            {
                // Get Type
                return input.ToString().ToLower();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetGlobalVariableString()", ex);
                throw ex;
            }
        }
        #endregion
    }

    #endregion
}
