/*
 * Serves a shareable link that starts a workflow identified by a display-name id. Anonymous
 * visitors are sent to login after the link's id and showMenu are saved in session, and
 * RedirectController picks these values up after login to send them back here. Signed-in users get
 * the workflow's active timestamp looked up for their user id. They then see either the start page
 * or an invalid-link page that carries the reason.
 */
using System;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;

namespace Web.Controllers
{
    public class StartWorkflowController : Controller
    {
        private readonly ITasksService _tasksService;

        // Constructor
        public StartWorkflowController(ITasksService tasksService)
        {
            _tasksService = tasksService;
        }

        [AllowAnonymous]
        public async Task<ActionResult> Index(bool? showMenu, int id)
        {
            // A missing userID session value becomes -1, which marks the visitor as not logged in.
            var userId = HttpContext.Session.GetInt32("userID") ?? -1;

            if (userId == -1)
            {
                // We need to remember these values as we're about to log in again and need to be redirected back
                HttpContext.Session.SetObjectAsJson("RedirectToStartWorkflow", true);
                HttpContext.Session.SetObjectAsJson("RedirectToStartWorkflowId", id);
                HttpContext.Session.SetObjectAsJson("RedirectToStartWorkflowShowMenu", showMenu);

                HttpContext.Session.SetObjectAsJson("RedirectToLandingPage", true);
                return RedirectToAction("Login", "Account");
            }

            // Logged-in users go straight to the same handling as the authenticated action,
            // without a second redirect.
            return await StartWorkflowAuthenticated(showMenu, id);
        }


        // We can't have AllowAnonymous first and then use authorize afterwards or it will stop the following checking for authorization
        [Authorize(AuthenticationSchemes = "Cookies,TokenCookie")]
        public async Task<ActionResult> StartWorkflowAuthenticated(bool? showMenu, int id)
        {
            // Marks Tasks as the active navigation entry and clears the others in session.
            HttpContext.Session.SetString("DashboardNav", "inactive");
            HttpContext.Session.SetString("InboxNav", "inactive");
            HttpContext.Session.SetString("TasksNav", "active");
            HttpContext.Session.SetString("HistoryNav", "inactive");
            HttpContext.Session.SetString("Scheduled", "inactive");

            // Falls back to -1 if no userID is in session, and that value is sent in the request
            // as it is.
            var userId = HttpContext.Session.GetInt32("userID") ?? -1;

            var requestModel = new WorkflowStartLinkRequestDto();
            requestModel.DisplayNameId = id;
            requestModel.UserId = userId;

            var response = await _tasksService.GetActiveTimestampByDisplayName(requestModel);

            var model = new StartWorkflowVM();
            model.ShowMenu = showMenu;

            // A response without a Reason is treated as valid and must carry a Timestamp;
            // otherwise the Reason is passed to the invalid view and no timestamp is read.
            if (!response.Reason.HasValue)
            {
                model.TimestampId = response.Timestamp.Id;
                model.FileName = response.Timestamp.Filename;
                return View("StartWorkflowLink", model);
            }
            else
            {
                model.Reason = response.Reason;
                return View("StartWorkflowLinkInvalid", model);
            }
        }
    }
}
