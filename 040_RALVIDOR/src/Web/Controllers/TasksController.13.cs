/*
 * Builds the list of workflow categories shown to the current user, and escapes values placed into
 * PowerShell scripts. GetListAllCategories loads categories from a per-user cache or from the
 * tasks service, then stores them in the session with parent ids and top-level workflows under
 * fixed keys. It reads those keys back, so the filtering always works from session state. Unless
 * the user is a super admin, a category is kept only when one of its workflow timestamps is
 * assigned to the user directly, by group identifier or by user group. AvoidPowerShellInjection is
 * separate and only rewrites one value.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Services;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using IHostingEnvironment = Microsoft.AspNetCore.Hosting.IHostingEnvironment;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Returns the visible categories with OrderIndex above zero, plus their direct parents.
        /// The session keys categoriesForUser, parentCatIds and primaryCats are written here and
        /// read back below. If the CacheTasksInSession setting is "yes" and categoriesForUser is
        /// already set, neither branch runs and the stored values are reused as they are.
        /// </summary>
        public async Task<List<WorkflowCategoryDto>> GetListAllCategories()
        {
            int? sessId = HttpContext.Session.GetInt32("PortalSessionId");
            // A missing clientID or userID becomes -1. No user id matches -1, so a missing userID
            // means no direct user assignment can match below.
            int clientId = HttpContext.Session.GetInt32("clientID") ?? -1;
            int userID = HttpContext.Session.GetInt32("userID") ?? -1;
            string username = HttpContext.Session.GetString("shortUsername");
            string domain = HttpContext.Session.GetString("domain");
            string CacheTasksInSession = await _tasksService.GetCurrentTenantClientSettingValueByHash("CacheTasksInSession");
            List<WorkflowCategoryDto> categories = new List<WorkflowCategoryDto>();
            List<int> parentCatIds = new List<int>();
            List<WorkflowCategoryDto> primaryCats = new List<WorkflowCategoryDto>();
            // This branch fills the session only once per session, and only when caching is turned
            // on. The comparison ignores case, so "YES" also counts.
            if(CacheTasksInSession != null && CacheTasksInSession.ToLower() == "yes" && HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("categoriesForUser") == null)
            {
                List<WorkflowCategoryDto> allcats = new List<WorkflowCategoryDto>();
                List<WorkflowCategoryDto> cachedCats = await _tasksService.GetCacheForUser(userID);
                if (cachedCats == null)
                {
                    // Snippet categories are removed here. A cached list is used as it is, without
                    // this filter. In this branch an empty cached list is still used; only null
                    // falls back to the service.
                    allcats = (await _tasksService.GetCategoriesForUser(userID, username, domain, HttpContext.Session.GetObjectFromJson<bool>("isAdmin"))).Where(x => !x.IsSnippetCategory).OrderBy(x2 => x2.OrderIndex).ToList();
                }
                else {
                    allcats = cachedCats;
                }
                HttpContext.Session.SetObjectAsJson("categoriesForUser", allcats);
                // An OrderIndex of zero or less hides a category from the result, while it stays
                // in the stored categoriesForUser list.
                categories = allcats.Where(x => x.OrderIndex > 0).OrderBy(x2 => x2.OrderIndex).ToList();
                foreach (WorkflowCategoryDto cat in categories)
                {
                    // Here only child categories add an id, the id of their parent. Root
                    // categories add nothing in this branch.
                    if (cat.ParentId != -1)
                    {
                        parentCatIds.Add(await _tasksService.GetParentCatId(cat.IdCategory));
                    }
                }
                parentCatIds = parentCatIds.Distinct().ToList();
                HttpContext.Session.SetObjectAsJson("parentCatIds", parentCatIds);
                primaryCats = await _tasksService.GetWorkflows(false);
                HttpContext.Session.SetObjectAsJson("primaryCats", primaryCats);
            }
            else if(CacheTasksInSession == null || CacheTasksInSession.ToLower() != "yes")
            {
                // With caching off, this branch rebuilds the session entries on every call. An
                // empty cached list here falls back to the service.
                List<WorkflowCategoryDto> allcats = new List<WorkflowCategoryDto>();
                List < WorkflowCategoryDto > cachedCats = await _tasksService.GetCacheForUser(userID);
                if (cachedCats == null || !cachedCats.Any())
                {
                    allcats = (await _tasksService.GetCategoriesForUser(userID, username, domain, HttpContext.Session.GetObjectFromJson<bool>("isAdmin"))).Where(x => !x.IsSnippetCategory).OrderBy(x2 => x2.OrderIndex).ToList();
                }
                else
                {
                    allcats = cachedCats;
                }
                HttpContext.Session.SetObjectAsJson("categoriesForUser", allcats);
                categories = allcats.Where(x => x.OrderIndex > 0).OrderBy(x2 => x2.OrderIndex).ToList();
                foreach (WorkflowCategoryDto cat in categories)
                {
                    // In this branch root categories add their own id, so a root with no children
                    // still reaches catsList.
                    if (cat.ParentId != -1)
                    {
                        int parentId = await _tasksService.GetParentCatId(cat.IdCategory);
                        if (!parentCatIds.Any(x => x == parentId))
                        {
                            parentCatIds.Add(parentId);
                        }
                    }
                    else
                    {
                        if (!parentCatIds.Any(x => x == cat.IdCategory))
                        {
                            parentCatIds.Add(cat.IdCategory);
                        }
                    }
                }
                parentCatIds = parentCatIds.Distinct().ToList();
                HttpContext.Session.SetObjectAsJson("parentCatIds", parentCatIds);
                primaryCats = await _tasksService.GetWorkflows(false);
                HttpContext.Session.SetObjectAsJson("primaryCats", primaryCats);
            }
            // Both branches end here, so the rest of the method always uses the values that were
            // just stored.
            categories = (HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("categoriesForUser")).Where(x => x.OrderIndex > 0).OrderBy(x2 => x2.OrderIndex).ToList();
            parentCatIds = HttpContext.Session.GetObjectFromJson<List<int>>("parentCatIds");
            primaryCats = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("primaryCats");
            // Keeps only the top-level workflows whose id was recorded as a parent or root id.
            List<WorkflowCategoryDto> catsList = primaryCats.Where(item => parentCatIds.Contains(item.IdCategory)).ToList();
            bool isSuperAdmin = await _userService.IsUserSuperAdmin(username, domain);
            List<WorkflowTimestampDto> wfs_assigned_to_me = new List<WorkflowTimestampDto>();
            List<WorkflowCategoryDto> _catsList = new List<WorkflowCategoryDto>();
            List<WorkflowCategoryDto> _categories = new List<WorkflowCategoryDto>();
            List<WorkflowCategoryDto> workflowCategories = new List<WorkflowCategoryDto>();
            List<string> groupsByUser = HttpContext.Session.GetObjectFromJson<List<string>>("groupsByUser");
            if (!isSuperAdmin)
            {
                workflowCategories = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("workflowCategories");
                List<GroupContainerDto> userGroups = HttpContext.Session.GetObjectFromJson<List<GroupContainerDto>>("userGroups");
                foreach (WorkflowCategoryDto cat in catsList)
                {
                    // The list is shared across iterations and cleared for each category. Only its
                    // count matters, so a workflow added more than once does no harm.
                    wfs_assigned_to_me.Clear();
                    List<WorkflowTimestampDto> wfs = await _tasksService.GetTimestampsForCateg(cat.IdCategory, userID, username, domain, false);
                    foreach (WorkflowTimestampDto wf in wfs)
                    {
                        List<GroupContainerDto> gs = wf.Groups;
                        foreach (GroupChildDto wfu in wf.Users)
                        {
                            // The user's own id grants access even when no group matches.
                            if (wfu.Id == userID)
                                wfs_assigned_to_me.Add(wf);
                            foreach (string gbu in groupsByUser)
                            {
                                // A match counts in either of two case-insensitive ways: the
                                // user's group string contains the identifier, or equals it. For
                                // example, the group "domain\\sales" matches the identifier
                                // "sales". The inner loop stops at the first matching group.
                                if (gbu.ToLower().Contains(wfu.Identifier.ToLower()) || wfu.Identifier.ToLower().Equals(gbu.ToLower()))
                                {
                                    wfs_assigned_to_me.Add(wf);
                                    break;
                                }
                            }
                        }
                        if (gs.Count > 0)
                        {
                            // A workflow counts when one of its group ids is also the id of one of
                            // the user's groups, and only when that group is of type UserGroup.
                            List<GroupContainerDto> _exist = userGroups.Where(grp => wf.Groups.Any(ug => ug.Id == grp.Id && grp.GroupType == GroupTypeEnum.UserGroup)).ToList();
                            if (_exist.Count > 0)
                                wfs_assigned_to_me.Add(wf);
                        }
                    }
                    if (wfs_assigned_to_me.Count > 0)
                    {
                        _catsList.Add(cat);
                    }
                }
                // Categories stored in the session under workflowCategories are always added,
                // whether or not anything is assigned in them.
                _catsList.AddRange(workflowCategories);
                _catsList = _catsList.Distinct().ToList();
                // Runs the same assignment check as above, but over the ordered categories, and
                // builds the list that is returned.
                foreach (WorkflowCategoryDto cat in categories)
                {
                    wfs_assigned_to_me.Clear();
                    List<WorkflowTimestampDto> wfs = await _tasksService.GetTimestampsForCateg(cat.IdCategory, userID, username, domain, false);
                    foreach (WorkflowTimestampDto wf in wfs)
                    {
                        List<GroupContainerDto> gs = wf.Groups;
                        foreach (GroupChildDto wfu in wf.Users)
                        {
                            if (wfu.Id == userID)
                                wfs_assigned_to_me.Add(wf);
                            foreach (string gbu in groupsByUser)
                            {
                                if (gbu.ToLower().Contains(wfu.Identifier.ToLower()) || wfu.Identifier.ToLower().Equals(gbu.ToLower()))
                                {
                                    wfs_assigned_to_me.Add(wf);
                                    break;
                                }
                            }
                        }
                        if (gs.Count > 0)
                        {
                            List<GroupContainerDto> _exist = userGroups.Where(grp => wf.Groups.Any(ug => ug.Id == grp.Id && grp.GroupType == GroupTypeEnum.UserGroup)).ToList();
                            if (_exist.Count > 0)
                                wfs_assigned_to_me.Add(wf);
                        }
                    }
                    if (wfs_assigned_to_me.Count > 0)
                        _categories.Add(cat);
                }
            }
            else
            {
                // Super admins skip the assignment checks and see every category that has a
                // positive OrderIndex.
                _catsList = catsList;
                _categories = categories;
            }
            // Adds back the direct parents of the kept categories. For example, if child 7 with
            // ParentId 3 is kept, category 3 is appended, provided it is in the list. This goes up
            // one level only.
            List<int> _catIds = _categories.Select(c => c.ParentId).ToList();
            _categories.AddRange((categories.Where(x => _catIds.Contains(x.IdCategory))).Distinct().ToList());
            _categories = _categories.Distinct().ToList();
            List<int> _categoriesIds = _categories.Select(c => c.ParentId).ToList();
            _catsList.AddRange((catsList.Where(x => _categoriesIds.Contains(x.IdCategory))).Distinct().ToList());
            return _categories;
        }
        /// <summary>
        /// Escapes dependencyValue for a PowerShell double-quoted string. It does this only when a
        /// quoted substring of the script contains dependencyName; otherwise the value comes back
        /// unchanged. A null value returns null.
        /// </summary>
        private string AvoidPowerShellInjection(string script, string dependencyName, string dependencyValue)
        {
            // The pattern matches one double quote, then a run of non-quote characters, then a
            // closing quote. So each match is one literal in double quotes.
            foreach (Match m in Regex.Matches(script, @"\""([^""]*)\"""))
            {
                if (m.Value.Contains(dependencyName))
                {
                    // The backtick must be doubled first. Otherwise the backticks added for $
                    // would be doubled too and lose their meaning. For example, a$b"c becomes
                    // a`$b""c.
                    dependencyValue = dependencyValue?.Replace("`", "``").Replace("$", "`$").Replace(@"""", @"""""");
                    break;
                }
            }
            return dependencyValue;
        }
    }
}
