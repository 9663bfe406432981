/*
 * Decides where a request to the redirect action lands. It first ends the admin reporting session
 * when asked to. It then finishes a start-workflow link that was interrupted by login:
 * StartWorkflowController stores the link's id and showMenu in session before sending the user to
 * log in, and this action reads and clears them. Otherwise it sends the user to the landing page
 * chosen in settings, with Inbox as the fallback.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Redirect;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Web.Controllers
{
    public class RedirectController : Controller
    {
        private readonly ISettingsService _settingsService;
        private readonly IReportingService _reportingService;

        // Constructor
        public RedirectController(ISettingsService settingsService, IReportingService reportingService)
        {
            _settingsService = settingsService;
            _reportingService = reportingService;
        }

        public async Task<IActionResult> Index()
        {
            // The check is a substring match on the raw query string, so any query text containing
            // endReportingSession triggers it, and nothing is ended when no AdminSessionId is
            // stored.
            if (HttpContext.Request.QueryString.HasValue &&
                HttpContext.Request.QueryString.Value.Contains("endReportingSession"))
            {
                var sessIdAdmin = HttpContext.Session.GetInt32("AdminSessionId");

                if (sessIdAdmin != null)
                {
                    await _reportingService.EndSession((int)sessIdAdmin);
                }
            }
            // This is pretty ugly. We need to temporarily
            // Save our redirect fields into session variables, and redirect to the login page
            // This login will redirect back here, and we need to see these variables and redirect them to the right place
            if (HttpContext.Session.Keys.Contains("RedirectToStartWorkflow"))
            {
                // Only the presence of the flag key gates this branch; its stored value is never
                // read.
                var id = HttpContext.Session.GetObjectFromJson<int>("RedirectToStartWorkflowId");
                var showMenu = HttpContext.Session.GetObjectFromJson<bool?>("RedirectToStartWorkflowShowMenu");
                // All three keys are removed before redirecting, so a later visit here falls
                // through to the landing page instead of returning to the same workflow.
                HttpContext.Session.Remove("RedirectToStartWorkflow");
                HttpContext.Session.Remove("RedirectToStartWorkflowId");
                HttpContext.Session.Remove("RedirectToStartWorkflowShowMenu");

                // A null showMenu becomes true, and bool formats as True or False; for example, id
                // 7 with no stored showMenu yields ?showMenu=True&id=7.
                return Redirect(Url.Action("Index", "StartWorkflow") + "?showMenu=" + showMenu.GetValueOrDefault(true) +
                                "&id=" + id);
            }

            var landingPage = await _settingsService.GetRedirectLocation();

            if (landingPage != null)
            {
                switch (landingPage.Location)
                {
                    case RedirectLocation.Dashboard:
                        return RedirectToAction("Index", "Dashboard");
                    case RedirectLocation.Inbox:
                        return RedirectToAction("Index", "Inbox");
                    case RedirectLocation.Workflow:
                        // A missing CategoryId is stored as 0.
                        HttpContext.Session.SetInt32("LandingPageCategoryId", landingPage.CategoryId ?? 0);
                        return RedirectToAction("Index", "Tasks");
                    case RedirectLocation.ScheduledWorkflows:
                        return RedirectToAction("Index", "TaskScheduled");
                    case RedirectLocation.History:
                        return RedirectToAction("Index", "History");
                    default:
                        return RedirectToAction("Index", "Inbox");
                }
            }
            // A null settings result lands on Inbox, the same as an unrecognised location in the
            // switch above.
            return RedirectToAction("Index", "Inbox");
        }
    }
}
