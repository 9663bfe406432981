/*
 * Builds the workflow categories a user may start, trimmed to versions that have at least one
 * default timestamp the user can reach. It first scans every user-type group from the user
 * management service and decides whether the user has blanket access through one of them. It then
 * walks categories, display names, versions and default timestamps from the database context. A
 * timestamp is kept when blanket access holds, or when the user matches one of its listed users or
 * an expanded child of one of its groups. Empty levels are pruned from the bottom up, and
 * database-side exceptions are logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using Microsoft.EntityFrameworkCore;
using Category = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Category;
using Group = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group;
using WebAPIModel = RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using Microsoft.EntityFrameworkCore.Storage;
using Newtonsoft.Json;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RestApiInfrastructure = RALVIDOR.Flowster.RestApi.Infrastructure;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Configuration;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net.Cache;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region Workflow

        /// <summary>
        /// The username and domain are only passed on to IsUserInGroup, while userID is compared
        /// with the numeric Id of group children. The group fetch runs before the try block, so a
        /// failure there reaches the caller, while failures in the category walk are logged and end
        /// with the result list as it stood.
        /// </summary>
        public async Task<List<WorkflowCategoryDto>> GetWorkflowsForUser(string username, int userID, string domain)
        {
            // Resets the class's items field to a fresh empty list before the scan starts.
            items = new List<GroupChildDto>();
            var groups = await _userManagementService.GetAllGroupsAsync();

            // The explicit cast throws InvalidCastException for any element that is not a
            // GroupContainerDto. Only groups of type UserGroup can grant blanket access.
            var parentGroups = groups.Where(grp => ((GroupContainerDto) grp).GroupType == GroupTypeEnum.UserGroup);
            // When this is true, the timestamp loop below adds every default timestamp without
            // checking its users or groups.
            bool WfAccess = false;

            // Each break below leaves only the inner loop over one parent group's children, so the
            // remaining parent groups are still scanned after a match.
            foreach (var parGroup in parentGroups)
            {
                foreach (var childGroup in this.CheckGroupsChildren(parGroup))
                {
                    // A direct ID match needs no service call, so it is tested before the
                    // membership lookups.
                    if (childGroup.ChildType == GroupChildTypeEnum.User && userID == childGroup.Id)
                    {
                        WfAccess = true;
                        break;
                    }

                    if (childGroup.ChildType == GroupChildTypeEnum.User && userID == childGroup.Id)
                    {
                        WfAccess = true;
                        break;
                    }

                    // The && short-circuits, so IsUserInGroup is called only for user-type
                    // children, using that child's identifier and domain.
                    if (childGroup.ChildType == GroupChildTypeEnum.User &&
                        await _userManagementService.IsUserInGroup(username, childGroup.Identifier,
                            domain, true, childGroup.Domain))
                    {
                        WfAccess = true;
                        break;
                    }

                    // For group-type children, the service decides whether the user belongs to
                    // that group, and a yes grants blanket access.
                    if (childGroup.ChildType == GroupChildTypeEnum.Group &&
                        await _userManagementService.IsUserInGroup(username, childGroup.Identifier,
                            domain, true, childGroup.Domain))
                    {
                        WfAccess = true;
                        break;
                    }
                }
            }

            var allWfCategories = new List<WorkflowCategoryDto>();
            try
            {
                // Keeps categories whose IsDeleted is anything other than true, ordered by
                // OrderIndex and projected into DTOs that are filled in below.
                var categs = from c in _flowsterContext.Category
                    where c.IsDeleted != true
                    orderby c.OrderIndex
                    select new WorkflowCategoryDto(c);

                foreach (var category in categs)
                {
                    // Display names of the current category, filtered by the same deletion rule.
                    var displayNames = from wdn in _flowsterContext.WfDisplayName
                        where wdn.IdCategory == category.IdCategory &&
                              wdn.IsDeleted != true
                        select new WorkflowDisplayNameDto(wdn, false);

                    foreach (var displayName in displayNames)
                    {
                        // Versions of the current display name, again excluding those flagged as
                        // deleted.
                        var versions = from wv in _flowsterContext.WfVersion
                            where wv.IdWfDisplayName == displayName.IdWorkflowDisplayName &&
                                  wv.IsDeleted != true
                            select new WorkflowVersionDto(wv);

                        foreach (var version in versions)
                        {
                            // Only timestamps marked IsDefault are considered. ToListAsync
                            // materialises them, so the checks below run over an in-memory list.
                            var timestamps = await (from t in GetWfTimestampQuery()
                                where t.IdWfVersion == version.IdWorkflowVersion &&
                                      t.IsDefault
                                select new WorkflowTimestampDto(t)).ToListAsync();

                            // Collects the timestamps of this version that the user may see, and
                            // the Contains checks keep each timestamp from being added twice.
                            var usrTimestamps = new List<WorkflowTimestampDto>();
                            foreach (var timestamp in timestamps)
                            {
                                // With blanket access the timestamp is added and all per-user and
                                // per-group checks are skipped for it.
                                if (WfAccess && !usrTimestamps.Contains(timestamp))
                                {
                                    usrTimestamps.Add(timestamp);
                                    continue;
                                }

                                // Tests the timestamp's directly assigned entries, and the first
                                // match adds the timestamp and stops this loop.
                                foreach (var group in timestamp.Users)
                                {
                                    if (group.ChildType == GroupChildTypeEnum.User && userID == group.Id)
                                    {
                                        if (!usrTimestamps.Contains(timestamp))
                                        {
                                            usrTimestamps.Add(timestamp);
                                            break;
                                        }
                                    }
                                    else if (group.ChildType == GroupChildTypeEnum.User && userID == group.Id)
                                    {
                                        if (!usrTimestamps.Contains(timestamp))
                                        {
                                            usrTimestamps.Add(timestamp);
                                            break;
                                        }
                                    }
                                    else if (group.ChildType == GroupChildTypeEnum.User &&
                                             await _userManagementService.IsUserInGroup(username, group.Identifier,
                                                 domain, true, group.Domain))
                                    {
                                        if (!usrTimestamps.Contains(timestamp))
                                        {
                                            usrTimestamps.Add(timestamp);
                                            break;
                                        }
                                    }
                                    else if (group.ChildType == GroupChildTypeEnum.Group &&
                                             await _userManagementService.IsUserInGroup(username,
                                                 group.Identifier,
                                                 domain, true, group.Domain) &&
                                             !usrTimestamps.Contains(timestamp))
                                    {
                                        usrTimestamps.Add(timestamp);
                                        break;
                                    }
                                }

                                // A timestamp already granted through its user list does not need
                                // the group scan.
                                if (usrTimestamps.Contains(timestamp))
                                    continue;
                                // A plain break leaves only the innermost loop, so this flag
                                // carries a match out through the child and group loops as well.
                                var ashouldBreak = false;
                                foreach (var gGroup in timestamp.Groups)
                                {
                                    foreach (var child in gGroup.Children)
                                    {
                                        // Each child of each group on the timestamp is expanded
                                        // through CheckGroupsChildren, and each resulting entry is
                                        // tested.
                                        foreach (var group in this.CheckGroupsChildren(child))
                                        {
                                            // The ID tests in this block compare userID with the
                                            // outer group's Id, while the membership tests use the
                                            // expanded entry's identifier and domain.
                                            if (group.ChildType == GroupChildTypeEnum.User &&
                                                userID == gGroup.Id)
                                            {
                                                if (!usrTimestamps.Contains(timestamp))
                                                {
                                                    usrTimestamps.Add(timestamp);
                                                    ashouldBreak = true;
                                                    break;
                                                }
                                            }
                                            else if (group.ChildType == GroupChildTypeEnum.User && userID == gGroup.Id)
                                            {
                                                if (!usrTimestamps.Contains(timestamp))
                                                {
                                                    usrTimestamps.Add(timestamp);
                                                    ashouldBreak = true;
                                                    break;
                                                }
                                            }
                                            else if (group.ChildType == GroupChildTypeEnum.User &&
                                                     await _userManagementService.IsUserInGroup(username,
                                                         group.Identifier,
                                                         domain, true, group.Domain))
                                            {
                                                if (!usrTimestamps.Contains(timestamp))
                                                {
                                                    usrTimestamps.Add(timestamp);
                                                    ashouldBreak = true;
                                                    break;
                                                }
                                            }
                                            else if (group.ChildType == GroupChildTypeEnum.Group &&
                                                     await _userManagementService.IsUserInGroup(username,
                                                         group.Identifier,
                                                         domain, true, group.Domain) &&
                                                     !usrTimestamps.Contains(timestamp))
                                            {
                                                usrTimestamps.Add(timestamp);
                                                ashouldBreak = true;
                                                break;
                                            }
                                        }

                                        // Leaves the loop over the current group's children once a
                                        // match is found.
                                        if (ashouldBreak) break;
                                    }

                                    // Leaves the loop over the timestamp's groups, so the next
                                    // timestamp is checked.
                                    if (ashouldBreak)
                                    {
                                        break;
                                    }
                                }
                            }

                            // A version gets timestamps only if at least one of them survived the
                            // checks.
                            if (usrTimestamps.Count > 0)
                                version.WorkflowTimestamps.AddRange(usrTimestamps);
                        }

                        // Pruning step: for example, if version A kept 2 timestamps and version B
                        // kept none, only A is attached to the display name.
                        displayName.WorkflowVersions.AddRange(from x in versions
                            where x.WorkflowTimestamps.Count > 0
                            select x);
                    }

                    // Keeps display names that ended with at least one version, so a category's
                    // list holds only reachable workflows.
                    category.WorkflowsDisplayName.AddRange(from x in displayNames
                        where x.WorkflowVersions.Count > 0
                        select x);
                }

                // Categories are added to the result only at this last step, keeping those with at
                // least one display name.
                allWfCategories.AddRange(from x in categs
                    where x.WorkflowsDisplayName.Count > 0
                    select x);
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's label and not rethrown.
                await _loggingService.LogException("WFManagement.GetWorkflowsForUser()", ex);
            }
            // Returns the pruned categories, or an empty list when nothing matched or the walk
            // failed before this point.
            return allWfCategories;
        }
        #endregion
    }
}
