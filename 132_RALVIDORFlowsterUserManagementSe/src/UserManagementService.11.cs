/*
 * Decides which workflow timestamps, runtime groups and agents a user may reach, by combining
 * permission records, group membership checks and database queries through the shared
 * _flowsterContext. GetTimestampsForCategCore loads the default timestamps of one category and
 * keeps them either wholesale, for super admins and admins of a mapped category, or one by one
 * when the user appears directly or through a group. GetLinuxRuntimeGroups builds on
 * GetRuntimeGroupsForUserAsync, which gathers runtime groups from the user's directory groups.
 * Each public method logs any exception through _loggingService under its own name and then
 * rethrows it.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        /// <summary>
        /// Returns the category's default timestamps the user may see: every timestamp for super
        /// admins and for admins whose permissions map to categID, otherwise only those naming the
        /// user in Users, or reaching the user through a group in Users or Groups.
        /// </summary>
        public async Task<List<WorkflowTimestampDto>> GetTimestampsForCategCore(int categID, int userID, string username, string domain, bool isAdmin)
        {
            try
            {
                List<PermissionDto> permissionsForUser = new List<PermissionDto>();

                // The super admin flag is computed once and applies to every timestamp in the loop
                // below.
                var isSuperAdmin = await IsUserSuperAdmin(username, domain, null);

                var permissions = await _permissionsManagementService.GetPermissionsAsync();
                // Keeps each permission whose group the user belongs to, as resolved recursively
                // by ParsePermissionRecursive, so it costs one awaited check per permission
                // record.
                foreach (PermissionDto p in permissions)
                {
                    if (await ParsePermissionRecursive(username, domain, p.IdGroup))
                    {
                        permissionsForUser.Add(p);
                    }
                }

                List<int> categoriesToShow = new List<int>();
                foreach (PermissionDto p in permissionsForUser)
                {
                    // Category ids can repeat across permissions; the admin test below applies
                    // Distinct before Contains.
                    categoriesToShow.AddRange(await GetMappedCategoriesForPermission(p.Id));
                }

                // Caches IsUserInGroup results for this call only, keyed by the concatenation of
                // username, group identifier, user domain and group domain, so a group shared by
                // many timestamps is resolved once.
                Dictionary<String, bool> cachedChecks = new Dictionary<String, bool>();

                var timestampsToAdd = new List<WorkflowTimestampDto>();

                // The Includes load the version, display name, category, user, group, checkout and
                // role mapping navigations that the WorkflowTimestampDto constructor reads; only
                // IsDefault timestamps of categID are fetched, then projected in memory after
                // ToListAsync.
                var timestampDtos = (await _flowsterContext.WfTimestamp
                    .Include(x => x.WfVersion)
                        .ThenInclude(x => x.WfDisplayName)
                            .ThenInclude(x => x.Category)
                    .Include(x => x.WfUser)
                        .ThenInclude(x => x.GroupChild)
                    .Include(x => x.WfGroup)
                        .ThenInclude(x => x.Group)
                    .Include(x => x.WfCheckout)
                        .ThenInclude(x => x.GroupChild)
                    .Include(x => x.RoleMapping)
                    .Where(timestamp => timestamp.WfVersion.WfDisplayName.Category.Id == categID && timestamp.IsDefault).ToListAsync())
                    .Select(timestamp =>
                    {
                        return new WorkflowTimestampDto(timestamp);
                    });

                foreach (var timestamp in timestampDtos)
                {
                    // Example: if the user's permissions map to categories 3 and 5, an admin
                    // asking for category 5 gets every timestamp, while a request for category 4
                    // falls through to the per-timestamp checks.
                    if (isSuperAdmin || (isAdmin && categoriesToShow.Distinct().Contains(categID)))
                    {
                        if (!timestampsToAdd.Contains(timestamp))
                        {
                            timestampsToAdd.Add(timestamp);
                        }
                    }
                    else
                    {
                        // First pass: the timestamp's own Users entries, matched either by user id
                        // or by membership in a listed group.
                        foreach (GroupChildDto gcd in timestamp.Users)
                        {
                            if (gcd.ChildType == GroupChildTypeEnum.User)
                            {
                                if (userID == gcd.Id)
                                {
                                    if (!timestampsToAdd.Contains(timestamp))
                                    {
                                        timestampsToAdd.Add(timestamp);
                                        // Once the timestamp is added, the remaining entries are
                                        // skipped.
                                        break;
                                    }
                                }
                            }
                            else if (gcd.ChildType == GroupChildTypeEnum.User)
                            {
                                if (userID == gcd.Id)
                                {
                                    if (!timestampsToAdd.Contains(timestamp))
                                    {
                                        timestampsToAdd.Add(timestamp);
                                        break;
                                    }
                                }
                            }
                            else if (gcd.ChildType == GroupChildTypeEnum.Group)
                            {
                                var check = false;
                                // A cache miss awaits IsUserInGroup and stores the result, whether
                                // true or false, so a negative answer is also reused.
                                if (!cachedChecks.ContainsKey(username + gcd.Identifier + domain + gcd.Domain))
                                {
                                    var res = await IsUserInGroup(username, gcd.Identifier, domain, true, gcd.Domain);
                                    cachedChecks.Add(username + gcd.Identifier + domain + gcd.Domain, res);
                                    check = res;
                                }
                                else
                                {
                                    check = cachedChecks[username + gcd.Identifier + domain + gcd.Domain];
                                }
                                if (check)
                                {
                                    if (!timestampsToAdd.Contains(timestamp))
                                    {
                                        timestampsToAdd.Add(timestamp);
                                        break;
                                    }
                                }
                            }
                            else if (gcd.ChildType == GroupChildTypeEnum.Group)
                            {

                                var check = false;
                                if (!cachedChecks.ContainsKey(username + gcd.Identifier + domain + gcd.Domain))
                                {
                                    var res = await IsUserInGroup(username, gcd.Identifier, domain, true, gcd.Domain);
                                    cachedChecks.Add(username + gcd.Identifier + domain + gcd.Domain, res);
                                    check = res;
                                }
                                else
                                {
                                    check = cachedChecks[username + gcd.Identifier + domain + gcd.Domain];
                                }
                                if (check)
                                {
                                    if (!timestampsToAdd.Contains(timestamp))
                                    {
                                        timestampsToAdd.Add(timestamp);
                                        break;
                                    }
                                }
                            }
                        }

                        // Set when a match is found deep in the group scan, so the two enclosing
                        // loops can also break.
                        bool stopfor = false;

                        // The group scan runs only when the Users pass did not already add this
                        // timestamp.
                        if (!timestampsToAdd.Contains(timestamp))
                        {
                            foreach (GroupContainerDto group in timestamp.Groups)
                            {
                                // Loads the full group so its Children can be inspected; the
                                // Groups entries on the DTO are used only for their Id.
                                var realGroup = await GetGroupById(group.Id, true);

                                foreach (GroupUserBaseDto child in realGroup.Children)
                                {
                                    // Each child is expanded by CheckGroupsChildren into the
                                    // entries tested below with the same user and group rules as
                                    // the Users pass.
                                    var userGroupCategory = CheckGroupsChildren(child);

                                    foreach (GroupChildDto gcd in userGroupCategory)
                                    {
                                        if (gcd.ChildType == GroupChildTypeEnum.User)
                                        {
                                            if (userID == gcd.Id)
                                            {
                                                if (!timestampsToAdd.Contains(timestamp))
                                                {
                                                    timestampsToAdd.Add(timestamp);
                                                    // interrotto il foreach sopra
                                                    stopfor = true;
                                                    break;
                                                }
                                            }
                                        }
                                        else if (gcd.ChildType == GroupChildTypeEnum.User)
                                        {
                                            if (userID == gcd.Id)
                                            {
                                                if (!timestampsToAdd.Contains(timestamp))
                                                {
                                                    timestampsToAdd.Add(timestamp);
                                                    // interrotto il foreach sopra
                                                    stopfor = true;
                                                    break;
                                                }
                                            }
                                        }
                                        else if (gcd.ChildType == GroupChildTypeEnum.Group)
                                        {

                                            var check = false;
                                            if (!cachedChecks.ContainsKey(username + gcd.Identifier + domain + gcd.Domain))
                                            {
                                                var res = await IsUserInGroup(username, gcd.Identifier, domain, true, gcd.Domain);
                                                cachedChecks.Add(username + gcd.Identifier + domain + gcd.Domain, res);
                                                check = res;
                                            }
                                            else
                                            {
                                                check = cachedChecks[username + gcd.Identifier + domain + gcd.Domain];
                                            }
                                            if (check)
                                            {
                                                if (!timestampsToAdd.Contains(timestamp))
                                                {
                                                    timestampsToAdd.Add(timestamp);
                                                    // interrotto il foreach sopra
                                                    stopfor = true;
                                                    break;
                                                }
                                            }
                                        }
                                        else if (gcd.ChildType == GroupChildTypeEnum.Group)
                                        {

                                            var check = false;
                                            if (!cachedChecks.ContainsKey(username + gcd.Identifier + domain + gcd.Domain))
                                            {
                                                var res = await IsUserInGroup(username, gcd.Identifier, domain, true, gcd.Domain);
                                                cachedChecks.Add(username + gcd.Identifier + domain + gcd.Domain, res);
                                                check = res;
                                            }
                                            else
                                            {
                                                check = cachedChecks[username + gcd.Identifier + domain + gcd.Domain];
                                            }
                                            if (check)
                                            {
                                                if (!timestampsToAdd.Contains(timestamp))
                                                {
                                                    timestampsToAdd.Add(timestamp);
                                                    // interrotto il foreach sopra
                                                    stopfor = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // Propagates the inner break out of the children loop.
                                    if (stopfor)
                                    {
                                        break;
                                    }
                                }
                                // Propagates the break out of the Groups loop, ending work on this
                                // timestamp.
                                if (stopfor)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                // Order follows the query results, and a timestamp appears at most once because
                // every Add is guarded by Contains.
                return timestampsToAdd;
            }
            catch (Exception ex)
            {
                // The error is logged with the method name before being rethrown to the caller.
                await _loggingService.LogException("GetTimestampsForCategCore()", ex);
                throw ex;
            }
        }

        #region Runtimes

        /// <summary>
        /// Gets the list of RuntimeGroupDto for the given user, inherited from the directory groups
        /// </summary>
        /// <param name="userName">Account name of the user</param>
        /// <param name="userDomain">user domain</param>
        /// <returns>List of RuntimeGroupDto</returns>
        public async Task<List<RuntimeGroupDto>> GetRuntimeGroupsForUserAsync(string userName, string userDomain)
        {
            try
            {
                List<RuntimeGroupDto> resultList = new List<RuntimeGroupDto>();

                // Collects the directory groups of the user; each one is read as a
                // GroupContainerDto to reach its assigned runtime groups.
                List<GroupUserBaseDto> forUserGroups = await GetGroupsForUser(userName, true, userDomain);

                foreach (GroupUserBaseDto item in forUserGroups)
                {
                    GroupContainerDto group = item as GroupContainerDto;
                    // The same runtime group can arrive from several of the user's groups, so
                    // duplicates are expected here.
                    resultList.AddRange(group.AssignedRuntimeGroups);
                }

                // Deduplicates by Id, keeping the first occurrence; for example ids 4, 7, 4, 9
                // yield 4, 7, 9.
                return resultList.GroupBy(elem => elem.Id).Select(group => group.First()).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetRuntimeGroupsForUserAsync()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Gets the agents bound to the given runtime group
        /// </summary>
        /// <param name="groupId">Id of the runtime group</param>
        /// <returns>Dictionary of agent endpoint and binding id</returns>
        public async Task<Dictionary<string, int>> GetAgentsForGroup(int groupId)
        {
            try
            {
                Dictionary<string, int> returnValue = new Dictionary<string, int>();

                // Every binding row of the runtime group is loaded; an unknown or empty group
                // yields an empty dictionary.
                List<RuntimeBinding> bindings = await _flowsterContext.RuntimeBinding.Where(x => x.IdRuntimeGroup == groupId).ToListAsync();
                bindings.ForEach(match =>
                {
                    // Keys are endpoints, so two bindings with the same endpoint make
                    // Dictionary.Add throw, which the catch logs and rethrows.
                    returnValue.Add(match.Endpoint, match.Id);
                });
                return returnValue;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAgentsForGroup()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns name-to-id pairs of runtime groups that have a Type value and are also assigned
        /// to the user through GetRuntimeGroupsForUserAsync, ordered by id.
        /// </summary>
        public async Task<Dictionary<string, int>> GetLinuxRuntimeGroups(string samAccount, string domain)
        {
            try
            {
                Dictionary<string, int> returnValue = new Dictionary<string, int>();
                Dictionary<string, int> sortedRuntimesGroup = new Dictionary<string, int>();

                //Creo il dizionario che poi mi verrà ritornato, alla napkiche aggiungo i runtime group che partono solo per linux
                //[Categoria 2]
                _flowsterContext.RuntimeGroup.Where(_ => _.Type.HasValue == true).ToList().ForEach(rg =>
                {
                    sortedRuntimesGroup.Add(rg.GroupName, rg.Id);
                });
                // Rebuilds the dictionary from entries sorted ascending by Id, the order the loop
                // below walks to fill the result.
                sortedRuntimesGroup = sortedRuntimesGroup.OrderBy(x => x.Value).ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);

                //Prendo i runtime group relativi all'utente
                //[Categoria 3]
                List<RuntimeGroupDto> allowedRuntimeGroups = await GetRuntimeGroupsForUserAsync(samAccount, domain);

                // Intersects the typed runtime groups with the user's allowed ones by comparing
                // Ids; for example typed groups with ids 2, 5, 8 and allowed ids 5, 8, 11 return
                // the names of 5 and 8.
                foreach (var item in sortedRuntimesGroup)
                {
                    foreach (var rg in allowedRuntimeGroups)
                    {
                        if (item.Value == rg.Id)
                        {
                            // Keys come from sortedRuntimesGroup, so each name is unique and Add
                            // cannot collide here.
                            returnValue.Add(item.Key, item.Value);
                        }
                    }
                }

                //ritorno la lista dei runtime per linux ordinata per id        
                return returnValue;
            }
            catch (Exception ex)
            {
                // Failures in either the synchronous query or the allowed-group lookup are logged
                // here and rethrown.
                await _loggingService.LogException("GetLinuxRuntimeGroups()", ex);
                throw ex;
            }
        }

        #endregion
    }
}
