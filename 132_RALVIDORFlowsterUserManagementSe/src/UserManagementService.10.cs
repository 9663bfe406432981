using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Primitives;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using RALVIDOR.Flowster.AuthenticationService;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;


namespace RALVIDOR.Flowster.UserManagementService
{
    /// <summary>
    /// The user management service that implements the IUserManagementService interface.
    /// </summary>
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        // Left out of the build: written against another data model (WfCategory with RoleMapping/WfGroup/WfUser, GroupChild.Group, Group.GroupContainer, Stage* columns, UpdateFromQueryAsync) that FlowsterContext does not have. The interface method is built from UserManagementService.23.cs.
#if LEFT_OUT_FOREIGN_MODEL
        /// <summary>
        /// Gets all workflow categories for user
        /// </summary>
        /// <returns>A collection of visible workflow categories</returns>
        public async Task<List<WorkflowCategoryDto>> GetWorkflowCategoriesForUserStaging(string username, string domain, bool isAdmin, int? userID)
        {
            // Runs in two phases. It first collects the visible categories the user reaches
            // through a group, a container group or direct assignment, while admins take every
            // category that has a group. Then, only when userID is null, it hands overdue steps
            // that are still waiting to start to the user. Any exception is logged and rethrown.
            try
            {
                //get the today timestamp
                DateTime dateTimeNow = DateTime.Now;

                // Holds one membership answer per key for the whole call, so the same user and
                // directory group are looked up once however many categories or steps name them.
                Dictionary<string, bool> cachedChecks = new Dictionary<string, bool>();

                List<WorkflowCategoryDto> workflowCategories = new List<WorkflowCategoryDto>();

                // Loads every visible category with all the role, group, user and step links used
                // below. Categories with IsVisible false never reach the result, not even for
                // admins.
                List<WfCategory> cats = _flowsterContext.WfCategory
                    .Include(wc => wc.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.GroupChild)
                    .ThenInclude(gc => gc.Group)
                    .ThenInclude(grp => grp.GroupChild)
                    .Include(wc => wc.WfGroup)
                    .ThenInclude(wg => wg.Group)
                    .ThenInclude(grp => grp.GroupChild)
                    .Include(wc => wc.WfGroup)
                    .ThenInclude(wg => wg.Group)
                    .ThenInclude(grp => grp.GroupContainer)
                    .ThenInclude(grpC => grpC.Group)
                    .ThenInclude(grp => grp.GroupChild)
                    .Include(wc => wc.WfUser)
                    .ThenInclude(wu => wu.GroupChild)
                    .Include(wc => wc.WfDisplayName)
                    .ThenInclude(wdn => wdn.WfTimestamp)
                    .ThenInclude(wt => wt.WfUser)
                    .ThenInclude(wu => wu.GroupChild)
                    .Include(wc => wc.WfDisplayName)
                    .ThenInclude(wdn => wdn.WfTimestamp)
                    .ThenInclude(wt => wt.WfGroup)
                    .ThenInclude(wtg => wtg.Group)
                    .ThenInclude(grp => grp.GroupChild)
                    .Include(wc => wc.WfDisplayName)
                    .ThenInclude(wdn => wdn.WfTimestamp)
                    .ThenInclude(wt => wt.WfGroup)
                    .ThenInclude(wg => wg.Group)
                    .ThenInclude(grp => grp.GroupContainer)
                    .ThenInclude(grpC => grpC.Group)
                    .ThenInclude(grp => grp.GroupChild)
                    .Include(wc => wc.WfDisplayName)
                    .ThenInclude(wdn => wdn.WfTimestamp)
                    .ThenInclude(wt => wt.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.GroupChild)
                    .ThenInclude(gc => gc.Group)
                    .ThenInclude(grp => grp.GroupChild)
                    .Include(wc => wc.WfDisplayName)
                    .ThenInclude(wdn => wdn.WfTimestamp)
                    .ThenInclude(wt => wt.RoleMapping)
                    .ThenInclude(rm => rm.Role)
                    .ThenInclude(r => r.GroupChild)
                    .ThenInclude(gc => gc.Group)
                    .ThenInclude(grp => grp.GroupContainer)
                    .ThenInclude(grpC => grpC.Group)
                    .ThenInclude(grp => grp.GroupChild)
                    .Include(wc => wc.WfDisplayName)
                    .ThenInclude(wdn => wdn.WfTimestamp)
                    .ThenInclude(wt => wt.WfCheckout)
                    .ThenInclude(wco => wco.GroupChild)
                    .ThenInclude(chd => chd.Group)
                    .ThenInclude(grp => grp.GroupChild)
                    .Where(cat => cat.IsVisible == true)
                    .ToList();

                foreach (WfCategory category in cats)
                {
                    // A separate database query runs for each category. Only categories with at
                    // least one group row go on, for admins too, so a category with direct users
                    // but no group row is left out.
                    if (_flowsterContext.WfCategory.Where(x => x.Id == category.Id && x.WfGroup.Any()).Any())
                    {
                        // Non-admins must earn each category through a membership check; admins
                        // skip all of them.
                        if (!isAdmin)
                        {
                            // Every group row of the category is walked even after an earlier one
                            // matched. Only the directory group branches guard against adding the
                            // category again.
                            foreach (WfGroup group in category.WfGroup)
                            {
                                if (group.Group != null)
                                {
                                    // The shared _items field is reset before each walk of a
                                    // group's children.
                                    _items = new List<GroupChildDto>();
                                    foreach (var item in CheckGroupsChildren(group.Group))
                                    {
                                        //check user
                                        if (item.ChildType == GroupChildTypeEnum.User)
                                        {
                                            // Users and local groups match by id only. When userID
                                            // is null these comparisons never hold, so only the
                                            // directory group checks can let the category in.
                                            if (userID == item.Id)
                                            {
                                                // Unlike the directory group branches, these adds do
                                                // not look for an existing entry, so the same
                                                // category can be added more than once.
                                                workflowCategories.Add(new WorkflowCategoryDto(category));
                                            }
                                        }

                                        if (item.ChildType == GroupChildTypeEnum.LocalGroup)
                                        {
                                            if (userID == item.Id)
                                            {
                                                workflowCategories.Add(new WorkflowCategoryDto(category));
                                            }
                                        }

                                        //check AD Group
                                        if (item.ChildType == GroupChildTypeEnum.Group)
                                        {
                                            bool isUserInGroup = false;
                                            // The key is the four strings joined with no
                                            // separator. For example, username "u1", Identifier
                                            // "G1", domain "D" and item.Domain "D" give "u1G1DD".
                                            // AD and Azure AD groups share this dictionary.
                                            if (!cachedChecks.ContainsKey(username + item.Identifier + domain + item.Domain))
                                            {
                                                // The answer is stored whether true or false, so a
                                                // failed membership also spares later lookups for
                                                // the same key.
                                                bool isInGroup = await IsUserInGroup(username, item.Identifier, domain,true, item.Domain);
                                                cachedChecks.Add(username + item.Identifier + domain + item.Domain, isInGroup);
                                                isUserInGroup = isInGroup;
                                            }
                                            else
                                            {
                                                isUserInGroup = cachedChecks[username + item.Identifier + domain + item.Domain];
                                            }

                                            if (isUserInGroup)
                                            {
                                                // The category is added once per id however many
                                                // groups the user belongs to.
                                                if (!workflowCategories.Where(wc => wc.Id == category.Id).Any())
                                                    workflowCategories.Add(new WorkflowCategoryDto(category));
                                            }
                                        }

                                        //check Azure group
                                        if (item.ChildType == GroupChildTypeEnum.ExternalGroup)
                                        {
                                            // Azure AD groups go through the same IsUserInGroup
                                            // call and cache key as AD groups; only the child type
                                            // differs.
                                            bool isUserInGroup = false;
                                            if (!cachedChecks.ContainsKey(username + item.Identifier + domain + item.Domain))
                                            {
                                                bool isInGroup = await IsUserInGroup(username, item.Identifier, domain,true, item.Domain);
                                                cachedChecks.Add(username + item.Identifier + domain + item.Domain, isInGroup);
                                                isUserInGroup = isInGroup;
                                            }
                                            else
                                            {
                                                isUserInGroup = cachedChecks[username + item.Identifier + domain + item.Domain];
                                            }

                                            if (isUserInGroup)
                                            {
                                                if (!workflowCategories.Where(wc => wc.Id == category.Id).Any())
                                                    workflowCategories.Add(new WorkflowCategoryDto(category));
                                            }
                                        }
                                    }
                                }

                                // The group's container is checked in addition to the group
                                // itself, so a category is reachable through either one.
                                if (group.Group.GroupContainer != null)
                                {
                                    if (group.Group.GroupContainer.Group != null)
                                    {
                                        // The container group is reloaded through GetGroupById.
                                        // Each of its children is then walked with the same four
                                        // checks as the category's own group.
                                        GroupContainerDto grp = await GetGroupById(group.Group.GroupContainer.Group.Id, true);
                                        {
                                            foreach (GroupUserBaseDto gc in grp.Children)
                                            {
                                                _items = new List<GroupChildDto>();
                                                foreach (var item in CheckGroupsChildren(gc))
                                                {
                                                    //check user
                                                    if (item.ChildType == GroupChildTypeEnum.User)
                                                    {
                                                        if (userID == item.Id)
                                                        {
                                                            workflowCategories.Add(new WorkflowCategoryDto(category));
                                                        }
                                                    }

                                                    if (item.ChildType == GroupChildTypeEnum.LocalGroup)
                                                    {
                                                        if (userID == item.Id)
                                                        {
                                                            workflowCategories.Add(new WorkflowCategoryDto(category));
                                                        }
                                                    }

                                                    //check AD Group
                                                    if (item.ChildType == GroupChildTypeEnum.Group)
                                                    {
                                                        bool isUserInGroup = false;
                                                        if (!cachedChecks.ContainsKey(username + item.Identifier + domain + item.Domain))
                                                        {
                                                            bool isInGroup = await IsUserInGroup(username, item.Identifier, domain, true, item.Domain);
                                                            cachedChecks.Add(username + item.Identifier + domain + item.Domain, isInGroup);
                                                            isUserInGroup = isInGroup;
                                                        }
                                                        else
                                                        {
                                                            isUserInGroup = cachedChecks[username + item.Identifier + domain + item.Domain];
                                                        }

                                                        if (isUserInGroup)
                                                        {
                                                            if (!workflowCategories.Where(wc => wc.Id == category.Id).Any())
                                                                workflowCategories.Add(new WorkflowCategoryDto(category));
                                                        }
                                                    }

                                                    //check Azure group
                                                    if (item.ChildType == GroupChildTypeEnum.ExternalGroup)
                                                    {
                                                        bool isUserInGroup = false;
                                                        if (!cachedChecks.ContainsKey(username + item.Identifier + domain + item.Domain))
                                                        {
                                                            bool isInGroup = await IsUserInGroup(username, item.Identifier, domain, true, item.Domain);
                                                            cachedChecks.Add(username + item.Identifier + domain + item.Domain, isInGroup);
                                                            isUserInGroup = isInGroup;
                                                        }
                                                        else
                                                        {
                                                            isUserInGroup = cachedChecks[username + item.Identifier + domain + item.Domain];
                                                        }

                                                        if (isUserInGroup)
                                                        {
                                                            if (!workflowCategories.Where(wc => wc.Id == category.Id).Any())
                                                                workflowCategories.Add(new WorkflowCategoryDto(category));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }                                
                            }

                            // Another query runs for each category. Direct user rows are checked
                            // even after a group has matched, so this can add a further entry for
                            // the same category.
                            if(_flowsterContext.WfCategory.Where(x => x.Id == category.Id && x.WfUser.Any()).Any())
                            { 
                                foreach (WfUser user in category.WfUser)
                                {
                                    if (user.GroupChild != null)
                                    {
                                        // Direct assignment compares the row's GroupChild id with
                                        // userID; rows without a GroupChild are ignored.
                                        if (user.GroupChild.Id == userID)
                                        {
                                            workflowCategories.Add(new WorkflowCategoryDto(category));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Admins get every visible category that has at least one group row.
                            workflowCategories.Add(new WorkflowCategoryDto(category));
                        }
                    }
                }

                // Runs over the collected entries, so a category added several times has its steps
                // visited once per entry.
                foreach (WorkflowCategoryDto category in workflowCategories)
                {
                    if (category.WfVersion != null && category.WfVersion.WfDisplayName != null)
                    {
                        foreach (WorkflowTimestampDto t in category.WfVersion.WfDisplayName.Timestamps)
                        {
                            if (t.StageBegin < dateTimeNow && t.StageEnd > dateTimeNow && t.StageState == StageStateEnum.WaitingForStarting)
                            {
                                StageStateEnum ss = StageStateEnum.WaitingForStarting;
                                await _flowsterContext.WfTimestamp.Where(wt => wt.Id == t.Id).UpdateFromQueryAsync(x => new WfTimestamp() { StageState = ss });

                                _flowsterContext.SaveChanges();

                                t.StageState = ss;
                            }
                        }
                        try
                        {
                            // Steps are only handed out when no user id was given; with an id the
                            // call only reports categories.
                            if (userID == null)
                            {
                                // A waiting step counts as overdue when its StageMaxTries moment
                                // lies before dateTimeNow, which is taken once at the start of the
                                // call. For example, StageMaxTries at 09:00 with a call at 09:30
                                // qualifies.
                                List<WorkflowTimestampDto> waitingForStaging = category.WfVersion.WfDisplayName.Timestamps.Where(t => t.StageState == StageStateEnum.WaitingForStarting && t.StageMaxTries < dateTimeNow).ToList();

                                List<WfTimestamp> uws = _flowsterContext.WfTimestamp
                                .AsNoTracking().Where(wt => waitingForStaging.Select(x => x.Id).Contains(wt.Id))
                                .Include(wt => wt.WfCheckout).ThenInclude(ss => ss.GroupChild).ThenInclude(t => t.Group).ThenInclude(t => t.GroupChild)
                                .Include(wt => wt.RoleMapping).ThenInclude(t => t.Role).ThenInclude(t => t.GroupChild).ThenInclude(t => t.Group).ThenInclude(t => t.GroupChild)
                                .Include(wt => wt.WfGroup).ThenInclude(t => t.Group).ThenInclude(t => t.GroupChild)
                                .Include(wt => wt.WfUser).ThenInclude(t => t.GroupChild)
                                .Include(wt => wt.WfGroup).ThenInclude(t => t.Group).ThenInclude(t => t.GroupContainer).ThenInclude(t => t.Group).ThenInclude(t => t.GroupChild)
                                .Include(wt => wt.RoleMapping).ThenInclude(t => t.Role).ThenInclude(t => t.GroupChild).ThenInclude(t => t.Group).ThenInclude(t => t.GroupContainer).ThenInclude(t => t.Group).ThenInclude(t => t.GroupChild)
                                .ToList();

                                // Steps with exactly one checkout entry record that entry's
                                // LastName as the check-in receiver. This happens whether or not
                                // the user is assigned further down.
                                List<WorkflowTimestampDto> wtToUpdate = waitingForStaging.Where(wt => wt.WfCheckout.Count() == 1).ToList();

                                foreach (WorkflowTimestampDto wt in wtToUpdate)
                                {
                                    await _flowsterContext.WfTimestamp.Where(w => w.Id == wt.Id).UpdateFromQueryAsync(x => new WfTimestamp() { StageCheckinRecvrUserName = wt.WfCheckout.First().LastName });

                                    _flowsterContext.SaveChanges();
                                }

                                // For each overdue step, one candidate is picked from the first
                                // non-empty source in this order: checkout entries, role mappings,
                                // groups. Once an earlier source has entries, the later ones are
                                // not looked at.
                                foreach (WorkflowTimestampDto t in waitingForStaging)
                                {
                                    if (t.StageMaxTries < dateTimeNow && t.StageState == StageStateEnum.WaitingForStarting)
                                    {
                                        //Get user to assign timestamp
                                        GroupUserBaseDto gub = null;
                                        // Position in whichever candidate list the chosen branch
                                        // searches.
                                        int index = 0;
                                        if (t.WfCheckout.Count() > 0)
                                        {
                                            gub = t.WfCheckout.Select(x => x.GroupChild).FirstOrDefault();
                                            // When the first checkout is an AD group, the entries
                                            // are tried in order until the user belongs to one. If
                                            // none matches, gub is left on the last entry tried.
                                            if (gub != null && gub.ChildType == GroupChildTypeEnum.Group)
                                            {
                                                bool canContinue = false;
                                                // Stops at the first entry the user belongs to.
                                                // Every entry in the list is tried whatever its
                                                // type, not only AD groups.
                                                while (index < t.WfCheckout.Count() && !canContinue)
                                                {
                                                    gub = t.WfCheckout[index].GroupChild;
                                                    if (!await IsUserInGroup(username, gub.Identifier, domain, true, gub.Domain, null, null))
                                                    {
                                                        index++;
                                                    }
                                                    else
                                                        canContinue = true;
                                                }
                                            }
                                        }
                                        else if (t.RoleMapping.Count() > 0)
                                        {
                                            // Only the first role mapping decides whether the
                                            // search runs; the search itself then walks the
                                            // mappings in order.
                                            if (t.RoleMapping.First().Role != null)
                                                gub = t.RoleMapping.First().Role.GroupChild;

                                            if (gub != null)
                                            {
                                                if (gub.ChildType == GroupChildTypeEnum.Group)
                                                {
                                                    bool canContinue = false;
                                                    while (index < t.RoleMapping.Count() && !canContinue)
                                                    {
                                                        gub = t.RoleMapping[index].Role.GroupChild;
                                                        if (!await IsUserInGroup(username, gub.Identifier, domain, true, gub.Domain, null, null))
                                                        {
                                                            index++;
                                                        }
                                                        else
                                                            canContinue = true;
                                                    }
                                                }
                                            }
                                        }
                                        else if (t.WfGroup.Count() > 0)
                                        {
                                            gub = t.WfGroup.First().Group;

                                            if (gub != null)
                                            {
                                                // DisplayFullGroup decides the candidate. When
                                                // false, it is the first child of the step's first
                                                // group; when true, it is the first child of that
                                                // group's container group.
                                                if (!gub.DisplayFullGroup)
                                                {
                                                    if (gub.GroupChild.Count() > 0)
                                                    {
                                                        gub = gub.GroupChild.First();
                                                        if (gub.ChildType == GroupChildTypeEnum.Group)
                                                        {
                                                            bool canContinue = false;
                                                            while (index < t.WfGroup[0].Group.GroupChild.Count() && !canContinue)
                                                            {
                                                                gub = t.WfGroup[index].Group.GroupChild.First();
                                                                if (!await IsUserInGroup(username, gub.Identifier, domain, true, gub.Domain, null, null))
                                                                {
                                                                    index++;
                                                                }
                                                                else
                                                                    canContinue = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Without a container group the candidate stays the
                                                    // step's group itself.
                                                    if (gub.GroupContainer.Group != null)
                                                        gub = gub.GroupContainer.Group.GroupChild.First();
                                                }
                                            }
                                        }                                        

                                        // Only a User or Azure AD group candidate leads to an
                                        // assignment, and only when IsUserInGroup confirms the
                                        // user. Any other candidate type leaves the step waiting.
                                        if (gub != null)
                                        {
                                            if (gub.ChildType == GroupChildTypeEnum.User && await IsUserInGroup(username, gub.Identifier, domain, true, gub.Domain, null, null))
                                            {
                                                // Starts the step for this user. It clears the
                                                // stored bytes, marks the soft trigger as reached
                                                // with zero days, stamps a fresh DateTime.Now, and
                                                // records the candidate's Identifier and the
                                                // username.
                                                await _flowsterContext.WfTimestamp.Where(ws => ws.Id == t.Id).UpdateFromQueryAsync(x => new WfTimestamp() 
                                                { 
                                                    StageState = StageStateEnum.Started, 
                                                    StageBytes = null, 
                                                    StageTriggerType = (int)NotifyTriggerTypeEnum.SoftTriggerReached,
                                                    StageTriggerDays = 0, 
                                                    StageTriggerBytes = null,
                                                    StageTriggerDate = DateTime.Now, 
                                                    StageCheckoutUser = gub.Identifier, 
                                                    StageCheckoutRecvrUserName = username
                                                });
                                                _flowsterContext.SaveChanges();
                                            }
                                            else if (gub.ChildType == GroupChildTypeEnum.ExternalGroup &&
                                                    await IsUserInGroup(username, gub.Identifier, domain, true, gub.Domain, null, null))
                                            {
                                                // Same write as for a user, except the checkout user
                                                // is the group's AzureADGroupObjId rather than its
                                                // Identifier.
                                                await _flowsterContext.WfTimestamp.Where(ws => ws.Id == t.Id).UpdateFromQueryAsync(x => new WfTimestamp()
                                                {
                                                    StageState = StageStateEnum.Started,
                                                    StageBytes = null,
                                                    StageTriggerType = (int)NotifyTriggerTypeEnum.SoftTriggerReached,
                                                    StageTriggerDays = 0,
                                                    StageTriggerBytes = null,
                                                    StageTriggerDate = DateTime.Now,
                                                    StageCheckoutUser = gub.AzureADGroupObjId,
                                                    StageCheckoutRecvrUserName = username
                                                });
                                                _flowsterContext.SaveChanges();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors from the overdue handling are logged here, then logged again
                            // by the outer catch as they pass through.
                            await _loggingService.LogException("GetWorkflowCategoriesForUser()", ex);
                            throw ex;
                        }
                    }
                }

                // Distinct relies on WorkflowCategoryDto equality, and every add above creates a
                // new object.
                return workflowCategories.Distinct().ToList();
            }
            catch (Exception ex)
            {
                // Logged under the name GetWorkflowCategoriesForUser(), not this method's own
                // name.
                await _loggingService.LogException("GetWorkflowCategoriesForUser()", ex);
                throw ex;
            }
        }
#endif

        /// <summary>
        /// Gets all timestamps of a workflowschema the user may see; admins see all of them
        /// </summary>
        /// <param name="categId">The workflowschema id</param>
        /// <returns>Timestamps of the workflowschema visible for the user</returns>
        public async Task<List<WorkflowTimestampDto>> GetAllTimestampsForCategAsync(int categId, int userId, string userName, string domain, bool skipSource = false, bool skipScreenshot = false)
        {
            // Returns every step of the category for admins, and otherwise only those the user
            // reaches directly or through a group.
            try
            {
                // The cache is shared between the admin search and the step checks, so a directory
                // group seen in both is looked up once.
                Dictionary<string, bool> cachedChecks = new Dictionary<string, bool>();
                // Admin rights come from membership in any group whose GroupType is Admins.
                IEnumerable<GroupUserBaseDto> adminGroups = (await GetAllGroupsAsync(false)).Where(grp => (grp as GroupContainerDto).GroupType == GroupTypeEnum.AdminGroup);
                bool isAdmin = false;

                //check if the current user is an admin
                foreach (GroupUserBaseDto g in adminGroups)
                {
                    // The same four checks as elsewhere apply, and the first match ends the admin
                    // search.
                    _items = new List<GroupChildDto>();
                    foreach (var item in CheckGroupsChildren(g))
                    {
                        //check user
                        if (item.ChildType == GroupChildTypeEnum.User)
                        {
                            if (userId == item.Id)
                            {
                                isAdmin = true;
                                break;
                            }
                        }

                        if (item.ChildType == GroupChildTypeEnum.LocalGroup)
                        {
                            if (userId == item.Id)
                            {
                                isAdmin = true;
                                break;
                            }
                        }

                        //check Azure AD Group
                        if (item.ChildType == GroupChildTypeEnum.ExternalGroup)
                        {
                            bool isUserInGroup = false;
                            if (!cachedChecks.ContainsKey(userName + item.Identifier + domain + item.Domain))
                            {
                                bool isInGroup = await IsUserInGroup(userName, item.Identifier, domain, true, item.Domain, null, null);
                                cachedChecks.Add(userName + item.Identifier + domain + item.Domain, isInGroup);
                                isUserInGroup = isInGroup;
                            }
                            else
                            {
                                isUserInGroup = cachedChecks[userName + item.Identifier + domain + item.Domain];
                            }

                            if (isUserInGroup)
                            {
                                isAdmin = true;
                                break;
                            }
                        }

                        //check AD Group
                        if (item.ChildType == GroupChildTypeEnum.Group)
                        {
                            bool isUserInGroup = false;
                            if (!cachedChecks.ContainsKey(userName + item.Identifier + domain + item.Domain))
                            {
                                bool isInGroup = await IsUserInGroup(userName, item.Identifier, domain, true, item.Domain, null, null);
                                cachedChecks.Add(userName + item.Identifier + domain + item.Domain, isInGroup);
                                isUserInGroup = isInGroup;
                            }
                            else
                            {
                                isUserInGroup = cachedChecks[userName + item.Identifier + domain + item.Domain];
                            }

                            if (isUserInGroup)
                            {
                                isAdmin = true;
                                break;
                            }
                        }
                    }

                    // Leaves the group loop as soon as any admin group matched.
                    if (isAdmin)
                        break;
                }

                List<WorkflowTimestampDto> timestampsToAdd = new List<WorkflowTimestampDto>();
                // Loads the category's steps without tracking, with checkouts, users, groups and
                // roles. skipSource and skipScreenshot are passed to each DTO inverted.
                IQueryable<WfTimestamp> timestampsQuery = _flowsterContext.WfTimestamp.AsNoTracking()
                    .Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                    .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category)
                    .Include(wt => wt.WfUser).ThenInclude(wu => wu.GroupChild)
                    .Include(wt => wt.WfGroup).ThenInclude(wg => wg.Group)
                    .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role)
                    .Where(wt => wt.WfVersion.WfDisplayName.Category.Id == categId);

                List<WorkflowTimestampDto> workflowTimestamps = new List<WorkflowTimestampDto>();
                foreach (WfTimestamp wfTimestamp in timestampsQuery)
                {
                    workflowTimestamps.Add(new WorkflowTimestampDto(wfTimestamp, !skipSource, !skipScreenshot, false, false));
                }

                foreach (WorkflowTimestampDto timestamp in workflowTimestamps)
                {
                    // Admins take every step without any membership check.
                    if (isAdmin && !timestampsToAdd.Contains(timestamp))
                    {
                        timestampsToAdd.Add(timestamp);
                    }
                    else
                    {
                        // Direct entries come first. The break sits inside the not-yet-added
                        // check, so it fires only when this entry actually added the step.
                        foreach (GroupChildDto child in timestamp.Users)
                        {
                            //check user
                            if (child.ChildType == GroupChildTypeEnum.User)
                            {
                                if (userId == child.Id)
                                {
                                    if (!timestampsToAdd.Contains(timestamp))
                                    {
                                        timestampsToAdd.Add(timestamp);
                                        break;
                                    }
                                }
                            }

                            if (child.ChildType == GroupChildTypeEnum.LocalGroup)
                            {
                                if (userId == child.Id)
                                {
                                    if (!timestampsToAdd.Contains(timestamp))
                                    {
                                        timestampsToAdd.Add(timestamp);
                                        break;
                                    }
                                }
                            }

                            //check AD Group
                            if (child.ChildType == GroupChildTypeEnum.Group)
                            {
                                bool isUserInGroup = false;
                                if (!cachedChecks.ContainsKey(userName + child.Identifier + domain + child.Domain))
                                {
                                    bool isInGroup = await IsUserInGroup(userName, child.Identifier, domain, true, child.Domain, null, null);
                                    cachedChecks.Add(userName + child.Identifier + domain + child.Domain, isInGroup);
                                    isUserInGroup = isInGroup;
                                }
                                else
                                {
                                    isUserInGroup = cachedChecks[userName + child.Identifier + domain + child.Domain];
                                }

                                if (isUserInGroup && !timestampsToAdd.Contains(timestamp))
                                {
                                    timestampsToAdd.Add(timestamp);
                                    break;
                                }
                            }

                            //check Azure AD Group
                            if (child.ChildType == GroupChildTypeEnum.ExternalGroup)
                            {
                                bool isUserInGroup = false;
                                if (!cachedChecks.ContainsKey(userName + child.Identifier + domain + child.Domain))
                                {
                                    bool isInGroup = await IsUserInGroup(userName, child.Identifier, domain, true, child.Domain, null, null);
                                    cachedChecks.Add(userName + child.Identifier + domain + child.Domain, isInGroup);
                                    isUserInGroup = isInGroup;
                                }
                                else
                                {
                                    isUserInGroup = cachedChecks[userName + child.Identifier + domain + child.Domain];
                                }

                                if (isUserInGroup && !timestampsToAdd.Contains(timestamp))
                                {
                                    timestampsToAdd.Add(timestamp);
                                    break;
                                }
                            }
                        }

                        // Set on a group match so that both the child loop and the group loop stop
                        // for this step. Groups are walked only when no direct entry added the
                        // step.
                        bool stopfor = false;
                        //proceed checking only if the user was not found among the timestamp's users
                        if (!timestampsToAdd.Contains(timestamp))
                        {
                            //if the timestamp has groups assigned, check each group
                            foreach (GroupContainerDto wfGroup in timestamp.Groups)
                            {
                                // The group is reloaded through GetGroupById so its children are
                                // available for the walk.
                                GroupContainerDto grp = await GetGroupById(wfGroup.Id, true);

                                foreach (GroupUserBaseDto gc in grp.Children)
                                {
                                    _items = new List<GroupChildDto>();
                                    foreach (var item in CheckGroupsChildren(gc))
                                    {
                                        //check user
                                        if (item.ChildType == GroupChildTypeEnum.User)
                                        {
                                            if (userId == item.Id)
                                            {
                                                if (!timestampsToAdd.Contains(timestamp))
                                                {
                                                    timestampsToAdd.Add(timestamp);
                                                    stopfor = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (item.ChildType == GroupChildTypeEnum.LocalGroup)
                                        {
                                            if (userId == item.Id)
                                            {
                                                if (!timestampsToAdd.Contains(timestamp))
                                                {
                                                    timestampsToAdd.Add(timestamp);
                                                    stopfor = true;
                                                    break;
                                                }
                                            }
                                        }

                                        //check AD Group
                                        if (item.ChildType == GroupChildTypeEnum.Group)
                                        {
                                            bool isUserInGroup = false;
                                            if (!cachedChecks.ContainsKey(userName + item.Identifier + domain + item.Domain))
                                            {
                                                bool isInGroup = await IsUserInGroup(userName, item.Identifier, domain, true, item.Domain, null, null);
                                                cachedChecks.Add(userName + item.Identifier + domain + item.Domain, isInGroup);
                                                isUserInGroup = isInGroup;
                                            }
                                            else
                                            {
                                                isUserInGroup = cachedChecks[userName + item.Identifier + domain + item.Domain];
                                            }

                                            if (isUserInGroup && !timestampsToAdd.Contains(timestamp))
                                            {
                                                timestampsToAdd.Add(timestamp);
                                                stopfor = true;
                                                break;
                                            }
                                        }

                                        //check Azure AD Group
                                        if (item.ChildType == GroupChildTypeEnum.ExternalGroup)
                                        {
                                            bool isUserInGroup = false;
                                            if (!cachedChecks.ContainsKey(userName + item.Identifier + domain + item.Domain))
                                            {
                                                bool isInGroup = await IsUserInGroup(userName, item.Identifier, domain, true, item.Domain, null, null);
                                                cachedChecks.Add(userName + item.Identifier + domain + item.Domain, isInGroup);
                                                isUserInGroup = isInGroup;
                                            }
                                            else
                                            {
                                                isUserInGroup = cachedChecks[userName + item.Identifier + domain + item.Domain];
                                            }

                                            if (isUserInGroup && !timestampsToAdd.Contains(timestamp))
                                            {
                                                timestampsToAdd.Add(timestamp);
                                                stopfor = true;
                                                break;
                                            }
                                        }
                                    }

                                    // Carries the stop out of the children loop after the inner
                                    // break.
                                    if (stopfor)
                                        break;
                                }

                                if (stopfor)
                                    break;
                            }
                        }
                    }
                }

                // Steps come back in the order the query returned them, and the Contains checks
                // keep each step object once.
                return timestampsToAdd;
            }
            catch (Exception ex)
            {
                // Logged under GetTimestampsForCategAsync(), the label GetTimestampsForCategAsync
                // (UserManagementService.22.cs) uses, so log entries from the two read alike.
                await _loggingService.LogException("GetTimestampsForCategAsync()", ex);
                throw ex;
            }
        }
    }
}
