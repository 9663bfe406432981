/*
 * Decides which workflow timestamps a user may access, and whether a user may access a workflow
 * display name. HasRightsOnTimestamp loads the requested timestamps with their related data, then
 * grants each one in turn: first by super-admin status, then by the caller's admin flag plus a
 * permission-mapped category, then by a direct user entry or group membership on the timestamp.
 * Group memberships are looked up through the user management service and memoized per call.
 * HasRightsOnDisplayName returns early for master-tenant and super-admin users; otherwise it needs
 * an admin group and a permission whose mapped categories include the display name's category.
 * Both methods reset the shared items field, and both log any exception under their own name and
 * then rethrow it.
 */
namespace RALVIDOR.Flowster.WFManagementService
{
    #region usings
    using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
    using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
    using RALVIDOR.Flowster.EmailManagementService.Interfaces;
    using RALVIDOR.Flowster.EventingManagementService.Interfaces;
    using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
    using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
    using RALVIDOR.Flowster.LoggingService.Interfaces;
    using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
    using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
    using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
    using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
    using RALVIDOR.Flowster.UserManagementService.Interfaces;
    using RALVIDOR.Flowster.WFManagementService.Interfaces;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.Extensions.Options;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    #endregion


    /// <summary>
    /// WF management service.
    /// </summary>
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Checks for rights on timestamps async.
        /// </summary>
        public async Task<List<int>> HasRightsOnTimestamp(List<int> timestampIds, int categID, int userID, string username, string domain, bool isAdmin)
        {
            // Any failure in the permission, user or database calls below ends up in the catch,
            // which logs it under this method's name and rethrows it.
            try
            {
                // Collects every permission whose group ParsePermissionRecursive accepts for this
                // user; only these permissions contribute categories for the admin rule.
                List<Flowster.RestApi.Infrastructure.Models.Permissions.PermissionDto> permissionsForUser = new List<Flowster.RestApi.Infrastructure.Models.Permissions.PermissionDto>();
                // Evaluated once up front; when true, every timestamp found by the query is
                // granted without any further checks.
                var isSuperAdmin = await _userManagementService.IsUserSuperAdmin(
                                                                    username,
                                                                    domain, null);

                // Every permission is fetched and tested one by one, so this costs one awaited
                // ParsePermissionRecursive call per permission, whether or not isAdmin is set.
                var r = await _permissionsManagementService.GetPermissionsAsync();
                foreach (var p in r)
                {
                    if (await ParsePermissionRecursive(username, domain, p.IdGroup))
                        permissionsForUser.Add(p);
                }

                // Several permissions can map the same category, so this list may hold duplicates;
                // it is only used with Contains, so duplicates do no harm.
                List<int> categoriesToShow = new List<int>();
                foreach (var item in permissionsForUser)
                {
                    categoriesToShow.AddRange(await _userManagementService.GetMappedCategoriesForPermission(item.Id));
                }

                // Resets the shared items field before any group traversal in this call.
                items = new List<GroupChildDto>();
                // Memoizes IsUserInGroup results across all timestamps in this call. The key is a
                // plain concatenation of username, group identifier, user domain and group domain,
                // e.g. "u1" + "G1" + "d1" + "d2" gives "u1G1d1d2".
                var cachedChecks = new Dictionary<string, bool>();

                // Result list; every add is guarded by Contains, so each granted id appears once.
                List<int> timestampsToAdd = new List<int>();

                // Filters by timestampIds in the database and materializes the rows before mapping
                // each to WorkflowTimestampDto. Ids with no matching row are simply absent from
                // the result, and an empty input list yields an empty result. The result follows
                // the query's row order, not the input order.
                var p2 = (await _flowsterContext.WfTimestamp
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
                    .Where(timestamp => timestampIds.Contains(timestamp.Id)).ToListAsync())
                    .Select(timestamp =>
                    {
                        return new WorkflowTimestampDto(timestamp);
                    }).ToList();

                // The checks run in a fixed order: super-admin, then the admin flag with a
                // category from categoriesToShow, then direct users, then the timestamp's groups.
                // An admin whose categories don't include the timestamp's category still falls
                // through to the user and group checks.
                foreach (var timestamp in p2)
                {
                    // The admin branch compares the category id reached through three Parent links
                    // of the DTO with the categories mapped from the user's permissions; isAdmin
                    // is taken from the caller as given.
                    if (isSuperAdmin && !timestampsToAdd.Contains(timestamp.Id))
                    {
                        timestampsToAdd.Add(timestamp.Id);
                    }
                    else if (isAdmin && !timestampsToAdd.Contains(timestamp.Id) && categoriesToShow.Contains(timestamp.Parent.Parent.Parent.IdCategory))
                    {
                        timestampsToAdd.Add(timestamp.Id);
                    }
                    else
                    {
                        // Direct entries: a User entry grants access when its Id equals userID. A
                        // Group entry grants it when IsUserInGroup confirms membership. The break
                        // stops scanning entries once the timestamp is granted.
                        foreach (var item in timestamp.Users)
                        {
                            if (item.ChildType == GroupChildTypeEnum.User && userID == item.Id)
                            {
                                if (!timestampsToAdd.Contains(timestamp.Id))
                                {
                                    timestampsToAdd.Add(timestamp.Id);
                                    break;
                                }
                            }
                            else if (item.ChildType == GroupChildTypeEnum.User && userID == item.Id)
                            {
                                if (!timestampsToAdd.Contains(timestamp.Id))
                                {
                                    timestampsToAdd.Add(timestamp.Id);
                                    break;
                                }
                            }

                            else if (item.ChildType == GroupChildTypeEnum.Group)
                            {
                                bool resultl = false;
                                // A group seen before, on this or an earlier timestamp, is
                                // answered from the cache instead of calling IsUserInGroup again.
                                if (!cachedChecks.ContainsKey(username + item.Identifier + domain + item.Domain))
                                {
                                    var r2 = await _userManagementService.IsUserInGroup(username,
                                                                                            item.Identifier,
                                                                                            domain,
                                                                                            true,
                                                                                            item.Domain);
                                    cachedChecks.Add(username + item.Identifier + domain + item.Domain, r2);
                                    resultl = r2;
                                }
                                else
                                {
                                    resultl = cachedChecks[username + item.Identifier + domain + item.Domain];
                                }


                                // Only a positive membership grants; a false result lets the loop
                                // go on to the next entry.
                                if (resultl)
                                {
                                    if (!timestampsToAdd.Contains(timestamp.Id))
                                    {
                                        timestampsToAdd.Add(timestamp.Id);
                                        break;
                                    }
                                }
                            }
                            else if (item.ChildType == GroupChildTypeEnum.Group)
                            {
                                bool resultl = false;
                                if (!cachedChecks.ContainsKey(username + item.Identifier + domain + item.Domain))
                                {
                                    var r2 = await _userManagementService.IsUserInGroup(username,
                                                                                            item.Identifier,
                                                                                            domain,
                                                                                            true,
                                                                                            item.Domain);
                                    cachedChecks.Add(username + item.Identifier + domain + item.Domain, r2);
                                    resultl = r2;
                                }
                                else
                                {
                                    resultl = cachedChecks[username + item.Identifier + domain + item.Domain];
                                }

                                if (resultl)
                                {
                                    if (!timestampsToAdd.Contains(timestamp.Id))
                                    {
                                        timestampsToAdd.Add(timestamp.Id);
                                        break;
                                    }
                                }
                            }
                        }

                        // Only runs when the direct entries gave no grant. Each group on the
                        // timestamp is loaded with GetGroupByIdAsync, and each of its children is
                        // expanded through CheckGroupsChildren.
                        if (!timestampsToAdd.Contains(timestamp.Id))
                        {
                            // A break only leaves the innermost loop, so this flag carries a grant
                            // out through the child and group loops as well.
                            bool stopfor = false;
                            foreach (var group in timestamp.Groups)
                            {
                                // Loads the group with its children; one awaited call per group on
                                // the timestamp, and these results are not cached.
                                var containergroup = await _userManagementService.GetGroupByIdAsync(group.Id, true);

                                foreach (var groupChild in containergroup.Children)
                                {
                                    // Resets the shared items field before each
                                    // CheckGroupsChildren call, so one child's expansion does not
                                    // start with another's entries.
                                    items = new List<GroupChildDto>();

                                    // Each expanded entry gets the same user-id and
                                    // group-membership tests as the direct entries, using the same
                                    // cache.
                                    foreach (var child in CheckGroupsChildren(groupChild))
                                    {
                                        if (child.ChildType == GroupChildTypeEnum.User && userID == child.Id)
                                        {
                                            if (!timestampsToAdd.Contains(timestamp.Id))
                                            {
                                                timestampsToAdd.Add(timestamp.Id);
                                                stopfor = true;
                                                break;
                                            }
                                        }
                                        else if (child.ChildType == GroupChildTypeEnum.User && userID == child.Id)
                                        {
                                            if (!timestampsToAdd.Contains(timestamp.Id))
                                            {
                                                timestampsToAdd.Add(timestamp.Id);
                                                stopfor = true;
                                                break;
                                            }
                                        }
                                        else if (child.ChildType == GroupChildTypeEnum.Group)
                                        {
                                            bool resultl = false;
                                            if (!cachedChecks.ContainsKey(username + child.Identifier + domain + child.Domain))
                                            {
                                                var r2 = await _userManagementService.IsUserInGroup(username,
                                                                                                child.Identifier,
                                                                                                domain,
                                                                                                true,
                                                                                                child.Domain);
                                                cachedChecks.Add(username + child.Identifier + domain + child.Domain, r2);
                                                resultl = r2;
                                            }
                                            else
                                            {
                                                resultl = cachedChecks[username + child.Identifier + domain + child.Domain];
                                            }


                                            if (resultl)
                                            {
                                                if (!timestampsToAdd.Contains(timestamp.Id))
                                                {
                                                    timestampsToAdd.Add(timestamp.Id);
                                                    stopfor = true;
                                                    break;
                                                }
                                            }
                                        }
                                        else if (child.ChildType == GroupChildTypeEnum.Group)
                                        {
                                            bool resultl = false;
                                            if (!cachedChecks.ContainsKey(username + child.Identifier + domain + child.Domain))
                                            {
                                                var r2 = await _userManagementService.IsUserInGroup(username,
                                                                                                child.Identifier,
                                                                                                domain,
                                                                                                true,
                                                                                                child.Domain);
                                                cachedChecks.Add(username + child.Identifier + domain + child.Domain, r2);
                                                resultl = r2;
                                            }
                                            else
                                            {
                                                resultl = cachedChecks[username + child.Identifier + domain + child.Domain];
                                            }

                                            if (resultl)
                                            {
                                                if (!timestampsToAdd.Contains(timestamp.Id))
                                                {
                                                    timestampsToAdd.Add(timestamp.Id);
                                                    stopfor = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // Leaves the child loop once a grant has been recorded.
                                    if (stopfor)
                                        break;
                                }

                                // Leaves the group loop once a grant has been recorded, moving on
                                // to the next timestamp.
                                if (stopfor)
                                    break;
                            }
                        }
                    }
                }

                // Holds the ids of the requested timestamps the user may access; ids the user may
                // not access, or that were not found, are left out.
                return timestampsToAdd;
            }
            catch (Exception ex)
            {
                // Logs first, then rethrows, so callers still see the failure.
                await _loggingService.LogException("HasRightsOnTimestamp()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Answers true when the user may access the display name. It tries each rule in order:
        /// master tenant, then super-admin, then admin-group membership plus a permission whose
        /// mapped categories include the display name's category. It returns false when none
        /// applies.
        /// </summary>
        public async Task<bool> HasRightsOnDisplayName(int displayNameId, string username, string domain)
        {
            try
            {
                // Master-tenant users are granted at once, before any other lookup runs.
                bool isMasteTenantUser = await _userManagementService.IsUserMasterTenant(username, domain);
                if (isMasteTenantUser)
                {
                    return true;
                }

                // The result is discarded. If this call throws, the exception is logged and
                // rethrown like any other.
                await _userManagementService.GetUserForSamAccountAsync(username, domain);

                var isSuperAdmin = await _userManagementService.IsUserSuperAdmin(username, domain, null);
                if (isSuperAdmin)
                {
                    return true;
                }

                // Keeps only entries whose runtime type is exactly GroupContainerDto and whose
                // GroupType is AdminGroup. The exact GetType comparison leaves out subclasses.
                var groupsforUser = await _userManagementService.GetGroupsForUser(username, true, domain);
                List<GroupContainerDto> adminGroupsForUser = new List<GroupContainerDto>();

                foreach (GroupUserBaseDto group in groupsforUser)
                {
                    if (group.GetType() == typeof(GroupContainerDto) && ((GroupContainerDto)group).GroupType == GroupTypeEnum.AdminGroup)
                    {
                        adminGroupsForUser.Add((GroupContainerDto)group);
                    }
                }

                List<Flowster.RestApi.Infrastructure.Models.Permissions.PermissionDto> permissionsForUser = new List<Flowster.RestApi.Infrastructure.Models.Permissions.PermissionDto>();

                items = new List<GroupChildDto>();

                // Loads the display name with its category by id. FirstOrDefaultAsync yields null
                // when no row matches.
                var timestampD = await _flowsterContext.WfDisplayName.Include(x => x.Category).FirstOrDefaultAsync(t => displayNameId == t.Id);

                var displayName = new WorkflowDisplayNameDto(timestampD, false);

                // Users with no admin group skip the permission check entirely and reach the final
                // return false.
                if (adminGroupsForUser.Any())
                {
                    // As in HasRightsOnTimestamp, each permission is tested with
                    // ParsePermissionRecursive, and the categories mapped to the accepted
                    // permissions are gathered.
                    var permission = await _permissionsManagementService.GetPermissionsAsync();
                    foreach (var p in permission)
                    {
                        if (await ParsePermissionRecursive(username, domain, p.IdGroup))
                            permissionsForUser.Add(p);
                    }

                    List<int> categoriesToShow = new List<int>();
                    foreach (var item in permissionsForUser)
                    {
                        categoriesToShow.AddRange(await _userManagementService.GetMappedCategoriesForPermission(item.Id));
                    }

                    // Grants access when the category id on the display name's Parent is among the
                    // categories mapped from the user's permissions.
                    if (categoriesToShow.Contains(displayName.Parent.IdCategory))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("HasRightsOnDisplayName()", ex);
                throw ex;
            }
            // Reached when none of the rules above granted access.
            return false;
        }
    }
}
