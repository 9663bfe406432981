/*
 * Builds the folder list a user may see. A domain with no LDAP value counts as a local user and
 * gets an empty list. Super admins and masters get every root folder. Other users get the root
 * folders mapped to each admin group they belong to. Root folders go through ProcessFolder, and
 * any exception is logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        #region Folder Methods

        /// <summary>
        /// Get all folders from DB
        /// </summary>
        /// <returns>List of folders</returns>
        public async Task<List<CFolderDto>> GetAllAsync(string samAccount, string domain, bool isSuperAdminOrMaster)
        {
            try
            {
                // Starts empty so the local-user exit and a user with no matching groups both
                // return an empty list rather than null.
                var result = new List<CFolderDto>();

                //check if this is a local user, the LDAP value will be null
                if (_settingService.GetLDAPValue(domain) == null)
                {
                    return result;
                }

                var groupsForUser = await _userManagementService.GetGroupsForUser(samAccount, true, domain);

                var groupContainers = new List<GroupContainerDto>();

                foreach (var g in groupsForUser)
                {
                    // The exact type check means only objects whose runtime type is
                    // GroupContainerDto itself qualify, not subclasses.
                    if (g.GetType() == typeof(GroupContainerDto) &&
                        ((GroupContainerDto)g).GroupType == GroupTypeEnum.AdminGroup)
                    {
                        groupContainers.Add((GroupContainerDto)g);
                    }
                }

                if (isSuperAdminOrMaster)
                {
                    result = await _flowsterContext.GvFolder
                                                            .AsNoTracking()
                                                            .Select(g => new CFolderDto(g))
                                                            .ToListAsync();

                    // Roots are folders whose ParentName is null or empty; only these are passed
                    // on, and the processed output replaces the flat list.
                    var parentFolders = result.Where(f => f.ParentName == string.Empty || f.ParentName == null);

                    /*Process attributes*/
                    result = await ProcessFolder(parentFolders.ToList());
                }
                else
                {
                    var ids = groupContainers.Select(a => a.Id).ToList();

                    // Each admin group's mappings are queried separately, so a user in three admin
                    // groups causes three database round trips.
                    foreach (var id in ids)
                    {
                        var folderGroups = await _flowsterContext.GvFolderGroupMapping
                                                            .AsNoTracking()
                                                            .Include(g => g.GvFolder)
                                                            .Where(g => g.IdGrp == id)
                                                            .Select(g => new CFolderDto(g.GvFolder))
                                                            .ToListAsync();

                        var parentFolders = folderGroups.Where(f => f.ParentName == string.Empty || f.ParentName == null);

                        /*Process attributes*/
                        var folders = await ProcessFolder(parentFolders.ToList());

                        result.AddRange(folders);
                        // Folders from later groups are appended and deduplicated, which depends
                        // on how CFolderDto defines equality.
                        result = result.Distinct().ToList();
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(GetAllAsync)}()", ex);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }
        #endregion
    }
}
