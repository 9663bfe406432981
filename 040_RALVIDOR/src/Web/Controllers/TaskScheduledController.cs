/*
 * Serves the scheduled-workflows page and its AJAX endpoints, and every action needs an
 * authenticated user. Index reads the user's id and role flags from session and fetches one-time
 * and repetitive schedules from the schedule service. It drops private schedules that belong to
 * other users, then for users who are not super admins keeps only those shared schedules the task
 * service grants rights on. The other actions return one schedule or its visible parameters as
 * JSON or partial views, and toggle per-schedule flags. The Schedule* actions turn recurrence form
 * fields into strings for the schedule service's update methods, then redirect to Index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace Web.Controllers
{
    /// <summary>
    /// Applies to every action below, so any request without an authenticated user is refused
    /// before the action runs.
    /// </summary>
    [Authorize]
    public class TaskScheduledController : Controller
    {
        /// <summary>
        /// Source of schedule data and the target of every schedule update and flag toggle; set
        /// only by the constructor, as are the other three services.
        /// </summary>
        private readonly ITaskScheduledService _taskScheduleService;
        private readonly ITasksService _taskService;
        private readonly IReportingService _reportingService;
        private readonly IInboxService _inboxService;

        /// <summary>
        /// Builds the scheduled page: it marks the session as active (or -1 when no portal session
        /// id is stored) and sets the navigation flags so only the Scheduled tab shows as active.
        /// </summary>
        public async Task<IActionResult> Index()
        {
            var sessId = HttpContext.Session.GetInt32("PortalSessionId");
            await _reportingService.UpdateLastActive(sessId ?? -1);
            HttpContext.Session.SetString("DashboardNav", "inactive");
            HttpContext.Session.SetString("InboxNav", "inactive");
            HttpContext.Session.SetString("TasksNav", "inactive");
            HttpContext.Session.SetString("HistoryNav", "inactive");
            HttpContext.Session.SetString("Scheduled", "active");

            int userID = HttpContext.Session.GetInt32("userID") ?? -1;
            // The -1 argument is passed as is; the result is the list of schedules that run once.
            var scheduledWF = await _taskScheduleService.GetTimestampsScheduledOnce(-1);
            var scheduledWFRepetitive = await _taskScheduleService.GetRepetitiveTimestampsScheduled();
            var loggedUser = HttpContext.Session.GetString("Username");
            var isUserSuperAdmin = HttpContext.Session.GetObjectFromJson<bool>("isSuperAdmin");
            var isAdmin = HttpContext.Session.GetObjectFromJson<bool>("isAdmin");
            // Keeps a repetitive schedule if the user owns it and it is private, if the user is a
            // super admin, or if OnlyUserView is null or false; a private schedule owned by
            // someone else is dropped here for everyone except super admins.
            var schedReps = scheduledWFRepetitive.Where(a => (a.GroupChild == userID && a.OnlyUserView == true) || isUserSuperAdmin || (a.OnlyUserView == null || ((a.OnlyUserView != null && !(bool)a.OnlyUserView)))).ToList();
            // The same rule for one-time schedules, with ownership read from IdGroupChild instead
            // of GroupChild.
            var schedNonReps = scheduledWF.Where(a => (a.IdGroupChild == userID && a.OnlyUserView == true) || isUserSuperAdmin || (a.OnlyUserView == null || ((a.OnlyUserView != null && !(bool)a.OnlyUserView)))).ToList();

            // Super admins skip the rights check and see every schedule that passed the filters
            // above.
            if (!isUserSuperAdmin)
            {
                // Removes entries in place from both lists, so the ViewData below sees the trimmed
                // lists.
                await FilterWorkflowSchedules(schedReps, schedNonReps);
            }

            ViewData["scheduledWFRepetitive"] = schedReps;
            // Both lists come from ToList and are never null here, so this is the plain sum of the
            // two counts as text, e.g. 3 one-time plus 2 repetitive gives "5".
            ViewData["InboxPendingCountScheduled"] = ((schedNonReps != null ? schedNonReps.Count() : (int?)null) + (schedReps != null ? schedReps.Count() : (int?)null)).ToString();
            ViewData["scheduledWF"] = schedNonReps;
            ViewData["domain"] = HttpContext.Session.GetString("domain");
            ViewData["Username"] = HttpContext.Session.GetString("Username");
            return View();
        }

        /// <summary>
        /// Removes, from the caller's two lists, shared schedules the current user does not own and
        /// has no rights on; schedules the user owns and schedules marked only-user-view are left
        /// untouched.
        /// </summary>
        private async Task FilterWorkflowSchedules(List<WorkflowScheduleDto> repetitiveSchedules, List<WorkflowStartParametersDto> scheduleNonRepetitive)
        {
            var isAdmin = HttpContext.Session.GetObjectFromJson<bool>("isAdmin");
            int userID = HttpContext.Session.GetInt32("userID") ?? -1;
            string username = HttpContext.Session.GetString("shortUsername");
            string domain = HttpContext.Session.GetString("domain");
            // Categories are cached in session; on a miss they are fetched, snippet categories
            // excluded and the rest ordered by OrderIndex, then stored back so later requests
            // reuse them.
            var listCategs = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("categoriesForUser");
            if (listCategs == null)
            {
                var allcats = (await _taskService.GetCategoriesForUser(userID, username, domain, HttpContext.Session.GetObjectFromJson<bool>("isAdmin"))).Where(x => x.IsSnippetCategory == false).OrderBy(x => x.OrderIndex).ToList();
                listCategs = allcats;
                HttpContext.Session.SetObjectAsJson("categoriesForUser", allcats);
            }

            var allWfTimestamps = new List<int>();
            var allSchedules = new List<object>();
            // Repetitive schedules contribute IdWF and one-time schedules contribute TimestampId;
            // both go into one id list, so a single call returns every permitted id.
            var scheduleIds = repetitiveSchedules.Select(a => a.IdWF).ToList();
            var nonRepetitiveScheduleIds = scheduleNonRepetitive.Select(a => a.TimestampId).ToList();
            scheduleIds.AddRange(nonRepetitiveScheduleIds);
            // The returned list holds the ids the user has rights on, and both kinds of schedule
            // are later checked against this one list.
            allWfTimestamps = await _taskService.HasRightsOnTimestamp(scheduleIds, -1, userID, username, domain, isAdmin);

            // A separate snapshot of both lists is walked so that removing from the input lists
            // inside the loop does not shift the indexes being iterated.
            allSchedules.AddRange(repetitiveSchedules);
            allSchedules.AddRange(scheduleNonRepetitive);

            for (int i = 0; i < allSchedules.Count; i++)
            {
                // Each entry matches exactly one of the two casts; the other comes out null.
                var currentRepetitiveSchedule = allSchedules[i] as WorkflowScheduleDto;
                var currentNonRepetitiveSchedule = allSchedules[i] as WorkflowStartParametersDto;


                if (currentRepetitiveSchedule != null)
                {
                    // Schedules the user owns are always kept.
                    if (currentRepetitiveSchedule.GroupChild == userID)
                        continue;

                    // A null OnlyUserView counts as shared, the same as false.
                    var viewByAllUsers = (bool)!(currentRepetitiveSchedule.OnlyUserView ?? false);
                    if (viewByAllUsers)
                    {
                        // With at least one category, a shared schedule stays only if its id was
                        // returned as permitted. Example: user 7, schedule with GroupChild 3,
                        // OnlyUserView null and IdWF 15, permitted ids [12, 20]: 15 is absent, so
                        // the entry is removed.
                        if (listCategs?.Count > 0)
                        {
                            var hasTimestamp = allWfTimestamps.Any(a => a == currentRepetitiveSchedule.IdWF);

                            if (!hasTimestamp)
                            {
                                repetitiveSchedules.Remove(currentRepetitiveSchedule);
                            }
                        }
                        else
                        {
                            // A null or empty category list removes every shared schedule the user
                            // does not own.
                            repetitiveSchedules.Remove(currentRepetitiveSchedule);
                        }
                    }
                }

                if (currentNonRepetitiveSchedule != null)
                {
                    // Same ownership, sharing and rights rules as the repetitive branch, keyed on
                    // IdGroupChild and TimestampId.
                    if (currentNonRepetitiveSchedule.IdGroupChild == userID)
                        continue;

                    var viewByAllUsers = (bool)!(currentNonRepetitiveSchedule.OnlyUserView ?? false);
                    if (viewByAllUsers)
                    {
                        if (listCategs?.Count > 0)
                        {
                            var hasTimestamp = allWfTimestamps.Any(a => a == currentNonRepetitiveSchedule.TimestampId);

                            if (!hasTimestamp)
                            {
                                scheduleNonRepetitive.Remove(currentNonRepetitiveSchedule);
                            }
                        }
                        else
                        {
                            scheduleNonRepetitive.Remove(currentNonRepetitiveSchedule);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns one schedule wrapped as { data: ... }; isRep picks which service call is made.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetWorkflowsScheduled(int scheduledId, bool isRep, int schedulerType, bool isFromAdmin = false)
        {
            if (isRep)
            {
                // schedulerType is passed only to the repetitive lookup; the one-time lookup below
                // ignores it.
                WorkflowScheduleDto scheduledWFRepetitive = await _taskScheduleService.GetRepetitiveTimestampScheduled(scheduledId, schedulerType);
                return new JsonResult(new
                {
                    data = scheduledWFRepetitive
                });
            }
            else
            {
                WorkflowStartParametersDto nonRepWf = await _taskScheduleService.GetTimestampScheduledOnce(-1, scheduledId);
                return new JsonResult(new
                {
                    data = nonRepWf
                });
            }
        }

        /// <summary>
        /// Returns display rows for the parameters stored on a schedule, omitting any that are
        /// hidden.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetScheduleParameters(string IdScheduled, int WfId)
        {
            // Convert.ToInt32 returns 0 for a null string and throws on text that is not a number.
            var schedId = Convert.ToInt32(IdScheduled);
            var scheduleParameters = await _taskScheduleService.GetScheduleParameters(schedId);
            var virtualScheduleParameters = await _taskScheduleService.GetVirtualScheduleParameters(schedId);
            // Merges stored and virtual parameters; Union drops tuples that are equal in every
            // item. Item1 is the parameter name, Item2 its value and Item3 its description.
            scheduleParameters = scheduleParameters.Union(virtualScheduleParameters).ToList();

            // The workflow's parameter definitions, used for display names and the hidden and
            // password flags.
            var paramsList = await _inboxService.GetParametersFromDB(WfId, false, -1, true);
            var listDate = new List<object>();
            foreach (var scheduleParameterTuple in scheduleParameters)
            {
                // Schedule parameters with no definition of the same name are left out of the
                // result.
                var dbParam = paramsList.FirstOrDefault(ps => ps.Name == scheduleParameterTuple.Item1);

                if (dbParam != null)
                {
                    var isHidden = ParameterHelper.GetValueFromConfig(dbParam, "IsHidden");
                    var isTextboxHidden = ParameterHelper.GetValueFromConfig(dbParam, "Hidden");
                    var isRenderingHidden = ParameterHelper.GetValueFromConfig(dbParam, "RenderingHidden");
                    // Any of the three config keys set to "true", in any letter case, hides the
                    // parameter, as does the IsHidden flag on the definition.
                    var hasHiddenConfigs = (isHidden.ToLower() == "true" || isRenderingHidden.ToLower() == "true") || isTextboxHidden.ToLower() == "true";

                    if (dbParam != null && !dbParam.IsHidden && !hasHiddenConfigs)
                    {
                        // Password parameters show the text "Encrypted" in place of the value; the
                        // description falls back to Item2 when Item3 is blank.
                        listDate.Add(new
                        {
                            paramName = dbParam.DisplayName,
                            value = dbParam.IsPassword ? "Encrypted" : scheduleParameterTuple.Item2,
                            description = !String.IsNullOrWhiteSpace(scheduleParameterTuple.Item3) ? scheduleParameterTuple.Item3 : scheduleParameterTuple.Item2
                        });
                    }
                }
            }
            // Serialized with a fresh default settings object instead of any serializer settings
            // configured elsewhere.
            return Json(listDate, new Newtonsoft.Json.JsonSerializerSettings());
        }
        /// <summary>
        /// These three endpoints pass the schedule id and flag straight to the schedule service and
        /// return its result.
        /// </summary>
        [HttpGet]
        public async Task<bool> SetUserScheduledWF(int tId, bool isByAll)
        {
            return await _taskScheduleService.SetScheduledWFUser(tId, isByAll);
        }
        [HttpGet]
        public async Task<bool> SetScheduledFallback(int tId, bool fallback)
        {
            return await _taskScheduleService.SetScheduledFallback(tId, fallback);
        }
        [HttpGet]
        public async Task<string> GetUserScheduledWF(int tId)
        {
            var isViewByAllUsers = await _taskScheduleService.GetScheduledWFUser(tId);
            // The service result is returned as lower-case text.
            return isViewByAllUsers.ToString().ToLower();
        }

        /// <summary>
        /// The posted stopNever value is ignored and recomputed. Example: after "0" and empty
        /// schedule_time_on give stopNever "on", so "True" is sent with after as "". With after
        /// "5", "False" is sent with "5". With after and schedule_time_on both null, "True" is
        /// sent.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> ScheduleMinutely(string repeatMinute, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId, string[] timeRange)
        {
            stopNever = (after == "" || after == "0") && String.IsNullOrEmpty(schedule_time_on) ? "on" : "";
            // After is trimmed of spaces only for the "0" test, so " 0 " is sent as "", although
            // the stopNever test above, which compares the untrimmed text, did not match it.
            await _taskScheduleService.ScheduleMinutelyUpdate(repeatMinute, schedule_time1, (stopNever == "on" || (after == null && schedule_time_on == null)).ToString(), after?.Trim(' ') == "0" ? "" : after, schedule_time_on, dailyTspId, timeRange, false, false);
            return RedirectToAction("Index");
        }
        [HttpGet]
        public async Task<ActionResult> ScheduleHourly(string repeatHour, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId, string[] timeRange)
        {
            stopNever = (after == "" || after == "0") && String.IsNullOrEmpty(schedule_time_on) ? "on" : "";
            await _taskScheduleService.ScheduleHourlyUpdate(repeatHour, schedule_time1, (stopNever == "on" || (after == null && schedule_time_on == null)).ToString(), after?.Trim(' ') == "0" ? "" : after, schedule_time_on, dailyTspId, timeRange, false, false);
            return RedirectToAction("Index");
        }
        /// <summary>
        /// Unlike the other Schedule* actions, after is passed through unchanged, so "0" reaches
        /// the service as "0".
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> ScheduleDaily(string repeatDay, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId)
        {
            stopNever = (after == "" || after == "0") && String.IsNullOrEmpty(schedule_time_on) ? "on" : "";
            await _taskScheduleService.ScheduleDailyUpdate(repeatDay, schedule_time1, (stopNever == "on" || (after == null && schedule_time_on == null)).ToString(), after, schedule_time_on, dailyTspId, false, false);
            return RedirectToAction("Index");
        }
        /// <summary>
        /// Each day checkbox becomes "True" when posted as "on", and "False" otherwise, including
        /// when it is absent.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> ScheduleWeekly(string repeatWeek, string repM, string repT, string repW, string repTh, string repFr, string repSa, string repSu, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId)
        {
            // Here stopNever depends only on after being exactly "0", whatever schedule_time_on
            // holds; ScheduleYearly uses the same rule.
            stopNever = after == "0" ? "on" : "";
            await _taskScheduleService.ScheduleWeeklyUpdate(repeatWeek, (repM == "on").ToString(), (repT == "on").ToString(), (repW == "on").ToString(), (repTh == "on").ToString(), (repFr == "on").ToString(), (repSa == "on").ToString(), (repSu == "on").ToString(), schedule_time1, (stopNever == "on" || (after == null && schedule_time_on == null)).ToString(), after?.Trim(' ') == "0" ? "" : after, schedule_time_on, dailyTspId, false, false);
            return RedirectToAction("Index");
        }
        [HttpGet]
        public async Task<ActionResult> ScheduleMonthly(string repeatMonth, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId)
        {
            stopNever = (after == "" || after == "0") && String.IsNullOrEmpty(schedule_time_on) ? "on" : "";
            await _taskScheduleService.ScheduleMonthlyUpdate(repeatMonth, schedule_time1, (stopNever == "on" || (after == null && schedule_time_on == null)).ToString(), after?.Trim(' ') == "0" ? "" : after, schedule_time_on, dailyTspId, false, false);
            return RedirectToAction("Index");
        }
        [HttpGet]
        public async Task<ActionResult> ScheduleYearly(string repeatYear, string schedule_time1, string stopNever, string after, string schedule_time_on, string dailyTspId)
        {
            // Same rule as ScheduleWeekly: after of "0" alone sets stop-never, and the later null
            // check covers the case where neither end field was posted.
            stopNever = after == "0" ? "on" : "";
            await _taskScheduleService.ScheduleYearlyUpdate(repeatYear, schedule_time1, (stopNever == "on" || (after == null && schedule_time_on == null)).ToString(), after?.Trim(' ') == "0" ? "" : after, schedule_time_on, dailyTspId, false, false);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Renders the one-time schedule dialog; a null result is replaced by an empty object so
        /// the view always gets a model.
        /// </summary>
        public async Task<ActionResult> ShowScheduleOnceInfo(int scheduleId)
        {
            try
            {
                var scheduledWF = await _taskScheduleService.GetTimestampScheduledOnce(-1, scheduleId);
                return PartialView("ModalWFStartParameters", scheduledWF ?? (new WorkflowStartParametersDto()));
            }
            catch (Exception ex)
            {
                // The exception is logged first, then returned in a 400 response.
                await LogExceptionExtension.LogFlowsterException(ex, HttpContext);
                return BadRequest(ex);
            }
        }
        /// <summary>
        /// The enum is cast to int because the service takes the scheduler type as a number; a null
        /// result becomes an empty object, as in the one-time dialog.
        /// </summary>
        public async Task<IActionResult> ShowScheduleRepetitiveInfo(int scheduleId, RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ScheduleType schedulerType)
        {
            try
            {
                var scheduledWF = await _taskScheduleService.GetRepetitiveTimestampScheduled(scheduleId, (int)schedulerType);
                return PartialView("DisplayScheduleInfo", scheduledWF ?? (new WorkflowScheduleDto()));
            }
            catch (Exception ex)
            {
                await LogExceptionExtension.LogFlowsterException(ex, HttpContext);
                return BadRequest(ex);
            }
        }
        /// <summary>
        /// All four services come from dependency injection and are stored for the life of the
        /// controller.
        /// </summary>
        public TaskScheduledController(ITaskScheduledService taskScheduleService, ITasksService taskService, IReportingService reportingService, IInboxService inboxService)
        {
            _taskScheduleService = taskScheduleService;
            _taskService = taskService;
            _reportingService = reportingService;
            _inboxService = inboxService;
        }

        /// <summary>
        /// Reads the model from the JSON request body and returns the service's bool result.
        /// </summary>
        [HttpPost]
        public async Task<bool> ActivateDeactivateScheduledWf([FromBody] ScheduledWfActivateVM model)
        {
            var result = await _taskScheduleService.ActivateDeactivateScheduledWf(model);
            return result;
        }
    }
}
