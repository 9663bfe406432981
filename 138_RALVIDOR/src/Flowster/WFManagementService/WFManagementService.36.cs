/*
 * Decides whether a user may use a workflow timestamp, walks category trees, fetches workflows
 * waiting for more input, and loads saved workflow profiles. HasRightsOnTimestamp tries cheaper
 * checks first and returns at the first one that grants access. It consults admin-group
 * permissions through ParsePermissionRecursive and group members through CheckGroupsChildren,
 * resetting the shared `items` field before those calls. The category helpers query only
 * non-deleted children. LoadProfileForWorkflow resolves names from the timestamp and hands them to
 * GetLastProfileForWorkflowAsync, which falls back from name plus version to name alone.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.LoggingService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Returns true as soon as any check grants access, in this order: master tenant, super
        /// admin, an admin-group permission mapped to the workflow's category, a direct or group
        /// entry in the timestamp's user list, and membership in one of the timestamp's groups.
        /// Exceptions are logged and rethrown.
        /// </summary>
        public async Task<bool> HasRightsOnTimestamp(int timestampId, string username, string domain)
        {
            try
            {
                if (await _userManagementService.IsUserMasterTenant(username, domain))
                {
                    return true;
                }

                // The user is loaded before the super-admin check because its Id is compared with
                // user entries further down.
                GroupChildDto user = await _userManagementService.GetUserForSamAccountAsync(username, domain);

                if (await _userManagementService.IsUserSuperAdmin(username, domain, null))
                {
                    return true;
                }

                List<GroupUserBaseDto> userGroups = await _userManagementService.GetGroupsForUser(username, true, domain);
                List<GroupContainerDto> adminGroupsForUser = new List<GroupContainerDto>();
                foreach (GroupUserBaseDto group in userGroups)
                {
                    // The type must be exactly GroupContainerDto, so subclasses and plain group
                    // children never count as admin groups.
                    if (group.GetType() == typeof(GroupContainerDto))
                    {
                        if (((GroupContainerDto)group).GroupType == GroupTypeEnum.AdminGroup)
                        {
                            adminGroupsForUser.Add((GroupContainerDto)group);
                        }
                    }
                }

                List<PermissionDto> permissionsForUser = new List<PermissionDto>();

                // The shared `items` field starts empty here and is reset again before each
                // CheckGroupsChildren call below.
                items = new List<GroupChildDto>();
                // Holds IsUserInGroup results for this call only, keyed by the plain concatenation
                // of username, identifier, domain and entry domain; user "u1", identifier "g1",
                // domains "D" and "D" give "u1g1DD". User and Group entries with equal identifier
                // and domain share one key.
                Dictionary<string, bool> cachedChecks = new Dictionary<string, bool>();

                // Loads the timestamp with its version, display name and category, plus users,
                // groups, checkouts and role mappings, so that WorkflowTimestampDto can build its
                // Parent chain and its user and group lists.
                WfTimestamp wftimestamp = await _flowsterContext.WfTimestamp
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
                            .FirstOrDefaultAsync(t => timestampId == t.Id);

                WorkflowTimestampDto timestamp = new WorkflowTimestampDto(wftimestamp);

                // Permissions are only evaluated when the user sits in at least one admin group;
                // otherwise the check skips straight to the timestamp's own user and group lists.
                if (adminGroupsForUser.Any())
                {
                    List<PermissionDto> allPermissions = await _permissionsManagementService.GetPermissionsAsync();
                    foreach (PermissionDto p in allPermissions)
                    {
                        // A permission applies when the user is found among its groups, directly
                        // or through nested groups, by ParsePermissionRecursive.
                        if (await ParsePermissionRecursive(username, domain, p.IdGroup))
                        {
                            permissionsForUser.Add(p);
                        }
                    }
                    List<int> categoriesToShow = new List<int>();
                    foreach (PermissionDto p in permissionsForUser)
                    {
                        // Category ids are gathered from every applicable permission; duplicates
                        // are harmless because only Contains is asked below.
                        categoriesToShow.AddRange(await _userManagementService.GetMappedCategoriesForPermission(p.Id));
                    }
                    // Three Parent steps from the timestamp reach the level that carries the
                    // category id loaded through the Include chain; a match on that id grants
                    // access.
                    if (categoriesToShow.Contains(timestamp.Parent.Parent.Parent.IdCategory))
                    {
                        return true;
                    }
                }

                // Each entry of the timestamp's user list is either the user themselves, matched
                // by Id, or a principal that may contain the user, checked through IsUserInGroup
                // and cached.
                foreach (GroupChildDto item in timestamp.Users)
                {
                    if (item.ChildType == GroupChildTypeEnum.User && user.Id == item.Id)
                        return true;
                    if (item.ChildType == GroupChildTypeEnum.LocalUser && user.Id == item.Id)
                        return true;
                    // A User entry whose Id differs from the caller's is still checked with
                    // IsUserInGroup, so the entry's identifier is tested as a group containing the
                    // caller.
                    if (item.ChildType == GroupChildTypeEnum.User)
                    {
                        bool cachedValue = false;
                        if (!cachedChecks.ContainsKey(username + item.Identifier + domain + item.Domain))
                        {
                            bool tmp = await _userManagementService.IsUserInGroup(username, item.Identifier, domain, true, item.Domain, null, null);
                            cachedChecks.Add(username + item.Identifier + domain + item.Domain, tmp);
                            cachedValue = tmp;
                        }
                        else
                        {
                            cachedValue = cachedChecks[username + item.Identifier + domain + item.Domain];
                        }
                        if (cachedValue) return true;
                    }
                    if (item.ChildType == GroupChildTypeEnum.Group)
                    {
                        bool cachedValue = false;
                        if (!cachedChecks.ContainsKey(username + item.Identifier + domain + item.Domain))
                        {
                             bool tmp = await _userManagementService.IsUserInGroup(username, item.Identifier, domain, true, item.Domain, null, null);
                             cachedChecks.Add(username + item.Identifier + domain + item.Domain, tmp);
                             cachedValue = tmp;
                        }
                        else
                        {
                            cachedValue = cachedChecks[username + item.Identifier + domain + item.Domain];
                        }
                        if (cachedValue) return true;
                    }
                }
                // Each assigned group is reloaded by id and its Children are walked; every child
                // is expanded with CheckGroupsChildren and the resulting entries get the same
                // tests as the user list above.
                foreach (GroupContainerDto group in timestamp.Groups)
                {
                    GroupContainerDto groupWithChildren = await _userManagementService.GetGroupByIdAsync(group.Id, true);
                    foreach (GroupUserBaseDto child in groupWithChildren.Children)
                    {
                        // Reset before each child so entries gathered for one child are not
                        // carried into the next.
                        items = new List<GroupChildDto>();
                        foreach (GroupChildDto item in CheckGroupsChildren(child))
                        {
                            if (item.ChildType == GroupChildTypeEnum.User && user.Id == item.Id)
                                return true;
                            if (item.ChildType == GroupChildTypeEnum.LocalUser && user.Id == item.Id)
                                return true;
                            if (item.ChildType == GroupChildTypeEnum.User)
                            {
                                bool cachedValue = false;
                                if (!cachedChecks.ContainsKey(username + item.Identifier + domain + item.Domain))
                                {
                                    bool tmp = await _userManagementService.IsUserInGroup(username, item.Identifier, domain, true, item.Domain, null, null);
                                    cachedChecks.Add(username + item.Identifier + domain + item.Domain, tmp);
                                    cachedValue = tmp;
                                }
                                else
                                {
                                    cachedValue = cachedChecks[username + item.Identifier + domain + item.Domain];
                                }
                                if (cachedValue) return true;
                            }
                            if (item.ChildType == GroupChildTypeEnum.Group)
                            {
                                bool cachedValue = false;
                                if (!cachedChecks.ContainsKey(username + item.Identifier + domain + item.Domain))
                                {
                                    bool tmp = await _userManagementService.IsUserInGroup(username, item.Identifier, domain, true, item.Domain, null, null);
                                    cachedChecks.Add(username + item.Identifier + domain + item.Domain, tmp);
                                    cachedValue = tmp;
                                }
                                else
                                {
                                    cachedValue = cachedChecks[username + item.Identifier + domain + item.Domain];
                                }
                                if (cachedValue) return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("HasRightsOnTimestamp()", ex);
                throw ex;
            }
            // Reached only when every check above has failed.
            return false;
        }
        /// <summary>
        /// Returns true when the user appears in any listed group or its nested groups. Group
        /// entries are tested with IsUserInGroup, while User and LocalUser entries are compared by
        /// identifier and domain, ignoring case. Nested GroupContainerDto children recurse with a
        /// one-element list, depth first, stopping at the first match. An empty list returns false.
        /// </summary>
        private async Task<bool> ParsePermissionRecursive(string samAccount, string domain, List<int> groupIds)
        {
            try
            {
                foreach (int i in groupIds)
                {
                    GroupContainerDto groupWithChildren = await _userManagementService.GetGroupByIdAsync(i, true);
                    foreach (GroupUserBaseDto child in groupWithChildren.Children)
                    {
                        // Exact type checks decide the branch: GroupChildDto entries are
                        // principals, GroupContainerDto entries are nested groups, and any other
                        // type is skipped.
                        if (child.GetType() == typeof(GroupChildDto))
                        {
                            if ((child as GroupChildDto).ChildType == GroupChildTypeEnum.Group)
                            {
                                GroupChildDto group = child as GroupChildDto;
                                if (await _userManagementService.IsUserInGroup(samAccount, group.Identifier, domain, true, group.Domain, null, null))
                                {
                                    return true;
                                }
                            }
                            else if ((child as GroupChildDto).ChildType == GroupChildTypeEnum.User)
                            {
                                GroupChildDto user = child as GroupChildDto;
                                // Both identifier and domain must match after ToLower; "U1" in "D"
                                // matches samAccount "u1" with domain "d".
                                if (user.Identifier.ToLower().Equals(samAccount.ToLower()) && user.Domain.ToLower().Equals(domain.ToLower()))
                                    return true;
                            }
                            else if ((child as GroupChildDto).ChildType == GroupChildTypeEnum.LocalUser)
                            {
                                GroupChildDto user = child as GroupChildDto;
                                if (user.Identifier.ToLower().Equals(samAccount.ToLower()) && user.Domain.ToLower().Equals(domain.ToLower()))
                                    return true;
                            }
                            else if ((child as GroupChildDto).ChildType == GroupChildTypeEnum.User)
                            {
                                GroupChildDto user = child as GroupChildDto;
                                if (await _userManagementService.IsUserInGroup(samAccount, user.Identifier, domain, true, user.Domain, null, null))
                                {
                                    return true;
                                }
                            }

                        }
                        else if (child.GetType() == typeof(GroupContainerDto))
                        {
                            if (await ParsePermissionRecursive(samAccount, domain, new List<int>() { child.Id }))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParsePermissionRecursive()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns the ids of the direct child categories only, in the order the query yields them,
        /// and an empty list for a leaf or unknown id. A row is kept unless IsDeleted is true.
        /// </summary>
        public async Task<List<int>> GetCatChildrenIdsFirstLevel(int catID)
        {
            try
            {
                List<int> returnValue = new List<int>();
                List<Category> cats = await _flowsterContext.Category.Where(c => c.ParentId == catID && c.IsDeleted != true).ToListAsync();
                foreach (Category cat in cats)
                {
                    returnValue.Add(cat.Id);
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCatChildrenIdsFirstLevel()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// The direct child categories of a category, in their order, deleted ones left out.
        /// </summary>
        public async Task<List<WorkflowCategoryDto>> GetSubCatsFirstLevel(int id)
        {
            try
            {
                // Filtering and ordering by OrderIndex run in the query; the rows are then loaded
                // and mapped to WorkflowCategoryDto in memory.
                return (await _flowsterContext.Category.Where(c => c.ParentId == id && c.IsDeleted != true)
                    .OrderBy(c => c.OrderIndex).ToListAsync()).Select(c => new WorkflowCategoryDto(c)).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetSubCatsFirstLevel()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Collects every non-deleted descendant, depth first with each parent before its own
        /// subtree, and leaves out the starting id. If category 1 has children 2 and 3 and 2 has
        /// child 4, the call for 1 yields 2, 4, 3. Each visited category issues its own query.
        /// </summary>
        public async Task<List<int>> GetCatChildrenIds(int catID)
        {
            try
            {
                List<int> returnValue = new List<int>();
                List<Category> cats = await _flowsterContext.Category.Where(c => c.ParentId == catID && c.IsDeleted != true).ToListAsync();
                foreach (Category cat in cats)
                {
                    returnValue.Add(cat.Id);
                    returnValue.AddRange(await GetCatChildrenIds(cat.Id));
                }
                return returnValue;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCatChildrenIds()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Errors are logged and swallowed, so the caller gets an empty list both on failure and
        /// when nothing is waiting.
        /// </summary>
        public async Task<List<Workflow>> GetWaitingForMoreInputParameters(string username, int groupChildID)
        {
            List<Workflow> result = new List<Workflow>();
            try
            {
                result = await _approvalManagementService.GetSpecialPersistedWorkflows(username, groupChildID, WorkflowTypeEnum.WaitForMoreInput, null);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWaitingForMoreInputParameters", ex);
            }
            return result;
        }
        /// <summary>
        /// Narrows the lookup by guid and returns the first match, null when the list is empty. On
        /// an exception it logs and returns a new, empty Workflow rather than null.
        /// </summary>
        public async Task<Workflow> GetWaitingForMoreInputParameter(string username, int groupChildID, string guid)
        {
            Workflow result = new Workflow();
            try
            {
                List<Workflow> resultList = await _approvalManagementService.GetSpecialPersistedWorkflows(username, groupChildID, WorkflowTypeEnum.WaitForMoreInput, guid);
                result = resultList.FirstOrDefault();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWaitingForMoreInputParameters", ex);
            }
            return result;
        }
        /// <summary>
        /// Passes null for both the username and the group child id where the per-user variant
        /// supplies values. Failures are logged and produce an empty list.
        /// </summary>
        public async Task<List<Workflow>> GetWaitingForMoreInputParametersForAll()
        {
            List<Workflow> result = new List<Workflow>();
            try
            {
                result = await _approvalManagementService.GetSpecialPersistedWorkflows(null, null, WorkflowTypeEnum.WaitForMoreInput, null);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWaitingForMoreInputParametersForAll", ex);
            }
            return result;
        }
        /// <summary>
        /// Applies the latest stored profile for the timestamp's workflow and returns
        /// ApplyProfile's result, or false when no profile exists. Exceptions are logged and
        /// rethrown.
        /// </summary>
        public async Task<bool> LoadProfileForWorkflow(int timestampId)
        {
            try
            {
                WorkflowTimestampDto timestamp = await GetWorkflowTimestamp(timestampId, true);
                // The display name is read one Parent level above the version name; both must
                // already be on the DTO returned by GetWorkflowTimestamp.
                WorkflowProfileDto profile = await GetLastProfileForWorkflowAsync(timestamp.Parent.Parent.DisplayName, timestamp.Parent.VersionName);

                if (profile != null)
                {
                    // The profile is pointed at this timestamp before being applied, so
                    // ApplyProfile receives the target along with the profile data.
                    profile.TimestampId = timestampId;
                    return await _parametersManagementService.ApplyProfile(profile, false);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("LoadProfileForWorkflow()", ex);
                throw ex;
            }
            return false;
        }

        /// <summary>
        /// Returns the newest profile for the exact name and version, or else the newest for the
        /// name with any version, or null. If a workflow has profiles only for versions "1" and "2"
        /// and version "3" is asked for, the later of those two is returned.
        /// </summary>
        public async Task<WorkflowProfileDto> GetLastProfileForWorkflowAsync(string workflowName, string workflowVersion)
        {
            try
            {
                // The name and version filter runs in the query; sorting by Date happens in memory
                // after loading all matches, and the first row is the newest.
                WfProfile profile = (await _flowsterContext.WfProfile
                            .Where(wp => wp.WfName == workflowName && wp.WfVersion == workflowVersion)
                            .ToListAsync())
                            .OrderByDescending(x => x.Date).FirstOrDefault();

                if (profile == null)
                {
                    profile = (await _flowsterContext.WfProfile
                            .Where(wp => wp.WfName == workflowName)
                            .ToListAsync())
                            .OrderByDescending(x => x.Date).FirstOrDefault();
                }

                if (profile == null)
                {
                    return null;
                }

                // Copies the entity into a DTO; TimestampId is left unset here and is filled in by
                // LoadProfileForWorkflow.
                return new WorkflowProfileDto()
                {
                    Id = profile.Id,
                    Name = profile.Name,
                    Notes = profile.Notes,
                    WorkflowName = profile.WfName,
                    WorkflowVersion = profile.WfVersion,
                    SerializedXML = profile.SerializedXml,
                    Date = profile.Date,
                    CustomGUI = profile.CustomGui
                };
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetLastProfileForWorkflowAsync()", ex);
                throw ex;
            }
        }
    }
}
