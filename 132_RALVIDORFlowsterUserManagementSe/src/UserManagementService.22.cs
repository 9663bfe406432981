/*
 * Returns the default workflow timestamps of one category that a given user may use, translated
 * into the user's language when one is set. A timestamp is admitted by the first of three checks
 * that succeeds. First, the user appears among the expanded members of any group of type 0, which
 * admits every default timestamp. Next comes the timestamp's own user list, then the expanded
 * members of its assigned groups. Member lists are built by CheckGroupsChildren, each time on a
 * freshly replaced _items list. Directory checks through IsUserInGroup are memoised in one
 * dictionary for the whole call, so each identifier/domain combination is queried at most once.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        /// <summary>
        /// categId selects the category and userId is compared with child Ids, while userName and
        /// domain are passed to IsUserInGroup for directory lookups. loadAllProps only changes
        /// which WorkflowTimestampDto constructor the projection uses; the filter and included data
        /// are the same either way.
        /// </summary>
        public async Task<List<WorkflowTimestampDto>> GetTimestampsForCategAsync(int categId, int userId, string userName, string domain, bool loadAllProps = false)
        {
            var retVal = new List<WorkflowTimestampDto>();
            try
            {
                #region find users groups

                var userGroups = await GetAllGroupsAsync(false);
                // Only groups whose GroupContainerDto.GroupType is 0 are checked here, and a match
                // in any one of them admits the user to every definition further down.
                var usersGroups = userGroups.Where(grp => (grp as GroupContainerDto).GroupType == 0);
                // Memo of IsUserInGroup results, keyed by the plain concatenation of userName,
                // child identifier, domain and child domain. For example "u1" + "Sales" + "CORP" +
                // "CORP" gives "u1SalesCORPCORP". It lives for the whole call and is shared by all
                // three checks.
                var cached = new Dictionary<string, bool>();

                var userCanUseGroup = false;
                foreach (var group in usersGroups)
                {
                    // The _items field is replaced with a new list before every
                    // CheckGroupsChildren call here and below; keep that order when adding further
                    // expansions.
                    _items = new List<GroupChildDto>();
                    var children = CheckGroupsChildren(group);
                    foreach (var curr in children)
                    {
                        // A direct user member carrying the caller's Id is an immediate match;
                        // break leaves the member loop and the flag then leaves the group loop.
                        if (curr.ChildType == GroupChildTypeEnum.User && userId == curr.Id)
                        {
                            // aktualny user sa nachadza v grupe skupin
                            userCanUseGroup = true;
                            break;
                        }

                        // Reached only when the test above failed. An ExternalUser is matched by
                        // Id, while a Group, or a User whose Id differs, is resolved through
                        // IsUserInGroup with its Identifier and Domain.
                        switch (curr.ChildType)
                        {
                            case GroupChildTypeEnum.ExternalUser when userId == curr.Id:
                                // aktualny user sa nachadza v grupe skupin
                                userCanUseGroup = true;
                                // This break only ends the switch; the userCanUseGroup check after
                                // it leaves the loops.
                                break;
                            case GroupChildTypeEnum.Group:
                            {
                                // Reads the memo when the key is present, otherwise asks
                                // IsUserInGroup and stores the answer, true or false, so later
                                // children with the same identifier and domains need no lookup.
                                var canUseAdGroup = cached.ContainsKey(userName + curr.Identifier + domain + curr.Domain) ? (bool) cached[userName + curr.Identifier + domain + curr.Domain] : await IsUserInGroup(userName, curr.Identifier, domain, true, curr.Domain);
                                if (!cached.ContainsKey(userName + curr.Identifier + domain + curr.Domain))
                                    cached.Add(userName + curr.Identifier + domain + curr.Domain, canUseAdGroup);

                                if (canUseAdGroup)
                                    userCanUseGroup = true;
                                break;
                            }
                            // A User child whose Id is not the caller's still goes through
                            // IsUserInGroup with the same memo as a Group child.
                            case GroupChildTypeEnum.User:
                            {
                                var canUseAdUser = cached.ContainsKey(userName + curr.Identifier + domain + curr.Domain)
                                    ? (bool) cached[userName + curr.Identifier + domain + curr.Domain]
                                    : await IsUserInGroup(userName, curr.Identifier, domain, true, curr.Domain);
                                if (!cached.ContainsKey(userName + curr.Identifier + domain + curr.Domain))
                                    cached.Add(userName + curr.Identifier + domain + curr.Domain, canUseAdUser);

                                if (canUseAdUser)
                                    userCanUseGroup = true;
                                break;
                            }
                        }

                        if (userCanUseGroup)
                            break;
                    }

                    if (userCanUseGroup)
                        break;
                }
                #endregion

                // Builds a deferred, untracked query for the category's default timestamps
                // (IsDefault true, category reached through version and display name), including
                // checkout, version, users, groups and role mappings. With loadAllProps the DTO
                // constructor also receives the flags true, true, false, false. The query executes
                // when the foreach below enumerates it.
                var definitions = loadAllProps
                    ? _flowsterContext.WfTimestamp.AsNoTracking().Include(wt => wt.WfCheckout)
                                      .ThenInclude(wc => wc.GroupChild)
                                      .Include(wt => wt.WfVersion)
                                      .ThenInclude(wv => wv.WfDisplayName)
                                      .ThenInclude(wdn => wdn.Category)
                                      .Include(wt => wt.WfUser)
                                      .ThenInclude(wu => wu.GroupChild)
                                      .Include(wt => wt.WfGroup)
                                      .ThenInclude(wg => wg.Group)
                                      .Include(wt => wt.RoleMapping)
                                      .ThenInclude(rm => rm.Role)
                                      .Where(wt => wt.WfVersion.WfDisplayName.Category.Id ==  categId && wt.IsDefault == true)
                                      .Select(a => new WorkflowTimestampDto(a, true, true, false, false))
                    : _flowsterContext.WfTimestamp.AsNoTracking().Include(wt => wt.WfCheckout)
                                      .ThenInclude(wc => wc.GroupChild)
                                      .Include(wt => wt.WfVersion)
                                      .ThenInclude(wv => wv.WfDisplayName)
                                      .ThenInclude(wdn => wdn.Category)
                                      .Include(wt => wt.WfUser)
                                      .ThenInclude(wu => wu.GroupChild)
                                      .Include(wt => wt.WfGroup)
                                      .ThenInclude(wg => wg.Group)
                                      .Include(wt => wt.RoleMapping)
                                      .ThenInclude(rm => rm.Role)
                                      .Where(wt => wt.WfVersion.WfDisplayName.Category.Id == categId && wt.IsDefault == true)
                                      .Select(a => new WorkflowTimestampDto(a));
                
                // Each definition is added at most once, by whichever check succeeds first: type-0
                // group membership, its own Users list, then the members of its Groups.
                foreach (var def in definitions)
                {
                    // When the user matched a type-0 group, every definition is added without
                    // further checks. Contains relies on the DTO's equality; a definition already
                    // present falls through to the checks below, which add nothing because each of
                    // them also tests Contains.
                    if (userCanUseGroup && !retVal.Contains(def))
                    {
                        retVal.Add(def);
                        continue;
                    }

                    // Direct assignments: a User or ExternalUser child with the caller's Id
                    // matches, and a Group child, or a User child whose Id differs, is checked
                    // through IsUserInGroup. Every add is followed by break, ending the scan of
                    // this list.
                    foreach (var curre in def.Users)
                    {
                        if (curre.ChildType == GroupChildTypeEnum.User && userId == curre.Id)
                        {
                            if (!retVal.Contains(def))
                            {
                                retVal.Add(def);
                                break;
                            }
                        }

                        if (curre.ChildType == GroupChildTypeEnum.ExternalUser && userId == curre.Id)
                        {
                            if (!retVal.Contains(def))
                            {
                                retVal.Add(def);
                                break;
                            }
                        }

                        if (curre.ChildType == GroupChildTypeEnum.Group)
                        {
                            var canUseAdGroup = cached.ContainsKey(userName + curre.Identifier + domain + curre.Domain)
                                ? (bool) cached[userName + curre.Identifier + domain + curre.Domain]
                                : await IsUserInGroup(userName, curre.Identifier, domain, true, curre.Domain);
                            if (!cached.ContainsKey(userName + curre.Identifier + domain + curre.Domain))
                                cached.Add(userName + curre.Identifier + domain + curre.Domain, canUseAdGroup);

                            if (canUseAdGroup && !retVal.Contains(def))
                            {
                                retVal.Add(def);
                                break;
                            }
                        }
                        else if (curre.ChildType == GroupChildTypeEnum.User)
                        {
                            var canUseAdUser = cached.ContainsKey(userName + curre.Identifier + domain + curre.Domain)
                                ? (bool) cached[userName + curre.Identifier + domain + curre.Domain]
                                : await IsUserInGroup(userName, curre.Identifier, domain, true, curre.Domain);
                            if (!cached.ContainsKey(userName + curre.Identifier + domain + curre.Domain))
                                cached.Add(userName + curre.Identifier + domain + curre.Domain, canUseAdUser);

                            if (canUseAdUser)
                            {
                                if (!retVal.Contains(def))
                                {
                                    retVal.Add(def);
                                    break;
                                }
                            }
                        }
                    }

                    // canUse carries a match out of the three nested loops below and is reset for
                    // each definition.
                    var canUse = false;

                    // Definitions already admitted by their own user list skip the costlier group
                    // expansion.
                    if (retVal.Contains(def)) continue;

                    foreach (var child in def.Groups)
                    {
                        // Each assigned group is loaded again with GetGroupById(child.Id, true),
                        // and each of its children is expanded separately through
                        // CheckGroupsChildren.
                        var grp = await GetGroupById(child.Id, true);
                        foreach (var curr in grp.Children)
                        {
                            _items = new List<GroupChildDto>();
                            var children = CheckGroupsChildren(curr);
                            foreach (var curre in children)
                            {
                                if (curre.ChildType == GroupChildTypeEnum.User && userId == curre.Id)
                                {
                                    // aktualny user sa nachadza v grupe skupin
                                    if (!retVal.Contains(def))
                                    {
                                        retVal.Add(def);
                                        canUse = true;
                                        break;
                                    }
                                }
                                else if (curre.ChildType == GroupChildTypeEnum.ExternalUser && userId == curre.Id)
                                {
                                    // aktualny user sa nachadza v grupe skupin
                                    if (!retVal.Contains(def))
                                    {
                                        retVal.Add(def);
                                        canUse = true;
                                        break;
                                    }
                                }
                                else if (curre.ChildType == GroupChildTypeEnum.Group)
                                {
                                    var canUseAdGroup = cached.ContainsKey(userName + curre.Identifier + domain + curre.Domain)
                                        ? (bool) cached[userName + curre.Identifier + domain + curre.Domain]
                                        : await IsUserInGroup(userName, curre.Identifier, domain, true, curre.Domain);
                                    if (!cached.ContainsKey(userName + curre.Identifier + domain + curre.Domain))
                                        cached.Add(userName + curre.Identifier + domain + curre.Domain, canUseAdGroup);

                                    // Unlike the Id matches above, these directory branches set
                                    // canUse without a break; the canUse check at the end of the
                                    // iteration leaves the member loop instead.
                                    if (canUseAdGroup)
                                    {
                                        if (!retVal.Contains(def))
                                        {
                                            retVal.Add(def);
                                            canUse = true;
                                        }
                                    }
                                }
                                else if (curre.ChildType == GroupChildTypeEnum.User)
                                {
                                    var canUseAdUser = cached.ContainsKey(userName + curre.Identifier + domain + curre.Domain)
                                        ? (bool) cached[userName + curre.Identifier + domain + curre.Domain]
                                        : await IsUserInGroup(userName, curre.Identifier, domain, true, curre.Domain);
                                    if (!cached.ContainsKey(userName + curre.Identifier + domain + curre.Domain))
                                        cached.Add(userName + curre.Identifier + domain + curre.Domain, canUseAdUser);

                                    if (canUseAdUser)
                                    {
                                        if (!retVal.Contains(def))
                                        {
                                            retVal.Add(def);
                                            canUse = true;
                                        }
                                    }
                                }

                                // Once the definition has been added, these checks break out of
                                // the member, child and group loops in turn.
                                if (canUse)
                                    break;
                            }

                            if (canUse)
                                break;
                        }

                        if (canUse)
                            break;
                    }
                }

                // GetUserLanguageId may return null, in which case the DTOs are returned
                // untranslated; otherwise retVal is replaced with the result of
                // TranslateTimestampsDto.
                var languageId = await GetUserLanguageId();
                if (languageId != null)
                    retVal = await TranslateTimestampsDto(retVal, (int) languageId, true, false);

                return retVal;
            }
            catch (Exception e)
            {
                // Any failure, including in the database query or the directory lookups, is logged
                // under the method name and then rethrown to the caller.
                await _loggingService.LogException("GetTimestampsForCategAsync()", e);
                throw e;
            }
        }
    }
}
