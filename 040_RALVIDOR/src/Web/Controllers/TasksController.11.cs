/*
 * Builds the task list partial view for one category. It reads the caller's identity and role
 * flags from session and asks the tasks service for the category's workflow timestamps. Unless the
 * caller is a super admin, it narrows them to workflows tied to the user by user id, by a matching
 * directory group name or by a shared user group, and appends the full list when the category is
 * among the user's admin categories. Info elements are then merged with the workflows and sorted
 * by order index, and the parent category and localized labels go into ViewData.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Web.Controllers
{

    public partial class TasksController : Controller
    {
        /// <summary>
        /// Checks if the user has admin rights for the given category and returns a list of timestamps. All other
        /// users than admins only have access to their assigned workflows
        /// </summary>
        /// <param name="catID">category id for which the category of workflows should be returned</param>
        /// <returns>action result for MVC</returns>
        public async Task<ActionResult> List(int catID)
        {
            List<object> orderedItems = new List<object>();

            // -1 stands in when the session has no user id; it is passed to the service calls and
            // compared against workflow user ids below.
            int userID = -1;
            if (HttpContext.Session.GetInt32("userID") != null) userID = HttpContext.Session.GetInt32("userID").GetValueOrDefault();
            string username = HttpContext.Session.GetString("shortUsername");
            string domain = HttpContext.Session.GetString("domain");
            bool isAdmin = HttpContext.Session.GetObjectFromJson<bool>("isAdmin");

            //check the rights and ask web api for timestamps and categories
            List<WorkflowTimestampDto> wfs = await _tasksService.GetTimestampsForCateg(catID, userID, username, domain, isAdmin);

            bool isSuperAdmin = HttpContext.Session.GetObjectFromJson<bool>("isSuperAdmin");
            List<WorkflowTimestampDto> wfs_assigned_to_me = new List<WorkflowTimestampDto>();
            List<WorkflowCategoryDto> workflowCategories = new List<WorkflowCategoryDto>();
            // These bags collect matches from the per-workflow lambdas. One workflow can be added
            // several times, once for each path that matches it.
            ConcurrentBag<WorkflowTimestampDto> bag_wfts_assigned_to_me = new ConcurrentBag<WorkflowTimestampDto>();
            ConcurrentBag<WorkflowCategoryDto> bag_catsList = new ConcurrentBag<WorkflowCategoryDto>();

            //if not super admin, then run check if user is admin in any category
            if (!isSuperAdmin)
            {
                //get user and group info
                var userGroups = HttpContext.Session.GetObjectFromJson<List<GroupContainerDto>>("userGroups");
                int? tenantId = HttpContext.Session.GetInt32("tenantId");

                //probably from target app
                if (userGroups == null || (tenantId.HasValue && tenantId != 1))
                {
                    userGroups = await GetGroupsForUser(username);
                }

                System.Console.WriteLine(System.DateTime.Now.ToString() + " DEBUG - TASKCONTROLER: userGroups: " + String.Join(";", userGroups));

                // Categories come from session when cached, otherwise from the service's admin
                // categories for this user id. They decide below whether the whole list is shown.
                workflowCategories = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("workflowCategories");
                if (workflowCategories == null)
                {
                    workflowCategories = await _tasksService.GetAdminCategories(userID);
                }

                // Directory group names are taken from session when cached, otherwise looked up by
                // username and domain.
                List<string> groupsByUser = HttpContext.Session.GetObjectFromJson<List<string>>("groupsByUser");
                if (groupsByUser == null)
                {
                    groupsByUser = await _userService.GetADGroupsByUsername(username, domain);
                }

                System.Console.WriteLine(System.DateTime.Now.ToString() + " DEBUG - TASKCONTROLER: groupsByUser: " + String.Join(";", groupsByUser));

                // Each workflow is projected to a task, and Task.WhenAll below waits for all of
                // them before the bag is read.
                IEnumerable<Task> tasks = wfs.Select(async wf =>
                {
                    var gs = wf.Groups;

                    foreach (var wfu in wf.Users)
                    { 
                        System.Console.WriteLine(System.DateTime.Now.ToString() + " DEBUG - TASKCONTROLER: wfu: " + wfu.Id.ToString() + " user ID: " + userID.ToString());
                        // Direct assignment: the workflow lists this user's id among its users.
                        if (wfu.Id == userID)
                        {                        
                            System.Console.WriteLine(System.DateTime.Now.ToString() + " DEBUG - TASKCONTROLER: wfu: "
                                + wfu.Id.ToString() + " user ID: " + userID.ToString() + " = MATCH");

                            System.Console.WriteLine(System.DateTime.Now.ToString() + " DEBUG - TASKCONTROLER: add wf: " + wf.Filename.ToString());
                         

                            bag_wfts_assigned_to_me.Add(wf);
                        }
                        foreach (string gbu in groupsByUser)
                        {
                            System.Console.WriteLine(System.DateTime.Now.ToString() + " DEBUG - TASKCONTROLER: wfu: " + wfu.Identifier + " group: " + gbu);
                            // Group names may carry a prefix before a backslash. "CORP\Sales"
                            // yields "Sales", and a name without a backslash is used whole.
                            string[] uGroupList = gbu.Split('\\');
                            string uGroup = "";
                            if (uGroupList.Length > 1)
                            {
                                uGroup = uGroupList[1];
                            }
                            else
                            { 
                                uGroup = uGroupList[0];
                            }
                            // The comparison ignores case, so the identifier "sales" matches the
                            // group "Sales".
                            if (wfu.Identifier.ToLower().Equals(uGroup.ToLower()))
                            {                          
                                System.Console.WriteLine(System.DateTime.Now.ToString() + " DEBUG - TASKCONTROLER: wfu: "
                            + wfu.Identifier + " group: " + uGroup + " = MATCH");

                                System.Console.WriteLine(System.DateTime.Now.ToString() + " DEBUG - TASKCONTROLER: add wf: " + wf.Filename.ToString());

                                bag_wfts_assigned_to_me.Add(wf);
                            // Leaves the group loop after the first match for this workflow user;
                            // the remaining workflow users are still checked.
                            break;
                            }
                        }
                    }

                    if (gs.Count > 0)
                    {

                        // Workflow groups are matched by id against the session's user groups, but
                        // only groups of type UserGroup count.
                        var _exist = userGroups.Where(grp => wf.Groups.Any(ug => ug.Id == grp.Id && grp.GroupType == GroupTypeEnum.UserGroup)).ToList();
                        if (_exist.Count() > 0)
                        {
                            System.Console.WriteLine(System.DateTime.Now.ToString() + " DEBUG - TASKCONTROLER: add wf: " + wf.Filename.ToString());
                            bag_wfts_assigned_to_me.Add(wf);
                        }
                    }
                });

                await Task.WhenAll(tasks);
                wfs_assigned_to_me = bag_wfts_assigned_to_me.ToList();

                //check for admin rights and overwrite wfs with all available workflows if user has this right
                bool exist = false;
                foreach (WorkflowCategoryDto cat in workflowCategories)
                {
                    System.Console.WriteLine(System.DateTime.Now.ToString() + " DEBUG - TASKCONTROLER: List - WF cat loop: " + cat.Name);
                    // If the requested category is one the user administers, every workflow from
                    // the service is appended, so administrators see the whole category.
                    if (cat.IdCategory == catID)
                    {
                        exist = true;
                        wfs_assigned_to_me.AddRange(wfs);
                    }
                }

                // Removes the repeated entries that several matching paths can add for the same
                // workflow.
                wfs_assigned_to_me = wfs_assigned_to_me.Distinct().ToList();

                //just set the list with assigned workflows
                wfs = wfs_assigned_to_me;
            }

            // Info elements are loaded for every caller, including super admins, whose workflow
            // list stays unfiltered.
            var infoElements = await _tasksService.GetInfoElementsForCategory(catID, userID, username, domain, isAdmin);

            // Info elements are added before workflows. OrderBy is stable, so on equal order
            // indexes info elements stay first.
            orderedItems.AddRange(infoElements);
            orderedItems.AddRange(wfs);

            if (wfs.Any())
            {
                // The parent category is read three Parent levels above the first workflow.
                ViewData["ParentCategory"] = wfs.FirstOrDefault().Parent.Parent.Parent;
            }
            else
            {
                //still send category object for folder shortcut links   
                WorkflowCategoryDto parentCat = await _tasksService.GetCategoryById(catID, -2);
                ViewData["ParentCategory"] = parentCat;
            }

            // Localized labels are passed through ViewData for the partial view to render.
            ViewData["StartLocalizer"] = _viewLocalizer["Start"];
            ViewData["InfoLocalizer"] = _viewLocalizer["Info"];
            ViewData["ProcessingLocalizer"] = _viewLocalizer["Processing"];
            ViewData["WorkflownameLocalizer"] = _viewLocalizer["Workflowname"];
            ViewData["DescriptionLocalizer"] = _viewLocalizer["Description"];
            ViewData["TaskLocalizer"] = _viewLocalizer["Task"];
            ViewData["TasksLocalizer"] = _viewLocalizer["Tasks"];
            ViewData["CategoriesLocalizer"] = _viewLocalizer["Categories"];
            ViewData["TaskslistLocalizer"] = _viewLocalizer["Taskslist"];

            // The sort key is resolved at runtime through dynamic. Info elements use their own
            // OrderIndex, and workflows use the OrderIndex three Parent levels up, the same object
            // placed in ViewData above.
            return PartialView(orderedItems.OrderBy(x => x is WorkflowInfoElementDto ? ((dynamic)x).OrderIndex : ((dynamic)x).Parent.Parent.Parent.OrderIndex).ToList());
        }
    }
}
