/*
 * Resolves which groups a user belongs to and which runtime groups they may use, and reads or
 * changes permission-to-category mappings through the Entity Framework context. The two group
 * lookups share the instance fields visitedGroups and parents, resetting both at the start of each
 * call. Each lookup collects the groups that contain the user, lets GetParentsForGroup add
 * ancestor groups to parents, then merges both lists and removes duplicates by Id. The runtime
 * group queries split rows by whether Type is set and return name-to-Id dictionaries ordered by
 * Id. Every method logs its exception and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using System.Security.Principal;
using System.Net.NetworkInformation;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using Microsoft.AspNetCore.Http;
using System.DirectoryServices.AccountManagement;
using Microsoft.Identity.Client;
using Microsoft.Graph;
using System.Net.Http;

namespace RALVIDOR.Flowster.UserManagementService {
    public partial class UserManagementService : IUserManagementService {

        #region GET
        /// <summary>
        /// Returns the groups that directly contain the account, plus their ancestors when
        /// includeParents is true.
        /// </summary>
        public async Task<List<GroupUserBaseDto>> GetGroupsForUser(string samAccount, bool includeParents, string domain) {
            try {
                // visitedGroups and parents are shared fields, so they are cleared here; otherwise
                // results from an earlier call would leak into this one.
                visitedGroups = new List<GroupUserBaseDto>();
                parents = new List<GroupUserBaseDto>();

                var localGroups = await GetAllGroupsAsync();
                foreach (GroupUserBaseDto gc in localGroups) {
                    // A group counts as a direct match when FindUserAccount finds the account and
                    // domain in it.
                    if (await FindUserAccount(gc, samAccount, domain)) {
                        visitedGroups.Add(gc);
                    }
                }

                if (includeParents) {
                    foreach (GroupUserBaseDto parent in visitedGroups) {
                        // GetParentsForGroup is expected to append ancestors to the shared parents
                        // list, which is merged in below.
                        await GetParentsForGroup((parent as GroupContainerDto));
                    }
                }
                visitedGroups.AddRange(parents);
                // Duplicates are dropped by Id, keeping the first occurrence, so a direct match
                // wins over the same group found as a parent. For example, group 3 matched
                // directly and again as the parent of group 7 appears once.
                return visitedGroups.GroupBy(cust => cust.Id).Select(grp => grp.First()).ToList();
            } catch (Exception e) {
                await _loggingService.LogException("GetAgentsForGroup()", e);
                throw e;
            }
        }

        /// <summary>
        /// Perform the GroupSearch by group; 
        /// works for applpications authenticates with oauth2
        /// </summary>
        /// <param name="id"></param>
        /// <param name="azureGroupIds"></param>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        public async Task<List<GroupUserBaseDto>> GetGroupsForExternalUserAsync(string id, IEnumerable<string> azureGroupIds, string accessToken) {
            try {
                // The external id is first mapped to a group child record, whose Identifier and
                // Domain are then used for the ordinary account match.
                int idChild = await GetGroupChildIdForExternalUser(id);
                GroupChildDto child = await GetUserById(idChild);

                visitedGroups = new List<GroupUserBaseDto>();
                parents = new List<GroupUserBaseDto>();

                // The true argument is passed on to GetAllGroupsAsync; the group's Children are
                // read below, so they must be present on each returned group.
                var localGroups = await GetAllGroupsAsync(true);

                foreach (GroupUserBaseDto group in localGroups) {
                    if (await FindUserAccount(group, child.Identifier, child.Domain)) {
                        visitedGroups.Add(group);
                    } else {
                        // If the direct match fails, each direct child of exact type GroupChildDto
                        // that is an external user is checked through IsUserInGroup with the
                        // caller's access token.
                        foreach (GroupUserBaseDto child1 in group.Children) {
                            // Type == GroupChildDto
                            if (child1.GetType() == typeof(GroupChildDto) && (child1 as GroupChildDto).ChildType == GroupChildTypeEnum.ExternalUser) {

                                if (await IsUserInGroup(null, (child1 as GroupChildDto).Identifier, null, true, (child1 as GroupChildDto).Domain, id, accessToken)) {
                                    // A group can be added more than once here if several external
                                    // children match; the Id deduplication at the end collapses
                                    // these entries.
                                    visitedGroups.Add(group);
                                };
                            }
                        }
                    }
                }

                // Unlike GetGroupsForUser, ancestor groups are always collected here.
                foreach (GroupUserBaseDto parent in visitedGroups) {
                    await GetParentsForGroup((parent as GroupContainerDto));
                }

                visitedGroups.AddRange(parents);
                return visitedGroups.GroupBy(cust => cust.Id).Select(grp => grp.First()).ToList();
            } catch (Exception e) {
                await _loggingService.LogException("GetGroupsForExternalUserAsync()", e);
                throw e;
            }
        }

        public async Task<Dictionary<string, int>> GetWindowsRuntimeGroups() {
            try {
                Dictionary<string, int> returnValue = new Dictionary<string, int>();

                // Only rows whose Type is null are selected; GetLinuxRuntimeGroups takes the
                // complementary set.
                foreach (RuntimeGroup group in await _flowsterContext.RuntimeGroup.Where(p => p.Type.HasValue == false).ToListAsync()) {
                    // Dictionary.Add throws ArgumentException if two selected rows share a
                    // GroupName.
                    returnValue.Add(group.GroupName, group.Id);
                }

                // The dictionary is rebuilt by inserting entries in ascending Id order, so callers
                // enumerate groups sorted by Id rather than by name.
                returnValue = (from x in returnValue orderby x.Value select x)
                              .ToDictionary(keyItem => keyItem.Key,
                                        valueItem => valueItem.Value);

                return returnValue;
            } catch (Exception e) {
                await _loggingService.LogException("GetWindowsRuntimeGroups()", e);
                throw e;
            }

        }

        public async Task<Dictionary<string, int>> GetAvailableWindowsRuntimeGroups() {
            try {
                Dictionary<string, int> returnValue = new Dictionary<string, int>();
                // RuntimeBinding is loaded eagerly because the availability check below runs in
                // memory on each group's bindings.
                List<RuntimeGroup> runtimeGroups = await _flowsterContext.RuntimeGroup.Where(p => p.Type.HasValue == false).Include(o => o.RuntimeBinding).ToListAsync();

                // One timestamp is taken before the loop, so every group is judged against the
                // same instant.
                DateTime now = DateTime.UtcNow;
                foreach (RuntimeGroup group in runtimeGroups) {
                    // A group is available when at least one binding was checked less than 5
                    // minutes ago. A LastCheck 4 minutes old qualifies, one exactly 5 minutes old
                    // does not, and bindings with no LastCheck are ignored.
                    if (group.RuntimeBinding.Where(o => o.LastCheck.HasValue && now.Subtract(o.LastCheck.Value).TotalMinutes < 5).Count() > 0) {
                        returnValue.Add(group.GroupName, group.Id);
                    }
                }

                returnValue = (from x in returnValue orderby x.Value select x)
                              .ToDictionary(keyItem => keyItem.Key,
                                        valueItem => valueItem.Value);

                return returnValue;
            } catch (Exception e) {
                await _loggingService.LogException("GetWindowsRuntimeGroups()", e);
                throw e;
            }
        }


        public async Task<Dictionary<string, int>> GetWindowsRuntimeGroupsForUser(string samAccount, string fullUsername) {

            try {
                Dictionary<string, int> returnValue = new Dictionary<string, int>();
                List<RuntimeGroupDto> allGroups = new List<RuntimeGroupDto>();


                string domain = fullUsername.Split('\\')[0];

                List<RuntimeGroup> runtimeGroups = await _flowsterContext.RuntimeGroup.Where(p => p.Type.HasValue == false).ToListAsync();

                // The configured super admin, compared case-insensitively, gets every runtime
                // group without any membership lookup.
                if (String.Compare((await _settingManagement.GetSettingValue(SettingEnum.SuperAdmin)).ToLower(), fullUsername.ToLower(), true) == 0) {
                    allGroups = await GetRuntimeGroups();
                } else {
                    List<GroupUserBaseDto> groups = await this.GetGroupsForUser(samAccount, true, domain);

                    // Cast throws InvalidCastException if any returned group is not a
                    // GroupContainerDto. Membership in any admin group, direct or inherited, also
                    // grants every runtime group.
                    if (groups.Cast<GroupContainerDto>().Any(item => item.GroupType == GroupTypeEnum.AdminGroup)) {
                        allGroups = await GetRuntimeGroups();
                    } else {

                        foreach (GroupContainerDto item in groups) {
                            // Otherwise the runtime groups assigned to all of the user's groups,
                            // including parent groups, are unioned.
                            allGroups.AddRange(item.AssignedRuntimeGroups);
                        }
                    }

                    //remove duplicated values
                    allGroups = allGroups.GroupBy(elem => elem.Id).Select(group => group.First()).ToList();
                }

                // Whatever the source of allGroups, only rows with a null Type are returned, so
                // even admins receive just that subset here.
                foreach (RuntimeGroup group in runtimeGroups) {

                    if (allGroups.Any(gr => gr.Id == group.Id)) {
                        returnValue.Add(group.GroupName, group.Id);
                    }
                }

                returnValue = (from x in returnValue orderby x.Value select x)
                              .ToDictionary(keyItem => keyItem.Key,
                                        valueItem => valueItem.Value);

                return returnValue;
            } catch (Exception e) {
                await _loggingService.LogException("GetWindowsRuntimeGroupsForUser()", e);
                throw e;
            }

        }

        public async Task<Dictionary<string, int>> GetLinuxRuntimeGroups() {

            try {
                Dictionary<string, int> returnValue = new Dictionary<string, int>();

                // Selects rows whose Type is set, the complement of the Windows queries above.
                foreach (RuntimeGroup group in await _flowsterContext.RuntimeGroup.Where(p => p.Type.HasValue == true).ToListAsync()) {
                    returnValue.Add(group.GroupName, group.Id);
                }
                returnValue = (from x in returnValue orderby x.Value select x)
                              .ToDictionary(keyItem => keyItem.Key,
                                        valueItem => valueItem.Value);

                return returnValue;
            } catch (Exception e) {
                await _loggingService.LogException("GetLinuxRuntimeGroups()", e);
                throw e;
            }

        }

        public async Task<List<RuntimeGroupDto>> GetRuntimeGroups() {
            try {
                // Maps every runtime group row regardless of Type.
                return (await _flowsterContext.RuntimeGroup.ToListAsync())
                        .Select(x => new RuntimeGroupDto(x))
                        .ToList();
            } catch (Exception e) {
                await _loggingService.LogException("GetRuntimeGroups()", e);
                throw e;
            }
        }

        public async Task<bool> ClearCategoryPermissionMapping(int idPermission) {

            try {
                // The query does not run until RemoveRange enumerates it, and all mappings for the
                // permission are deleted at that point.
                IQueryable<PermissionCategoryMapping> permittedCategories = _flowsterContext.PermissionCategoryMapping.Where(x => x.IdPermission == idPermission);

                _flowsterContext.PermissionCategoryMapping.RemoveRange(permittedCategories);

                await _flowsterContext.SaveChangesAsync();

                // Returns true even when no mapping existed for the permission.
                return true;
            } catch (Exception e) {
                await _loggingService.LogException("ClearCategoryPermissionMapping()", e);
                throw e;
            }
        }

        public async Task<List<int>> GetMappedCategoriesForPermission(int permissionId) {

            try {
                List<int> categories = await _flowsterContext.PermissionCategoryMapping.AsNoTracking()
                                                .Where(pcm => pcm.IdPermission == permissionId)
                                                .Select(x => x.IdCategory)
                                                .ToListAsync();

                List<int> idCategories = new List<int>();
                idCategories.AddRange(categories);

                // Distinct removes repeated category ids, so a category mapped twice is returned
                // once.
                return idCategories.Distinct().ToList();
            } catch (Exception e) {
                await _loggingService.LogException("GetMappedCategoriesForPermission()", e);
                throw e;
            }
        }

        public async Task<List<Tuple<int, string>>> GetMappedDisplayNamesForPermission(int permissionId) {

            try {
                List<Tuple<int, string>> displayNames = _flowsterContext.PermissionCategoryMapping.AsNoTracking()
                                                .Where(pcm => pcm.IdPermission == permissionId)
                                                .Select(c => new Tuple<int, string>(c.IdCategory, c.DisplayNames))
                                                .ToList();

                List<Tuple<int, string>> idCategories = new List<Tuple<int, string>>();
                idCategories.AddRange(displayNames);

                // Tuple equality compares both items, so identical pairs collapse, while the same
                // category with different DisplayNames values stays as separate entries.
                return idCategories.Distinct().ToList();
            } catch (Exception e) {
                await _loggingService.LogException("GetMappedCategoriesForPermission()", e);
                throw e;
            }
        }
        #endregion

        #region PUT       
        /// <summary>
        /// The params array lets callers pass the category ids one by one; each id becomes a new
        /// mapping row, with no check for an existing row for the same pair.
        /// </summary>
        public async Task<bool> AddMappingCategoryPermission(int idPermission, params int[] idCategories) {

            try {
                if (idCategories.Any()) {

                    _flowsterContext.PermissionCategoryMapping.AddRange(
                        idCategories.Select(x => new PermissionCategoryMapping() { IdPermission = idPermission, IdCategory = x })
                    );

                    await _flowsterContext.SaveChangesAsync();

                    return true;
                }
            } catch (Exception e) {
                await _loggingService.LogException("GetMappedCategoriesForPermission()", e);
                throw e;
            }

            // Reached only when idCategories is empty; in that case nothing is written and the
            // method returns false.
            return false;
        }
        #endregion
    }
}
