/*
 * Searches one fixed category's workflows and info elements for a term and renders the matches as
 * a partial view. The user's identity comes from session values. Super admins see every workflow
 * the service returns. Other users see only workflows assigned to them directly, through a
 * matching group name, or through a shared user group. Info elements are then merged in, and the
 * combined list is filtered and sorted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authentication.Cookies;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.Extensions.Localization;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace Web.Controllers
{
    [Authorize(AuthenticationSchemes = CookieAuthenticationDefaults.AuthenticationScheme + ",TokenCookie")]
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Search Workflow by searchterm
        /// </summary>
        /// <param name="searchTerm">searching for text</param>
        public async Task<ActionResult> SearchWfs(string searchTerm)
        {
            var orderedItems = new List<dynamic>();

            // Falls back to -1 when the session holds no userID.
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            var username = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");
            var isAdmin = HttpContext.Session.GetObjectFromJson<bool>("isAdmin");

            // The same category ID is passed to both service calls below.
            var catID = -10;

            List<WorkflowTimestampDto> wfs = await _tasksService.GetTimestampsForCateg(catID, userID, username, domain, isAdmin, null);
            var isSuperAdmin = HttpContext.Session.GetObjectFromJson<bool>("isSuperAdmin");

            List<WorkflowTimestampDto> wfs_assigned_to_me = new List<WorkflowTimestampDto>();
            List<WorkflowCategoryDto> workflowCategories = new List<WorkflowCategoryDto>();

            if (!isSuperAdmin)
            {
                List<GroupContainerDto> userGroups = HttpContext.Session.GetObjectFromJson<List<GroupContainerDto>>("userGroups");
                List<string> groupsByUser = HttpContext.Session.GetObjectFromJson<List<string>>("groupsByUser");

                foreach (var wf in wfs)
                {
                    List<GroupContainerDto> gs = wf.Groups;
                    foreach (var wfu in wf.Users)
                    {
                        // A workflow can be added several times across users and groups; the
                        // Distinct call below collapses those repeats.
                        if (wfu.Id == userID) { wfs_assigned_to_me.Add(wf); }
                        foreach (var gbu in groupsByUser)
                        {
                            // A user entry also matches, case-insensitively, when its identifier
                            // appears inside one of the session's group names; break stops at the
                            // first matching group for this entry.
                            if (gbu.ToLower().Contains(wfu.Identifier.ToLower()) || wfu.Identifier.ToLower().Equals(gbu.ToLower()))
                            {
                                wfs_assigned_to_me.Add(wf);
                                break;
                            }
                        }
                    }

                    if (gs.Count > 0)
                    {
                        // Keeps session groups of type UserGroup whose Id also appears among the
                        // workflow's groups.
                        var _exist = userGroups.Where(grp => wf.Groups.Any(ug => ug.Id == grp.Id && grp.GroupType == GroupTypeEnum.UserGroup)).ToList();
                        if (_exist.Count > 0) { wfs_assigned_to_me.Add(wf); }
                    }
                }

                wfs_assigned_to_me = wfs_assigned_to_me.Distinct().ToList();

                wfs = wfs_assigned_to_me;
            }

            List<WorkflowInfoElementDto> infoElements = await _tasksService.GetInfoElementsForCategory(catID, userID, username, domain, false);

            orderedItems.AddRange(
                infoElements
            );
            orderedItems.AddRange(
                wfs
            );

            // Members are resolved dynamically on each item. An item stays when its grandparent's
            // DisplayName or its own Description contains the term, ignoring case; for example,
            // "inv" matches a description "Invoice approval".
            orderedItems = orderedItems.Where(x => x.Parent.Parent.DisplayName.ToLower().Contains(searchTerm.ToLower()) || x.Description.ToLower().Contains(searchTerm.ToLower())).ToList();

            // Localized labels are passed through ViewData for the partial view to display.
            ViewData["StartLocalizer"] = _viewLocalizer["Start"];
            ViewData["InfoLocalizer"] = _viewLocalizer["Info"];
            ViewData["ProcessingLocalizer"] = _viewLocalizer["Processing"];
            ViewData["WorkflownameLocalizer"] = _viewLocalizer["Workflowname"];
            ViewData["DescriptionLocalizer"] = _viewLocalizer["Description"];
            ViewData["TaskLocalizer"] = _viewLocalizer["Task"];
            ViewData["TasksLocalizer"] = _viewLocalizer["Tasks"];
            ViewData["CategoriesLocalizer"] = _viewLocalizer["Categories"];
            ViewData["TaskslistLocalizer"] = _viewLocalizer["Taskslist"];

            ViewData["searchTerm"] = searchTerm;

            // Info elements sort by their own OrderIndex and workflows by their grandparent's
            // OrderIndex. OrderBy is stable, so on equal keys info elements stay ahead of
            // workflows.
            return PartialView(orderedItems.OrderBy(x => (x is WorkflowInfoElementDto) ? x.OrderIndex : x.Parent.Parent.OrderIndex).ToList());
        }
    }
}
