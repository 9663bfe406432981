/*
 * Works out which workflow categories a given user may see, building one list and then filtering,
 * extending, translating and deduplicating it. When isAdmin is true the list starts from every
 * category behind a default, non-snippet workflow timestamp plus every category that holds info
 * elements, and for users who are not super admins it is narrowed to the categories mapped from
 * permissions whose group check passes. Then, for each default timestamp whose category is still
 * missing, direct user assignments and then group assignments are checked, and on a match the
 * category reached through the timestamp DTO's Parent chain is added. Info element categories are
 * then granted through their rights in the same way. Membership answers are cached in a dictionary
 * local to the call, while group expansion relies on the instance field _items being reset before
 * every CheckGroupsChildren call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {


        /// <summary>
        /// Returns categories in order of first appearance, one per IdCategory. With isAdmin false
        /// the list starts empty and is filled only by the assignment and rights checks below.
        /// userID is compared with resolved user ids, and username and domain with group members.
        /// groupByUser, when not empty, replaces IsUserInGroup lookups with a plain list test.
        /// permissions lets a caller pass a permission list it already holds.
        /// </summary>
        public async Task<List<WorkflowCategoryDto>> GetCategoriesForUserAsync(int? userID, string username, string domain, string email, List<int> groups = null, bool isAdmin = true, string languageKey = null, List<string> groupByUser = null, bool allPermissions = false, HttpContext httpContext = null, List<PermissionDto> permissions = null)
        {
            // Any exception is logged under this method's name and then thrown again, so callers
            // still see the failure.
            try
            {

                // Entries are lowercased once here because the later tests build lowercase
                // "domain\identifier" strings, so "CORP\Sales" is stored as "corp\sales" and
                // matches a member with Domain "Corp" and Identifier "SALES".
                if (groupByUser != null && groupByUser.Count > 0)
                {
                    groupByUser = groupByUser.ConvertAll(d => d.ToLower());

                }


                // Collects every category the user gets. Each later step checks it by IdCategory
                // before adding, and the return statement removes any duplicates that are still
                // left.
                List<WorkflowCategoryDto> initialCategories = new List<WorkflowCategoryDto>();
                // Caches membership answers for this call only. The key is username + member
                // Identifier + domain + member Domain joined with no separator, so "u" + "g" + "d"
                // + "e" gives "ugde". A member that appears under several timestamps or rights is
                // then resolved once.
                Dictionary<string, bool> auxUsers = new Dictionary<string, bool>();
                // Poi controllo le categorie associate alle mie istanze WF


                var retrievedWTs = _flowsterContext.WfTimestamp.AsNoTracking()
                    .Include(wt => wt.WfVersion.WfDisplayName)
                        .ThenInclude(wv => wv.Category);


                // Deferred EF query of default timestamps whose category is not marked as a
                // snippet category. It is not materialized here, so each enumeration below sends a
                // separate database query.
                var wfToConsider = retrievedWTs.Where(x => x.IsDefault == true && x.WfVersion.WfDisplayName.Category.IsSnippetCategory != true);

                // Loads every info element with its category into memory, groups the elements by
                // CategoryId and builds one DTO per category from the first element, so a category
                // with ten info elements appears once.
                List<WorkflowCategoryDto> infoElementCategories = (await _flowsterContext.InfoElement
                    .Include(x => x.Category)
                    .AsNoTracking()
                    .ToListAsync())
                    .GroupBy(x => x.CategoryId)
                    .Select(x => new WorkflowCategoryDto(x.First().Category))
                    .ToList();


                // Only the admin path starts from the full category set. For non-admins the list
                // stays empty until a matching assignment or right adds to it.
                if (isAdmin)
                {
                    // Runs wfToConsider for the first time. The result can repeat a category once
                    // per timestamp that uses it, and the info element categories appended next
                    // can repeat it again.
                    initialCategories = await wfToConsider.Select(c => new WorkflowCategoryDto(c.WfVersion.WfDisplayName.Category)).ToListAsync();
                    initialCategories.AddRange(infoElementCategories);

                    // Holds only the permissions whose group check succeeds for this user. It is
                    // filled only when the user is not a super admin.
                    List<PermissionDto> permissionsList = new List<PermissionDto>();

                    // Super admins keep the unfiltered admin list. Everyone else is filtered by
                    // the permission mapping below.
                    if (!await IsUserSuperAdmin(username, domain, null))
                    {
                        //Check permissions
                        // Recupero tutti i permessi cosi da verificarne l'esistenza

                        if (permissions == null)
                        {
                            // Fetched only when the caller passed no list, which lets a caller
                            // that already holds the permissions skip this call.
                            permissions = await _permissionsManagementService.GetPermissionsAsync();

                        }

                        foreach (PermissionDto permission in permissions)
                        {

                            // A permission is kept when ParsePermissionRecursive returns true for
                            // this username, domain and the permission's IdGroup. It is awaited
                            // once per permission, one after another.
                            if (await ParsePermissionRecursive(username, domain, permission.IdGroup))
                            {
                                permissionsList.Add(permission);
                            }

                        }

                        // Category ids mapped from every kept permission. Duplicates are harmless
                        // because the list is only used for membership tests.
                        List<int> categoriesToShow = new List<int>();
                        foreach (PermissionDto permission in permissionsList)
                        {

                            // Each kept permission adds its mapped category ids, so permissions 1
                            // → [3] and 2 → [3, 7] give [3, 3, 7].
                            categoriesToShow.AddRange(await GetMappedCategoriesForPermission(permission.Id));

                        }


                        // Keeps a category only if its IdCategory appears in categoriesToShow.
                        // With ids [3, 5, 7, 7] and categoriesToShow [3, 7] the result is [3, 7,
                        // 7], and a user with no matching permission ends with an empty list at
                        // this point.
                        initialCategories = initialCategories.Where(n =>
                        {
                            foreach (var i in categoriesToShow)
                            {
                                if (i == n.IdCategory)
                                    return true;
                            }
                            return false;
                        }).ToList();
                    }
                }

                // Maps timestamp Id to the IdCategory of its display name, so the per-timestamp
                // checks below can skip timestamps whose category is already present before
                // running any query.
                Dictionary<int, int> wfTimestampsKVP = new Dictionary<int, int>();

                // Runs wfToConsider a second time against the database, independent of the admin
                // query above.
                foreach(var wfTs in wfToConsider)
                {
                    int key = wfTs.Id;
                    int value = wfTs.WfVersion.WfDisplayName.IdCategory;
                    // ContainsKey keeps Add from throwing if the same timestamp Id is returned
                    // more than once.
                    if(!wfTimestampsKVP.ContainsKey(key))
                        wfTimestampsKVP.Add(key, value);
                }


                foreach (var pair in wfTimestampsKVP)
                {
                    int wf_catId = pair.Value;

                    // Skipping here saves the user, timestamp and group queries below for
                    // timestamps whose category is already granted.
                    if (initialCategories.Any(x => x.IdCategory == wf_catId))
                    {
                        continue;
                    }

                    // Set when a direct user assignment adds the category. It lets the group
                    // assignment scan for this timestamp be skipped.
                    bool hasCheckouts = false;

                    // Loads the direct user and group-child assignments of this timestamp.
                    List<WfUser> wf = await _flowsterContext.WfUser.AsNoTracking()
                    .Where(x => x.IdWfTimestamp == pair.Key).ToListAsync();

                    // Reloads the timestamp with checkouts, version, display name, category,
                    // users, groups and role mappings, which WorkflowTimestampDto is built from.
                    // Its Parent chain supplies the category that is added on a match.
                    WfTimestamp us = await _flowsterContext.WfTimestamp
                        .Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                        .Include(wt => wt.WfVersion)
                        .ThenInclude(wv => wv.WfDisplayName)
                        .ThenInclude(wdn => wdn.Category)
                        .Include(wt => wt.WfUser).ThenInclude(wu => wu.GroupChild)
                        .Include(wt => wt.WfGroup).ThenInclude(wg => wg.Group)
                        .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role)
                        .AsNoTracking()
                        .FirstOrDefaultAsync(wt => wt.Id == pair.Key);

                    // The category added for this timestamp is wf_cat.Parent.Parent.Parent, the
                    // object three Parent levels up from this DTO, and not the IdCategory used as
                    // the dictionary value above.
                    WorkflowTimestampDto wf_cat = new WorkflowTimestampDto(us);



                    if (wf != null)
                    {
                        foreach (WfUser wfu in wf)
                        {
                            // Resolves each assigned group child, and the ChildType branches below
                            // decide how it is matched against the current user.
                            GroupChildDto user = await GetUserById(wfu.IdGroupChild);

                            if (user.ChildType == GroupChildTypeEnum.User)
                            {
                                // A direct user matches only by Id. When userID is null the
                                // comparison is false, so only group checks can grant the
                                // category.
                                if (((GroupUserBaseDto)user).Id == userID)
                                {
                                    if (wf_cat != null)
                                    {
                                        // The category is added only once. The break ends the scan
                                        // of this timestamp's assignments, and hasCheckouts makes
                                        // the loop skip the group scan further down.
                                        if (initialCategories.Any(c => c.IdCategory == wf_cat.Parent.Parent.Parent.IdCategory))
                                        {


                                        }
                                        else
                                        {
                                            initialCategories.Add(wf_cat.Parent.Parent.Parent);
                                            hasCheckouts = true;
                                            break;

                                        }
                                    }


                                }
                            }
                            else if (user.ChildType == GroupChildTypeEnum.LocalUser)
                            {
                                // Local users are matched by Id the same way as directory users.
                                if (((GroupUserBaseDto)user).Id == userID)
                                {
                                    if (wf_cat != null)
                                    {
                                        if (initialCategories.Any(c => c.IdCategory == wf_cat.Parent.Parent.Parent.IdCategory))
                                        {


                                        }
                                        else
                                        {
                                            initialCategories.Add(wf_cat.Parent.Parent.Parent);
                                            hasCheckouts = true;
                                            break;

                                        }
                                    }

                                }

                            }
                            else if (user.ChildType == GroupChildTypeEnum.User)
                            {
                                bool isUser = false;

                                if (auxUsers.ContainsKey(username + user.Identifier + domain + user.Domain))
                                {
                                    isUser = auxUsers[username + user.Identifier + domain + user.Domain];
                                }
                                else
                                {
                                    if (groupByUser != null && groupByUser.Count > 0)
                                    {
                                        if (groupByUser.Contains(user.Domain.ToLower() + "\\" + user.Identifier.ToLower()))
                                        {
                                            isUser = true;
                                        }
                                        else
                                        {
                                            isUser = false;
                                        }
                                    }
                                    else
                                    {
                                        isUser = await IsUserInGroup(username, user.Identifier, domain, true, user.Domain, null, null);
                                    }

                                    auxUsers.Add(username + user.Identifier + domain + user.Domain, isUser);

                                }

                                if (isUser)
                                {
                                    if (wf_cat != null)
                                    {
                                        if (initialCategories.Any(c => c.IdCategory == wf_cat.Parent.Parent.Parent.IdCategory))
                                        {


                                        }
                                        else
                                        {
                                            initialCategories.Add(wf_cat.Parent.Parent.Parent);
                                            hasCheckouts = true;
                                            break;

                                        }
                                    }

                                }
                            }
                            else if (user.ChildType == GroupChildTypeEnum.Group)
                            {
                                bool isInGroup = false;

                                // For a group member, the answer is taken from the cache if
                                // present. Otherwise it comes from groupByUser when that list is
                                // not empty, or from IsUserInGroup for the member's identifier and
                                // domain, and is then stored under the same concatenated key.
                                if (auxUsers.ContainsKey(username + user.Identifier + domain + user.Domain))
                                {
                                    isInGroup = auxUsers[username + user.Identifier + domain + user.Domain];
                                }
                                else
                                {
                                    if (groupByUser != null && groupByUser.Count > 0)
                                    {
                                        // Tests the lowercased "domain\identifier" form against
                                        // the already-lowercased groupByUser, so the match ignores
                                        // case.
                                        if (groupByUser.Contains(user.Domain.ToLower() + "\\" + user.Identifier.ToLower()))
                                        {
                                            isInGroup = true;
                                        }
                                        else
                                        {
                                            isInGroup = false;
                                        }
                                    }
                                    else
                                    {
                                        // Asked only when no groupByUser list was given. The
                                        // result is cached right after, so repeated members of the
                                        // same group cost one lookup per call.
                                        isInGroup = await IsUserInGroup(username, user.Identifier, domain, true, user.Domain, null, null);
                                    }

                                    auxUsers.Add(username + user.Identifier + domain + user.Domain, isInGroup);

                                }

                                if (isInGroup)
                                {
                                    if (wf_cat != null)
                                    {
                                        // Same add-once rule as the direct user branch. Adding
                                        // sets hasCheckouts so the group assignment scan below is
                                        // skipped.
                                        if (initialCategories.Any(c => c.IdCategory == wf_cat.Parent.Parent.Parent.IdCategory))
                                        {


                                        }
                                        else
                                        {
                                            initialCategories.Add(wf_cat.Parent.Parent.Parent);
                                            hasCheckouts = true;
                                            break;

                                        }
                                    }

                                }
                            }


                        }
                        // Once a direct assignment has granted the category, the group assignments
                        // of this timestamp are not examined.
                        if (hasCheckouts)
                        {
                            continue;
                        }
                    }

                    // Loads the group assignments of this timestamp for the nested membership
                    // check.
                    List<WfGroup> wfG = await _flowsterContext.WfGroup.AsNoTracking().Where(x => x.IdWfTimestamp == pair.Key).ToListAsync();
                    if (wfG != null)
                    {
                        foreach (WfGroup l in wfG)
                        {
                            // Loads each assigned group with its children, and every child is then
                            // expanded through CheckGroupsChildren.
                            GroupContainerDto groupContainer = await GetGroupById(l.IdGroup, true);
                            foreach (GroupUserBaseDto user in groupContainer.Children)
                            {
                                // _items is an instance field, not a local. It is replaced with an
                                // empty list right before each CheckGroupsChildren call, so this
                                // order must stay if the loop changes, and concurrent calls on one
                                // service instance share it.
                                _items = new List<GroupChildDto>();
                                foreach (GroupChildDto groupChild in CheckGroupsChildren(user))
                                {
                                    if (groupChild.ChildType == GroupChildTypeEnum.User)
                                    {
                                        // Nested directory users match by Id against userID.
                                        if (groupChild.Id == userID)
                                        {
                                            if (wf_cat != null)
                                            {
                                                // The break only leaves the CheckGroupsChildren
                                                // loop. The outer loops go on, but this Any check
                                                // keeps the same category from being added again.
                                                if (initialCategories.Any(c => c.IdCategory == wf_cat.Parent.Parent.Parent.IdCategory))
                                                {


                                                }
                                                else
                                                {
                                                    initialCategories.Add(wf_cat.Parent.Parent.Parent);
                                                    break;

                                                }
                                            }
                                        }
                                    }
                                    else if (groupChild.ChildType == GroupChildTypeEnum.LocalUser)
                                    {
                                        // Nested local users follow the same Id rule and add-once
                                        // check as nested directory users.
                                        if (groupChild.Id == userID)
                                        {
                                            if (wf_cat != null)
                                            {
                                                if (initialCategories.Any(c => c.IdCategory == wf_cat.Parent.Parent.Parent.IdCategory))
                                                {


                                                }
                                                else
                                                {
                                                    initialCategories.Add(wf_cat.Parent.Parent.Parent);
                                                    break;

                                                }
                                            }
                                        }

                                    }
                                    else if (groupChild.ChildType == GroupChildTypeEnum.User)
                                    {
                                        bool isUser = false;

                                        if (auxUsers.ContainsKey(username + groupChild.Identifier + domain + groupChild.Domain))
                                        {
                                            isUser = auxUsers[username + groupChild.Identifier + domain + groupChild.Domain];
                                        }
                                        else
                                        {
                                            if (groupByUser != null && groupByUser.Count > 0)
                                            {
                                                if (groupByUser.Contains(groupChild.Domain.ToLower() + "\\" + groupChild.Identifier.ToLower()))
                                                {
                                                    isUser = true;
                                                }
                                                else
                                                {
                                                    isUser = false;
                                                }
                                            }
                                            else
                                            {
                                                isUser = await IsUserInGroup(username, groupChild.Identifier, domain, true, groupChild.Domain, null, null);
                                            }


                                            auxUsers.Add(username + groupChild.Identifier + domain + groupChild.Domain, isUser);

                                        }

                                        if (isUser)
                                        {
                                            if (wf_cat != null)
                                            {
                                                if (initialCategories.Any(c => c.IdCategory == wf_cat.Parent.Parent.Parent.IdCategory))
                                                {


                                                }
                                                else
                                                {
                                                    initialCategories.Add(wf_cat.Parent.Parent.Parent);
                                                    break;

                                                }
                                            }
                                        }
                                    }
                                    else if (groupChild.ChildType == GroupChildTypeEnum.Group)
                                    {
                                        bool isInGroup = false;

                                        // Nested groups use the same cache key layout as the
                                        // top-level checks, so an answer found for one timestamp
                                        // is reused for every later timestamp and info element
                                        // category.
                                        if (auxUsers.ContainsKey(username + groupChild.Identifier + domain + groupChild.Domain))
                                        {
                                            isInGroup = auxUsers[username + groupChild.Identifier + domain + groupChild.Domain];
                                        }
                                        else
                                        {

                                            if (groupByUser != null && groupByUser.Count > 0)
                                            {
                                                if (groupByUser.Contains(groupChild.Domain.ToLower() + "\\" + groupChild.Identifier.ToLower()))
                                                {
                                                    isInGroup = true;
                                                }
                                                else
                                                {
                                                    isInGroup = false;
                                                }
                                            }
                                            else
                                            {
                                                // Only reached when groupByUser is empty and the key
                                                // is not yet cached.
                                                isInGroup = await IsUserInGroup(username, groupChild.Identifier, domain, true, groupChild.Domain, null, null);
                                            }

                                            auxUsers.Add(username + groupChild.Identifier + domain + groupChild.Domain, isInGroup);

                                        }

                                        if (isInGroup)
                                        {
                                            if (wf_cat != null)
                                            {
                                                // A nested group match adds the category once. Here
                                                // the break leaves the expansion loop without
                                                // setting hasCheckouts.
                                                if (initialCategories.Any(c => c.IdCategory == wf_cat.Parent.Parent.Parent.IdCategory))
                                                {


                                                }
                                                else
                                                {
                                                    initialCategories.Add(wf_cat.Parent.Parent.Parent);
                                                    break;

                                                }
                                            }
                                        }
                                    }
                                }






                            }


                        }


                    }

                }


                // Info element categories already granted, either on the admin path or through a
                // workflow above, are skipped. The rest are granted only through their rights.
                foreach (WorkflowCategoryDto cat in infoElementCategories)
                {

                    if (initialCategories.Any(x => x.IdCategory == cat.IdCategory))
                    {
                        continue;
                    }

                    // Gathers the rights of every info element in this category into one list, so
                    // a right on any element grants the whole category.
                    List<InfoElementRights> rights = await _flowsterContext.InfoElement
                        .Include(x => x.InfoElementRights)
                        .AsNoTracking()
                        .Where(x => x.CategoryId == cat.IdCategory)
                        .SelectMany(x => x.InfoElementRights)
                        .ToListAsync();

                    foreach (InfoElementRights right in rights)
                    {
                        // A right names either a single group child or a group. When GroupChildId
                        // has a value, GroupId is not looked at.
                        if (right.GroupChildId.HasValue)
                        {
                            GroupChildDto user = await GetUserById(right.GroupChildId.Value);

                            if (user.ChildType == GroupChildTypeEnum.User)
                            {
                                // Same Id match as for workflow users. The break ends the scan of
                                // this category's rights once it is added.
                                if (((GroupUserBaseDto)user).Id == userID)
                                {
                                    if (!initialCategories.Any(c => c.IdCategory == cat.IdCategory))
                                    {
                                        initialCategories.Add(cat);
                                        break;
                                    }
                                }
                            }
                            else if (user.ChildType == GroupChildTypeEnum.LocalUser)
                            {
                                // Local users in a right are matched by Id like directory users.
                                if (((GroupUserBaseDto)user).Id == userID)
                                {
                                    if (!initialCategories.Any(c => c.IdCategory == cat.IdCategory))
                                    {
                                        initialCategories.Add(cat);
                                        break;
                                    }
                                }
                            }
                            else if (user.ChildType == GroupChildTypeEnum.User)
                            {
                                bool isUser = false;

                                if (auxUsers.ContainsKey(username + user.Identifier + domain + user.Domain))
                                {
                                    isUser = auxUsers[username + user.Identifier + domain + user.Domain];
                                }
                                else
                                {
                                    if (groupByUser != null && groupByUser.Count > 0)
                                    {
                                        if (groupByUser.Contains(user.Domain.ToLower() + "\\" + user.Identifier.ToLower()))
                                        {
                                            isUser = true;
                                        }
                                        else
                                        {
                                            isUser = false;
                                        }
                                    }
                                    else
                                    {
                                        isUser = await IsUserInGroup(username, user.Identifier, domain, true, user.Domain, null, null);
                                    }

                                    auxUsers.Add(username + user.Identifier + domain + user.Domain, isUser);

                                }

                                if (isUser)
                                {
                                    if (!initialCategories.Any(c => c.IdCategory == cat.IdCategory))
                                    {
                                        initialCategories.Add(cat);
                                        break;
                                    }
                                }
                            }
                            else if (user.ChildType == GroupChildTypeEnum.Group)
                            {
                                bool isInGroup = false;

                                // Shares the call-wide cache, so a group already resolved for a
                                // workflow timestamp is not asked again here.
                                if (auxUsers.ContainsKey(username + user.Identifier + domain + user.Domain))
                                {
                                    isInGroup = auxUsers[username + user.Identifier + domain + user.Domain];
                                }
                                else
                                {
                                    if (groupByUser != null && groupByUser.Count > 0)
                                    {
                                        if (groupByUser.Contains(user.Domain.ToLower() + "\\" + user.Identifier.ToLower()))
                                        {
                                            isInGroup = true;
                                        }
                                        else
                                        {
                                            isInGroup = false;
                                        }
                                    }
                                    else
                                    {
                                        isInGroup = await IsUserInGroup(username, user.Identifier, domain, true, user.Domain, null, null);
                                    }

                                    auxUsers.Add(username + user.Identifier + domain + user.Domain, isInGroup);

                                }

                                if (isInGroup)
                                {
                                    // Adds the category at most once and stops scanning its
                                    // rights.
                                    if (!initialCategories.Any(c => c.IdCategory == cat.IdCategory))
                                    {
                                        initialCategories.Add(cat);
                                        break;
                                    }
                                }
                            }
                        }
                        else if (right.GroupId.HasValue)
                        {
                            // A group right expands the group's children exactly as workflow group
                            // assignments do, with the same _items reset before each expansion.
                            GroupContainerDto groupContainer = await GetGroupById(right.GroupId.Value, true);
                            foreach (GroupUserBaseDto child in groupContainer.Children)
                            {
                                _items = new List<GroupChildDto>();
                                foreach (GroupChildDto groupChild in CheckGroupsChildren(child))
                                {
                                    if (groupChild.ChildType == GroupChildTypeEnum.User)
                                    {
                                        // Nested members of a group right are matched by Id.
                                        if (((GroupUserBaseDto)groupChild).Id == userID)
                                        {
                                            if (!initialCategories.Any(c => c.IdCategory == cat.IdCategory))
                                            {
                                                initialCategories.Add(cat);
                                                // Only the inner expansion loop ends. Further
                                                // children and rights are still checked, but the Any
                                                // test keeps the list free of repeats.
                                                break;
                                            }
                                        }
                                    }
                                    else if (groupChild.ChildType == GroupChildTypeEnum.LocalUser)
                                    {
                                        // Local users under a group right follow the same Id rule.
                                        if (((GroupUserBaseDto)groupChild).Id == userID)
                                        {
                                            if (!initialCategories.Any(c => c.IdCategory == cat.IdCategory))
                                            {
                                                initialCategories.Add(cat);
                                                break;
                                            }
                                        }
                                    }
                                    else if (groupChild.ChildType == GroupChildTypeEnum.User)
                                    {
                                        bool isUser = false;

                                        if (auxUsers.ContainsKey(username + groupChild.Identifier + domain + groupChild.Domain))
                                        {
                                            isUser = auxUsers[username + groupChild.Identifier + domain + groupChild.Domain];
                                        }
                                        else
                                        {
                                            if (groupByUser != null && groupByUser.Count > 0)
                                            {
                                                if (groupByUser.Contains(groupChild.Domain.ToLower() + "\\" + groupChild.Identifier.ToLower()))
                                                {
                                                    isUser = true;
                                                }
                                                else
                                                {
                                                    isUser = false;
                                                }
                                            }
                                            else
                                            {
                                                isUser = await IsUserInGroup(username, groupChild.Identifier, domain, true, groupChild.Domain, null, null);
                                            }

                                            auxUsers.Add(username + groupChild.Identifier + domain + groupChild.Domain, isUser);

                                        }

                                        if (isUser)
                                        {
                                            if (!initialCategories.Any(c => c.IdCategory == cat.IdCategory))
                                            {
                                                initialCategories.Add(cat);
                                                break;
                                            }
                                        }
                                    }
                                    else if (groupChild.ChildType == GroupChildTypeEnum.Group)
                                    {
                                        bool isInGroup = false;

                                        // Nested groups under a group right use the cache first,
                                        // then groupByUser or IsUserInGroup, and store the result.
                                        if (auxUsers.ContainsKey(username + groupChild.Identifier + domain + groupChild.Domain))
                                        {
                                            isInGroup = auxUsers[username + groupChild.Identifier + domain + groupChild.Domain];
                                        }
                                        else
                                        {
                                            if (groupByUser != null && groupByUser.Count > 0)
                                            {
                                                if (groupByUser.Contains(groupChild.Domain.ToLower() + "\\" + groupChild.Identifier.ToLower()))
                                                {
                                                    isInGroup = true;
                                                }
                                                else
                                                {
                                                    isInGroup = false;
                                                }
                                            }
                                            else
                                            {
                                                isInGroup = await IsUserInGroup(username, groupChild.Identifier, domain, true, groupChild.Domain, null, null);
                                            }

                                            auxUsers.Add(username + groupChild.Identifier + domain + groupChild.Domain, isInGroup);

                                        }

                                        if (isInGroup)
                                        {
                                            // Adds the category once when the user belongs to this
                                            // nested group.
                                            if (!initialCategories.Any(c => c.IdCategory == cat.IdCategory))
                                            {
                                                initialCategories.Add(cat);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }



                // Runs after all grants, so parents of every added category, from admin, workflow
                // or info element paths, can be supplied by
                // AddParentCategoriesWithNoActiveTimestamp.
                initialCategories = await AddParentCategoriesWithNoActiveTimestamp(initialCategories);

                // The language comes from the current user context and not from the languageKey
                // argument.
                int? languageId = await GetUserLanguageId();



                // Without a language id the categories are returned untranslated.
                if (languageId != null)
                {
                    // Translation runs before the final dedupe, so the DTOs returned are the
                    // translated ones.
                    initialCategories = await TranslateCategoriesDto(initialCategories, (int)languageId, false, true);

                }


                // Keeps the first DTO for each IdCategory in order of appearance, so ids [4, 2, 4,
                // 9] return as [4, 2, 9]. This also removes repeats left by the admin query and
                // the info element append.
                return initialCategories.GroupBy(x => x.IdCategory).Select(x => x.First()).ToList();


            }
            catch (Exception e)
            {
                // Logs under the method name before throwing again, so each failure is recorded
                // once here even when the caller handles it.
                await _loggingService.LogException("GetCategoriesForUserAsync()", e);
                throw e;
            }
        }
    }
}
