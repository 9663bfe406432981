/*
 * Keeps global variables, their folders and the admin groups allowed to use each one in the
 * database through one Entity Framework context. Names of variables and folders are compared
 * ignoring case. Rights come from the user's admin groups, and membership in the group with id 1
 * grants access to everything. Folders and variables refer to their parent folder by name, so
 * renaming a folder rewrites those names and then replaces the group mappings of the folder, its
 * subfolders and their variables. Most methods log an exception under the method's name and
 * rethrow it.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AssetsManagementService
{

    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        /// <summary>
        /// Every method shares this context, so changes tracked by one call stay pending until a
        /// later SaveChangesAsync on the same context writes them.
        /// </summary>
        private FlowsterContext _flowsterContext;
        private ISettingsService _settingService;
        private IUserManagementService _userManagementService;
        private ILoggingService _loggingService;
        private IParametersService _parametersService;

        public GlobalVariablesService(FlowsterContext flowsterContext, ISettingsService settingService, IUserManagementService userManagementService, ILoggingService loggingService, IParametersService parametersService)
        {
            _flowsterContext = flowsterContext;
            _settingService = settingService;
            _userManagementService = userManagementService;
            _loggingService = loggingService;
            _parametersService = parametersService;
        }

        /// <summary>
        /// A null or whitespace name returns false without querying. Otherwise both sides are
        /// lowered before comparing, so "Path" matches a stored "PATH".
        /// </summary>
        public async Task<bool> CheckGVNameExists(string name)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(name))
                    return false;

                return await _flowsterContext.GvVariable.AnyAsync(x => x.Name.ToLower().Equals(name.ToLower()));
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckGVNameExists()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// When gv.Id is non-zero, the variable with that id is left out of the search, so saving a
        /// variable under its own name returns false. An Id of 0 is checked against every variable,
        /// which suits a variable not yet stored.
        /// </summary>
        public async Task<bool> CheckGVNameExists(GlobalVariableDto gv)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(gv.Name))
                    return false;

                return await _flowsterContext.GvVariable.AnyAsync(x => x.Name.ToLower().Equals(gv.Name.ToLower()) && (gv.Id != 0 ? x.Id != gv.Id : true));
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckGVNameExists()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// An id above zero leaves that folder out of the search, as when renaming it. The default
        /// -1, or 0, checks every folder.
        /// </summary>
        public async Task<bool> CheckGVFolderExists(string name, int id = -1)
        {
            try
            {
                if (id > 0)
                {
                    return await _flowsterContext.GvFolder.AnyAsync(x => x.Name.ToLower().Equals(name.ToLower()) && x.Id != id);
                }
                else
                {
                    return await _flowsterContext.GvFolder.AnyAsync(x => x.Name.ToLower().Equals(name.ToLower()));
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckGVFolderExists()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Only groups whose runtime type is exactly GroupContainerDto and whose GroupType is
        /// AdminGroup count, so instances of derived types are skipped.
        /// </summary>
        public async Task<List<CVariableDto>> GetAllVariablesForUser(string username, string domain)
        {
            var userGroups = await _userManagementService.GetGroupsForUser(username, true, domain);

            var adminGroupsForUser = new List<GroupContainerDto>();
            foreach (var g in userGroups.ToList())
            {
                if (g.GetType() == typeof(GroupContainerDto))
                {
                    if (((GroupContainerDto)g).GroupType == GroupTypeEnum.AdminGroup)
                    {
                        adminGroupsForUser.Add((GroupContainerDto)g);
                    }
                }
            }

            //check rights
            if (adminGroupsForUser.Any(x => x.Id.Equals(1)))
            {
                // Membership in group 1 bypasses the mapping filter and returns the full list from
                // GetAllVariables.
                return await GetAllVariables();
            }

            // A user with no admin groups ends up with an empty id list and so receives an empty
            // result.
            var assignedGroupsIDs = adminGroupsForUser.Select(a => a.Id).ToList();

            // Both navigations are loaded with the query, so the loop below reads mappings and
            // attributes from memory. A variable qualifies if any one of its mappings matches one
            // of the user's groups.
            var gvrs = await _flowsterContext.GvVariable.Include(p => p.GvGroupMapping)
                .Include(p => p.GvAttribute)
                .Where(y => y.GvGroupMapping.Any(z => assignedGroupsIDs.Contains(z.IdGrp)))
                .ToListAsync();

            var result = new List<CVariableDto>();

            foreach (var gv in gvrs)
            {
                var cgv = new CVariableDto()
                {
                    AssignedAdminGroups = new List<int>(),
                    Attributes = new List<VariableAttributeDto>(),
                    Description = gv.Description,
                    FolderName = gv.FolderName,
                    Id = gv.Id,
                    Name = gv.Name
                };

                // All groups mapped to the variable are copied, including groups the user does not
                // belong to.
                gv.GvGroupMapping.ToList().ForEach(a => cgv.AssignedAdminGroups.Add(a.IdGrp));

                gv.GvAttribute.ToList().ForEach(a => cgv.Attributes.Add(new VariableAttributeDto() { ID = a.Id, Name = a.Name, Value = a.Value }));

                result.Add(cgv);
            }

            return result;
        }

        /// <summary>
        /// Names are matched as given, with no rights check. Requested names with no stored
        /// variable are simply missing from the result, and AssignedAdminGroups is not filled in
        /// here.
        /// </summary>
        public async Task<List<CVariableDto>> GetGlobalVariablesByNames(List<string> gvNames)
        {
            var gvrs = await _flowsterContext.GvVariable.Include(p => p.GvAttribute).Where(x => gvNames.Contains(x.Name)).ToListAsync();

            List<CVariableDto> result = new List<CVariableDto>();

            foreach (var gv in gvrs)
            {
                var cgv = new CVariableDto()
                {
                    Attributes = new List<VariableAttributeDto>(),
                    Description = gv.Description,
                    FolderName = gv.FolderName,
                    Id = gv.Id,
                    Name = gv.Name
                };

                gv.GvAttribute.ToList().ForEach(a => cgv.Attributes.Add(new VariableAttributeDto() { ID = a.Id, Name = a.Name, Value = a.Value }));

                result.Add(cgv);
            }

            return result;
        }

        /// <summary>
        /// When the caller passes group ids, the group lookup and the group 1 shortcut are skipped.
        /// In that case a passed id of 1 only grants access if the variable is mapped to group 1.
        /// </summary>
        public async Task<bool> HasRightsForGlobalVariableAsync(string username, string domain, int gvId, List<int> assignedUserGroupsIDs = null)
        {
            try
            {
                //check assigned groups
                if (assignedUserGroupsIDs == null)
                {
                    var userGroups = await _userManagementService.GetGroupsForUser(username, true, domain);

                    var adminGroupsForUser = new List<GroupContainerDto>();
                    foreach (var g in userGroups.ToList())
                    {
                        if (g.GetType() == typeof(GroupContainerDto))
                        {
                            if (((GroupContainerDto)g).GroupType == GroupTypeEnum.AdminGroup)
                            {
                                adminGroupsForUser.Add((GroupContainerDto)g);
                            }
                        }
                    }

                    //admins always allowed
                    if (adminGroupsForUser.Any(x => x.Id.Equals(1)))
                    {
                        return true;
                    }

                    assignedUserGroupsIDs = adminGroupsForUser.Select(a => a.Id).ToList();
                }

                //get assigned groups for global variable
                var item = await _flowsterContext.GvVariable.Include(p => p.GvGroupMapping).Include(p => p.GvAttribute).FirstOrDefaultAsync(x => x.Id == gvId);

                // A missing variable returns false. Example: passed ids [4, 7] and a variable
                // mapped to groups 7 and 9 returns true.
                if (item != null && item.GvGroupMapping.Any(map => assignedUserGroupsIDs.Contains(map.IdGrp)))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("HasRightsForGlobalVariableAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Works like HasRightsForGlobalVariableAsync, but checks the folder's own group mappings.
        /// </summary>
        public async Task<bool> HasRightsForGVFolderAsync(string username, string domain, int folderId, List<int> assignedUserGroupsIDs = null)
        {
            try
            {
                //check assigned groups
                if (assignedUserGroupsIDs == null)
                {
                    var userGroups = await _userManagementService.GetGroupsForUser(username, true, domain);

                    var adminGroupsForUser = new List<GroupContainerDto>();
                    foreach (var g in userGroups.ToList())
                    {
                        if (g.GetType() == typeof(GroupContainerDto))
                        {
                            if (((GroupContainerDto)g).GroupType == GroupTypeEnum.AdminGroup)
                            {
                                adminGroupsForUser.Add((GroupContainerDto)g);
                            }
                        }
                    }

                    //admins always allowed
                    if (adminGroupsForUser.Any(x => x.Id.Equals(1)))
                    {
                        return true;
                    }

                    assignedUserGroupsIDs = adminGroupsForUser.Select(a => a.Id).ToList();
                }

                //get assigned groups for global variable folder
                var item = await _flowsterContext.GvFolder.Include(p => p.GvFolderGroupMapping).FirstOrDefaultAsync(x => x.Id == folderId);

                if (item != null && item.GvFolderGroupMapping.Any(map => assignedUserGroupsIDs.Contains(map.IdGrp)))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("HasRightsForGVFolderAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// There is no admin shortcut here, so callers get only folders mapped to at least one of
        /// the given ids. An empty id list yields an empty result.
        /// </summary>
        public async Task<List<CFolderDto>> GetAllFoldersForUserAsync(List<int> assignedUserGroupsIDs)
        {
            IQueryable<GvFolder> query = _flowsterContext.GvFolder
                .Include(p => p.GvFolderGroupMapping)
                .Where(f => f.GvFolderGroupMapping.Any(map => assignedUserGroupsIDs.Contains(map.IdGrp)));

            List<CFolderDto> ret = new List<CFolderDto>();

            // A zero count skips loading and returns the empty list created above.
            if (await query.CountAsync() > 0)
            {
                var list = await query.ToListAsync();

                foreach (var gv in list)
                {
                    var cgv = new CFolderDto()
                    {
                        AssignedAdminGroups = new List<int>(),
                        Description = gv.Description,
                        ID = gv.Id,
                        Name = gv.Name,
                        ParentName = gv.ParentName,
                    };

                    gv.GvFolderGroupMapping.ToList().ForEach(a => cgv.AssignedAdminGroups.Add(a.IdGrp));

                    ret.Add(cgv);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the database-generated id of the new folder.
        /// </summary>
        public async Task<int> AddGlobalVariableFolder(CFolderDto folder)
        {
            try
            {
                var fld = new GvFolder()
                {
                    Name = folder.Name,
                    Description = folder.Description,
                    ParentName = folder.ParentName
                };

                _flowsterContext.GvFolder.Add(fld);
                // The folder is saved before its mappings because fld.Id is only filled after this
                // save. If a later mapping save fails, the folder row is already stored.
                await _flowsterContext.SaveChangesAsync();

                if (folder?.AssignedAdminGroups != null)
                {
                    foreach (var g in folder.AssignedAdminGroups)
                    {
                        var mapping = new GvFolderGroupMapping() { IdGrp = g, IdFolder = fld.Id };
                        _flowsterContext.GvFolderGroupMapping.Add(mapping);
                        await _flowsterContext.SaveChangesAsync();
                    }
                }

                return fld.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddFolder", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Looks the folder up by ID. An unknown ID leaves folderToEdit null, and the next access
        /// throws, which is logged and rethrown.
        /// </summary>
        public async Task<bool> EditFolder(CFolderDto folder)
        {
            try
            {
                var folderToEdit = await _flowsterContext.GvFolder.Where(p => p.Id == folder.ID).FirstOrDefaultAsync();

                // Variables point to their folder by name, so each one under the old name is moved
                // to the new name.
                foreach (var gv in _flowsterContext.GvVariable.Where(p => p.FolderName == folderToEdit.Name))
                {
                    gv.FolderName = folder.Name;
                }

                //check parent folder
                foreach (var f in _flowsterContext.GvFolder.Where(p => p.ParentName == folderToEdit.Name))
                {
                    f.ParentName = folder.Name;
                }

                // Name and description are updated, but ParentName is not, so this method does not
                // move the folder.
                folderToEdit.Name = folder.Name;
                folderToEdit.Description = folder.Description;

                // This save must come before AssignGVRights. That method queries the database for
                // the folder by its new name and for subfolders by ParentName, and unsaved renames
                // would not be found, leaving the rights unchanged.
                await _flowsterContext.SaveChangesAsync();

                await AssignGVRights(folder.Name, folder.AssignedAdminGroups);

                // Writes the mapping removals and additions that AssignGVRights only tracked.
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditFolder", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Replaces group mappings for the named folder, every subfolder reached through
        /// ParentName, and every variable whose FolderName matches one of those folders. Nothing is
        /// saved here, so the caller must call SaveChangesAsync. Example: folder A holds subfolder
        /// B, B holds variable v, and rights is [3, 5]. A, B and v each end up mapped to exactly
        /// groups 3 and 5.
        /// </summary>
        private async Task<bool> AssignGVRights(string folderName, List<int> rights)
        {
            // A null or empty list becomes an empty list, which removes every existing mapping
            // below without adding new ones.
            if (rights == null || rights?.Count() == 0)
            {
                rights = new List<int>();
            }

            var gvFolder = await _flowsterContext.GvFolder.FirstOrDefaultAsync(a => a.Name == folderName);
            // An unknown folder name changes nothing, and the method still returns true.
            if (gvFolder != null)
            {
                var currentRights = _flowsterContext.GvFolderGroupMapping.Where(x => x.IdFolder == gvFolder.Id);
                _flowsterContext.GvFolderGroupMapping.RemoveRange(currentRights);

                foreach (var gv in rights)
                {
                    var mapping = new GvFolderGroupMapping() { IdGrp = gv, IdFolder = gvFolder.Id };
                    _flowsterContext.GvFolderGroupMapping.Add(mapping);
                }

                // The subfolders are loaded into a list before recursing, so each recursive call
                // runs its own queries after this query has finished reading. The same rights are
                // passed down unchanged.
                var subFolders = _flowsterContext.GvFolder.Where(a => a.ParentName == folderName).ToList();
                foreach (var folder in subFolders)
                {
                    await AssignGVRights(folder.Name, rights);
                }

                var gvs = _flowsterContext.GvVariable.Where(a => a.FolderName == folderName).ToList();
                foreach (var gv in gvs)
                {
                    // Each variable's old mappings are removed before the new ones are added, so
                    // groups missing from rights lose access to the variable.
                    var currentGVRights = _flowsterContext.GvGroupMapping.Where(x => x.IdGv == gv.Id);
                    _flowsterContext.GvGroupMapping.RemoveRange(currentGVRights);
                    foreach (var g in rights)
                    {
                        var mapping = new GvGroupMapping() { IdGrp = g, IdGv = gv.Id };
                        _flowsterContext.GvGroupMapping.Add(mapping);
                    }
                }
            }

            return true;
        }
    }
}
