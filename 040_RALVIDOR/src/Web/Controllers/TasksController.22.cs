/*
 * Builds the category menu partial view for the signed-in user from values kept in the ASP.NET
 * Core session. GetAllCategories loads the user's categories, either from a per-user cache or from
 * the tasks service depending on the CacheTasksInSession tenant setting, and writes them, their
 * parent ids and the primary categories into the session before reading them back. It then picks
 * the primary categories and sub-categories to show: super admins start from all listed primary
 * categories, while for other users AllCategoryTask runs concurrently per primary category and
 * keeps those with a workflow assigned to them. The lists go into ViewData and the session, and a
 * one-time landing category id held in the session can set a redirect target.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Controllers;
using RALVIDOR.Flowster.Web.Middlewares;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services;
using RALVIDOR.Flowster.Web.Services.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Infrastructure;
using Web.Services;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        public async Task<ActionResult> GetAllCategories()
        {
            var PortalSessionId = HttpContext.Session.GetInt32("PortalSessionId");
            // Missing session values fall back to -1, so the service calls below still run with id
            // -1 rather than failing on a null int.
            var clientID = HttpContext.Session.GetInt32("clientID") ?? -1;
            int userID = HttpContext.Session.GetInt32("userID") ?? -1;
            string username = (string)HttpContext.Session.GetString("shortUsername");
            string domain = (string)HttpContext.Session.GetString("domain");

            string cacheTasksInSession = await _tasksService.GetCurrentTenantClientSettingValueByHash("CacheTasksInSession");
            List<WorkflowCategoryDto> categoriesForUser = new List<WorkflowCategoryDto>();
            var parentCatIds = new List<int>();
            List<WorkflowCategoryDto> primaryCats = new List<WorkflowCategoryDto>();
            var groupsByUser = HttpContext.Session.GetObjectFromJson<List<string>>("groupsByUser");

            // The test ignores case, so "Yes" or "YES" also turns the cached path on; any other
            // value or a missing setting takes the else branch.
            if (cacheTasksInSession != null && cacheTasksInSession.ToLower() == "yes")
            {
                categoriesForUser = new List<WorkflowCategoryDto>();

                var valueInCache = await _tasksService.GetCacheForUser(userID);
                if (valueInCache == null)
                {
                    categoriesForUser = await _tasksService.GetCategoriesForUser(userID, username, domain, HttpContext.Session.GetObjectFromJson<bool>("isAdmin"), groupsByUser);
                    // Snippet categories are dropped and the rest sorted by OrderIndex only when
                    // the list is freshly fetched.
                    categoriesForUser = categoriesForUser.Where(x => !x.IsSnippetCategory).OrderBy(x => x.OrderIndex).ToList();
                }
                else
                {
                    // A cached list is used as it is, without the snippet filter or sorting;
                    // result below sorts it again but keeps snippet categories.
                    categoriesForUser = valueInCache;
                }
                HttpContext.Session.SetObjectAsJson("categoriesForUser", categoriesForUser);
                // Categories with OrderIndex 0 or below stay in the session list but are left out
                // of parent lookups and of result, so they are never shown.
                var _cats = categoriesForUser.Where(x => x.OrderIndex > 0).OrderBy(x => x.OrderIndex).ToList();
                foreach (var cat in _cats)
                {
                    // In this branch only sub-categories contribute a parent id; a primary
                    // category's own id is not added, whereas the else branch adds it.
                    if (cat.ParentId != -1) //Not a primary category
                    {
                        parentCatIds.Add(await _tasksService.GetParentCatId(cat.IdCategory));
                    }
                }
                parentCatIds = parentCatIds.Distinct().ToList();
                HttpContext.Session.SetObjectAsJson("parentCatIds", parentCatIds);
                primaryCats = await _tasksService.GetWorkflows(false);
                HttpContext.Session.SetObjectAsJson("primaryCats", primaryCats);
            }
            else if(cacheTasksInSession == null || cacheTasksInSession.ToLower() != "yes")
            {
                categoriesForUser = new List<WorkflowCategoryDto>();
                categoriesForUser = await _tasksService.GetCategoriesForUser(userID, username, domain, HttpContext.Session.GetObjectFromJson<bool>("isAdmin"), groupsByUser);
                categoriesForUser = categoriesForUser.Where(x => !x.IsSnippetCategory).OrderBy(x => x.OrderIndex).ToList();
                
                foreach (WorkflowCategoryDto wfc in categoriesForUser)
                {
                    System.Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: allcats for user: " + wfc.Name);
                }
                HttpContext.Session.SetObjectAsJson("categoriesForUser", categoriesForUser);

                var _cats = categoriesForUser.Where(x => x.OrderIndex > 0).OrderBy(x => x.OrderIndex).ToList();
                foreach (WorkflowCategoryDto wfc in _cats)
                {
                    System.Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: sorted categories: " + wfc.Name);
                }
                foreach (var cat in _cats)
                {
                    // Example: a primary category with id 3 adds 3, and a sub-category whose
                    // parent is 3 looks up 3 and skips it because it is already present.
                    if (cat.ParentId == -1) //Primary category
                    {
                        if (!parentCatIds.Any(id => id == cat.IdCategory))
                        {
                            parentCatIds.Add(cat.IdCategory);
                        }
                    }
                    else
                    {
                        var parentId = await _tasksService.GetParentCatId(cat.IdCategory);
                        if (!parentCatIds.Any(id => id == parentId))
                        {
                            parentCatIds.Add(parentId);
                        }
                    }
                }
                parentCatIds = parentCatIds.Distinct().ToList();
                HttpContext.Session.SetObjectAsJson("parentCatIds", parentCatIds);
                primaryCats = await _tasksService.GetWorkflows(false);
                HttpContext.Session.SetObjectAsJson("primaryCats", primaryCats);
                // From here on the categories are read back from the session, so both branches
                // feed the same code below.
                categoriesForUser = null;
            }

            // Both branches have just stored categoriesForUser, so this read returns this
            // request's list after a JSON round-trip through the session.
            List<WorkflowCategoryDto> result = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("categoriesForUser")
                                                                  .Where(x => x.OrderIndex > 0)
                                                                  .OrderBy(x => x.OrderIndex).ToList();
            
            foreach (WorkflowCategoryDto wfc in result)
            {
                System.Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: user categories from cache: " + wfc.Name);
            }
            parentCatIds = HttpContext.Session.GetObjectFromJson<List<int>>("parentCatIds");
            // Keeps only top-level categories (ParentId -1) whose id was collected as a parent of
            // one of the user's listed categories.
            primaryCats = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("primaryCats").Where(x => x.ParentId == -1 && parentCatIds.Contains(x.IdCategory)).ToList();
            bool isSuperAdmin = HttpContext.Session.GetObjectFromJson<bool>("isSuperAdmin");
            List<WorkflowTimestampDto> assignedWfs = new List<WorkflowTimestampDto>();
            List<WorkflowCategoryDto> catsList = new List<WorkflowCategoryDto>();
            List<WorkflowCategoryDto> categories = new List<WorkflowCategoryDto>();
            List<WorkflowCategoryDto> workflowCategories = new List<WorkflowCategoryDto>();
            List<WorkflowCategoryDto> sessionPrimaryCategories = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("sessionPrimaryCategories");
            List<WorkflowCategoryDto> sessionCategories = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("sessionCategories");

            // Both values are reset to null, so the block below rebuilds the view lists on every
            // call instead of reusing the session copies.
            sessionPrimaryCategories = null;
            sessionCategories = null;
            List<WorkflowCategoryDto> viewPrimaryCategories = null;
            List<WorkflowCategoryDto> viewCategories = null;

            if (sessionPrimaryCategories == null || sessionCategories == null)
            {
                if (isSuperAdmin)
                {
                    catsList = primaryCats;
                    // categories now refers to the same list object as result, so the AddRange
                    // further down also grows result.
                    categories = result;
                }
                else
                {
                    bool isAdmin = HttpContext.Session.GetObjectFromJson<bool>("isAdmin");
                    var stopwatch = System.Diagnostics.Stopwatch.StartNew();

                    if (isAdmin)
                    {
                        workflowCategories = await _tasksService.GetAdminCategories(userID, false);
                        stopwatch.Stop();
                        System.Console.WriteLine(DateTime.Now.ToString() + " workflowCategories = await _tasksService.GetAdminCategories((int)userID, false); takes=" + stopwatch.Elapsed.TotalSeconds.ToString());
                    }

                    //This includes Groups used by user (i.e. Groups, and Groups of Groups used by User)
                    stopwatch.Restart();
                    List<GroupContainerDto> userGroups = HttpContext.Session.GetObjectFromJson<List<GroupContainerDto>>("userGroups");
                    int? tenantId = HttpContext.Session.GetInt32("tenantId");
                    // The session copy of the user's groups is used only when it exists and the
                    // tenant id is missing or 1; for example, tenant 2 always reloads the groups.
                    if (userGroups == null || (tenantId != null && tenantId != 1))
                    {
                        userGroups = await GetGroupsForUser(username);
                    }
                    foreach (GroupContainerDto group in userGroups)
                    {
                        System.Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: userGroups: " + group.Name);
                    }
                    System.Console.WriteLine(DateTime.Now.ToString() + " var userGroups = await GetGroupsForUser(username); takes=" + stopwatch.Elapsed.TotalSeconds.ToString());
                    stopwatch.Stop();

                    var bag_wfts_assigned_to_me = new ConcurrentBag<WorkflowTimestampDto>();
                    var bag_catsList = new ConcurrentBag<WorkflowCategoryDto>();

                    // The query is lazy; Task.WhenAll enumerates it, starting one AllCategoryTask
                    // per primary category, and these run concurrently, which is why their output
                    // goes into ConcurrentBag instances.
                    IEnumerable<Task> catTasks = from cat in primaryCats
                                                 select AllCategoryTask(cat, userID, username, domain, isAdmin, groupsByUser, userGroups, bag_wfts_assigned_to_me, bag_catsList);

                    await Task.WhenAll(catTasks);

                    catsList = bag_catsList.ToList();
                    // workflowCategories is an empty list unless the user is an admin, so this
                    // adds admin-visible primary categories only for admins, limited to ids in
                    // parentCatIds.
                    if (workflowCategories != null) catsList.AddRange(workflowCategories.Where(p => p.ParentId == -1 && parentCatIds.Contains(p.IdCategory)));

                    // make sure catsList has no duplicate elements
                    catsList = catsList.Distinct().ToList();

                    foreach (var cat in result)
                    {
                        // assignedWfs is reused per category, so it must be cleared first or
                        // matches from an earlier category would carry over.
                        assignedWfs.Clear();
                        stopwatch.Restart();
                        var wfs = await _tasksService.GetTimestampsForCateg(cat.IdCategory, userID, username, domain, isAdmin, groupsByUser);
                        System.Console.WriteLine(DateTime.Now.ToString() + " var wfs = await _tasksService.GetTimestampsForCateg(cat.IdCategory, userID, username, domain); takes=" + stopwatch.Elapsed.TotalSeconds.ToString());
                        stopwatch.Stop();

                        foreach (var wf in wfs)
                        {
                            var wfGroups = wf.Groups;
                            foreach (var user in wf.Users)
                            {
                                // A workflow can be added more than once here, once per matching
                                // user or group; only whether the count is above zero is used.
                                if (((GroupUserBaseDto)user).Id == userID) assignedWfs.Add(wf);
                                foreach (string groupName in groupsByUser)
                                {
                                    // The match is a case-insensitive substring test: a group name
                                    // "sales-team" matches a workflow user whose Identifier is
                                    // "Sales".
                                    if (groupName.ToLower().Contains(user.Identifier.ToLower()))
                                    {
                                        assignedWfs.Add(wf);
                                        break;
                                    }
                                }
                            }
                            if (wfGroups.Count > 0)
                            {
                                var matchingGroups = userGroups.Where(g => wf.Groups.Any(wg => wg.Id == g.Id)).ToList();
                                if (matchingGroups.Count > 0) assignedWfs.Add(wf);
                            }
                        }

                        if (assignedWfs.Count > 0)
                        {
                            categories.Add(cat);
                            System.Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: assigned wfs in cat exist. Add cat: " + cat.Name);
                        }
                    }
                    // categories is replaced by result here, so the categories collected in the
                    // loop above are not used by the steps that follow.
                    categories = result;
                }

                // Example: result holds A (id 1, ParentId -1) and B (id 5, ParentId 1); catIds
                // becomes [-1, 1], A is added again, and Distinct drops the repeated A object.
                List<int> catIds = categories.Select(c => c.ParentId).ToList(); //Primary categories
                categories.AddRange(result.Where(prim => catIds.Any(id => id == prim.IdCategory)).Distinct().ToList());
                categories = categories.Distinct().ToList();

                List<int> categoriesIds = categories.Select(c => c.ParentId).ToList(); //Primary categories
                // Adds the primary categories that are parents of the kept categories; for a super
                // admin catsList is the primaryCats list itself, so this appends to that list.
                catsList.AddRange(primaryCats.Where(prim => categoriesIds.Any(id => prim.IdCategory == id)).Distinct().ToList());
                // Only categories whose parent is in catsList survive; in the example B (parent 1)
                // stays, while A (ParentId -1) is dropped unless catsList holds an entry with id
                // -1.
                categories = categories.Where(c => catsList.Any(p => p.IdCategory == c.ParentId)).ToList();

                viewPrimaryCategories = catsList.OrderBy(x => x.OrderIndex).Distinct().ToList();
                // Sub-categories are also limited to those whose parent id was collected into
                // parentCatIds from the session.
                viewCategories = categories.Where(c => parentCatIds.Contains(c.ParentId)).Distinct().ToList();
                viewPrimaryCategories = catsList.OrderBy(x => x.OrderIndex).Distinct().ToList();
                viewCategories = categories.Where(c => parentCatIds.Contains(c.ParentId)).Distinct().ToList();

                foreach (WorkflowCategoryDto wfc in viewCategories)
                {
                    Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: __Categories: " + wfc.Name);
                }
                foreach (WorkflowCategoryDto wfc in viewPrimaryCategories)
                {
                    Console.WriteLine(DateTime.Now.ToString() + " DEBUG - GetAllCategories: __PrimaryCategories: " + wfc.Name);
                }

                // The session copies are written but, because of the reset above, are not read
                // back by this method.
                HttpContext.Session.SetObjectAsJson("sessionPrimaryCategories", viewPrimaryCategories);
                HttpContext.Session.SetObjectAsJson("sessionCategories", viewCategories);
            }

            if (viewPrimaryCategories != null)
            {
                ViewData["PrimaryCategories"] = viewPrimaryCategories;
            }
            if (viewCategories != null)
            {
                ViewData["Categories"] = viewCategories;
            }

            // The landing category id is removed after one read, so the redirect is offered only
            // on the first call after it was set.
            if (HttpContext.Session.Keys.Contains("LandingPageCategoryId"))
            {
                var categoryId = HttpContext.Session.GetInt32("LandingPageCategoryId");
                HttpContext.Session.Remove("LandingPageCategoryId");

                // The lookup uses result, so a landing category with OrderIndex 0 or below is not
                // found and the redirect values are set to empty strings.
                var category = result.FirstOrDefault(p => p.IdCategory == categoryId);
                if (category != null)
                {
                    ViewData["RedirectToCategoryId"] = category.IdCategory;
                    ViewData["RedirectToCategoryName"] = category.Name;
                }
                else
                {
                    ViewData["RedirectToCategoryId"] = "";
                    ViewData["RedirectToCategoryName"] = "";
                }
            }

            return PartialView("getAllCategories");
        }

        /// <summary>
        /// Adds the primary category to bag_catsList when one of its workflows is assigned to the
        /// user, matched as GetAllCategories matches the other categories: by the user's id, by one
        /// of the user's group names, or by one of the user's groups.
        /// </summary>
        private async Task AllCategoryTask(WorkflowCategoryDto cat, int userID, string username, string domain, bool isAdmin, List<string> groupsByUser,
            List<GroupContainerDto> userGroups, ConcurrentBag<WorkflowTimestampDto> bag_wfts_assigned_to_me, ConcurrentBag<WorkflowCategoryDto> bag_catsList)
        {
            bool assigned = false;
            // Each call is started concurrently with the others for the same user, so results are
            // written only into the shared ConcurrentBag arguments, never into plain lists.
            foreach (var wf in await _tasksService.GetTimestampsForCateg(cat.IdCategory, userID, username, domain, isAdmin, groupsByUser))
            {
                // A workflow counts as assigned when one of its users has the user's id or an
                // Identifier contained, ignoring case, in one of the group names, or when one of
                // its groups has the id of one of userGroups.
                if (wf.Users.Any(user => user.Id == userID || groupsByUser.Any(groupName => groupName.ToLower().Contains(user.Identifier.ToLower())))
                    || userGroups.Any(g => wf.Groups.Any(wg => wg.Id == g.Id)))
                {
                    bag_wfts_assigned_to_me.Add(wf);
                    assigned = true;
                }
            }
            // Each matching workflow goes into the workflow bag, but the category is added at most
            // once per call, however many of its workflows match.
            if (assigned) bag_catsList.Add(cat);
        }
    }
}
