/*
 * Handles inbox actions that share per-request session values such as "userID", "Username" and
 * "AdminSessionId". One action builds JSON rows showing each assigned user's state for an
 * activity-based approval. Others store a chosen UI culture and switch between the inbox and
 * administrator areas, opening or ending reporting sessions. The live-tracking modal first
 * resolves a workflow guid, timestamp id and run parameters from a source picked by RunningWfType,
 * then loads reporting history and the workflow description. Switching back from the administrator
 * area ends the reporting session whose id was saved when entering it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Web.Services;
using System.Collections.Generic;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Infrastructure.Enums;
using RALVIDOR.Flowster.Web.Resources;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Web.Controllers
{
    public partial class InboxController: Controller
    {
        /// <summary>
        /// Returns one row per user assigned to the activity approval whose id is apId, or an empty
        /// data list when no such approval belongs to the current user.
        /// </summary>
        public async Task<JsonResult> GeApprovalActivityInfoData(int apId)
        {

            var approvals = new List<ApprovalInfoVM>();
            // Without a session user id, -1 is sent to the service.
            var user = HttpContext.Session.GetInt32("userID") ?? -1;

            var approvalActivityWf = await _inboxService.GetTimestampsApprovalFromActivity(user);
            // Approvals stored under both the false and the true key are searched together for the
            // requested id.
            var appDetailsFound = approvalActivityWf[false].Union(approvalActivityWf[true]).FirstOrDefault(a => a.Id == apId);

            if (appDetailsFound != null) //was a custom activity found?
            {
                var activityUsers = await _inboxService.GetActivityUsers(appDetailsFound.Id);
                var approvalLogsByAppId = await _inboxService.GetApprovalLogsByApId(apId);
                // The submitter's newest log supplies default values for users who have not acted
                // yet.
                var approval = approvalLogsByAppId.Where(x => x.GroupChildId == appDetailsFound.IdGroupChildSubmittedBy).OrderByDescending(a => a.Timestamp).FirstOrDefault();

                var isSequential = "";
                var nbOfDays = "";
                var denyAction = "";

                if (approval!=null)
                {
                    // A null DenyAction counts as false, so it shows StopExecution.
                    denyAction = approval.DenyAction ?? false ? Inbox.ContinueExecution : Inbox.StopExecution;
                    isSequential = approval.IsSequential ? Inbox.Yes : Inbox.No;
                    nbOfDays = approval.NumberOfDays.ToString() ?? "";
                }

                foreach (var userActivity in activityUsers)
                {
                    // Each user's row uses only that user's newest log entry by Timestamp.
                    var userApproval = approvalLogsByAppId.Where(x => x.GroupChildId == userActivity.Id).OrderByDescending(a => a.Timestamp).FirstOrDefault();

                    // A user with no log gets status "pending", which later leaves VotedYes and
                    // Timestamp empty and takes DenyAction, IsSequential and NumberOfDays from the
                    // submitter defaults.
                    var status = userApproval != null ? userApproval.Status : "pending";
                    var apInfo = new ApprovalInfoVM()
                    {
                        ApprovalType = "Approve with activity",
                        DenyAction = userApproval != null ? (userApproval.DenyAction ?? false ? Inbox.ContinueExecution : Inbox.StopExecution) : denyAction,
                        DenyComment = userApproval != null ? userApproval.DenyComment : "",
                        IsSequential = userApproval != null ? (userApproval.IsSequential ? Inbox.Yes : Inbox.No) : isSequential,
                        NumberOfDays = userApproval?.NumberOfDays.ToString() ?? nbOfDays,
                        VotedYes = status == "approved" ? Inbox.Yes : status=="denied" ? Inbox.No : "",
                        Status = status,
                        User = userActivity.Identifier,
                        Timestamp = status=="pending" ? "" : userApproval?.Timestamp.ToString() ?? ""
                    };

                    try
                    {
                        // If IdRole is null or the lookup throws, the exception is swallowed and
                        // RoleName keeps its default, so the row is still added.
                        apInfo.RoleName = (await _approvalService.GetRoleById(appDetailsFound.IdRole.Value)).Name;
                    }
                    catch { }

                    approvals.Add(apInfo);
                }
            }

            // The rows are wrapped under a data property.
            return new JsonResult(new {data = approvals});
        }

        public async Task<ActionResult> SetCulture(string culture)
        {
            //SET COOKIE - Needed for non logged users
            Response.Cookies.Append(
                key: "_culture",
                value: CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(culture)),
                options: new CookieOptions(){ IsEssential = true,  Expires = DateTimeOffset.UtcNow.AddYears(1), SameSite = SameSiteMode.None}
            );
            // Applies the culture to the rest of this request only; CreateSpecificCulture throws
            // for an unknown culture name.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(culture);
            // CHANGE IN DB
            var userId = HttpContext.Session.GetInt32("userID") ?? -1;


            // Stores the language for the session user, or for id -1 when no user is in session.
            var model = new UserLanguageDto {GroupChildId = userId, Language = new LanguageDto() { ShortName = culture }};
            var result = await _userService.SetUserLanguage(model);

            // Sends the browser back to the page in the Referer header.
            return Redirect(Request.Headers["Referer"].ToString());
        }

        /// <summary>
        /// Records the selected area in the session; "newAdministrator" starts a reporting session,
        /// and any other value ends the one saved earlier.
        /// </summary>
        public ActionResult SwitchApplication(string currentApplication)
        {
            HttpContext.Session.SetString("CurrentApp", currentApplication);

            if (currentApplication == "newAdministrator")
            {
                // The reporting session is opened for the session username on this machine with
                // the "admin" label, and its id is kept for the later EndSession call.
                var sessionId= _reportingService.StartSession(HttpContext.Session.GetString("Username"), Environment.MachineName, "admin").Result;
                HttpContext.Session.SetInt32("AdminSessionId", sessionId);
                _reportingService.CloseNonActiveSessions();

                return RedirectToAction("Index", "Settings");
            }
            else
            {
                // If no administrator session was started, -1 is passed to EndSession.
                var sessionId = HttpContext.Session.GetInt32("AdminSessionId") ?? -1;
                _reportingService.EndSession(sessionId);

                return RedirectToAction("Index", "Inbox");
            }
        }

        /// <summary>
        /// Renders the approval detail partial for the approval with the given id.
        /// </summary>
        public async Task<ActionResult> GetModalApprovalDetails(int id)
        {
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;

            var approvalDetails = await _approvalService.GetApprovalDetailById(id);
            
            return PartialView("ModalApprovalDetails", approvalDetails);
        }

        public async Task<ActionResult> GetModalLiveTracking(string wfGuid, RunningWfType type, int wfid)
        {
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            // External users are identified as domain, backslash, username, for example domain X
            // and user Y give X\Y; this name is used only by the waiting-for-input lookup.
            var username = (HttpContext.Session.GetString("IsExternalUser") == "true" ? HttpContext.Session.GetString("domain") + "\\" : "") + HttpContext.Session.GetString("Username");

            string wfDisplayName = null;
            string wfDescription = null;
            // Zero means no source set the id; the Running and default branches leave it at 0 when
            // no parameters were found, while persisted branches set -1 when their record is
            // missing.
            int wfId = 0;
            var parameters = new Dictionary<string, object>();
            var displayParameters = new List<(string Name, string Value, string DisplayValue, bool Secured, CustomControlTypeEnum? controlType)>();

            // The default branch repeats the Running lookup.
            switch (type)
            {
                case RunningWfType.Running:
                {
                        var running = await _inboxService.GetRunningWfStartParameters(wfGuid);
                        if (running?.Parameters != null)
                        {
                            wfDisplayName = running.WorkflowDisplayName;
                            // The guid is replaced with the one stored on the record, and the
                            // persisted branches can set it to null.
                            wfGuid = running.Guid;
                            wfId = running.TimestampId;
                            parameters = Serialization.DeserializeObject<Dictionary<string, object>>(running.Parameters);
                        }
                        break;
                }
                case RunningWfType.PersistedApproval:
                {
                    var approval = await _inboxService.GetTimestampsApprovalFromActivityByGuid(wfGuid);
                    wfDisplayName = approval?.WorkflowDisplayName;
                    wfGuid = approval?.WfGuid;
                    wfId = approval?.IdWfTimestamp ?? -1;
                    if (approval?.RunParameters != null)
                    {
                        parameters = Serialization.DeserializeObject<Dictionary<string, object>>(approval.RunParameters);
                    }

                    break;
                }
                case RunningWfType.PersistedApprovalWithValues:
                {
                    var approval = await _inboxService.GetTimestampsApprovalWithValuesByGuid(wfGuid);
                    wfDisplayName = approval?.WorkflowDisplayName;
                    wfGuid = approval?.Guid;
                    wfId = approval?.IdWfTimestamp ?? -1;
                    if (approval?.RunParameters != null)
                    {
                        parameters = Serialization.DeserializeObject<Dictionary<string, object>>(approval.RunParameters);
                    }

                    break;
                }
                case RunningWfType.PersistedWaitForMoreInput:
                {
                    var waiting = await _inboxService.GetWaitingForMoreInputParameter(username, userID, wfGuid);
                    wfDisplayName = waiting?.WorkflowDisplayName;
                    wfGuid = waiting?.Guid;
                    wfId = waiting?.IdWfTimestamp ?? -1;
                    if (waiting?.RunParameters != null)
                    {
                        parameters = Serialization.DeserializeObject<Dictionary<string, object>>(waiting.RunParameters);
                    }

                    break;
                }
                default:
                {
                    var running = await _inboxService.GetRunningWfStartParameters(wfGuid);
                    if (running?.Parameters != null)
                    {
                        wfDisplayName = running.WorkflowDisplayName;
                        wfGuid = running.Guid;
                        wfId = running.TimestampId;
                        parameters = Serialization.DeserializeObject<Dictionary<string, object>>(running.Parameters);
                    }

                    break;
                }
            }

            // History is fetched with the resolved guid and id, not necessarily the ones passed
            // in.
            var reportingData = await _reportingService.GetReportingDataForHistory(wfGuid, false, wfId, true);

            // Parameters is null only if deserialization returned null.
            if (parameters != null)
            {
                var paramsList = await _inboxService.GetParametersFromDB(wfId, false);

                // Stored multi-value entries use Constants.DefaultSeparator; replacing it with
                // commas makes them readable.
                var displayValues = await _inboxService.GetDisplayValues(wfGuid, true);
                foreach (var dispVal in displayValues)
                {
                    if (dispVal.Value != null)
                        dispVal.Value = dispVal.Value.Replace(Constants.DefaultSeparator, ",");
                }

                foreach (var para in parameters)
                {
                    var dbParam = paramsList.FirstOrDefault(ps => ps.Name == para.Key);
                    // A parameter is skipped when its definition has IsHidden or Hidden set to
                    // "true" in any letter case, or RenderingHidden set to exactly "true";
                    // parameters without a definition are always kept.
                    if (dbParam != null && (dbParam.Config.Any(x => x.Name.Equals("IsHidden") && x.Value?.ToLower() == "true") || (dbParam.Config.Any(x => x.Name.Equals("Hidden") && x.Value?.ToLower() == "true")) || dbParam.Config.Any(x => x.Name.Equals("RenderingHidden") && x.Value == "true")))
                        continue;

                    // When a name was logged more than once, the last matching entry is used; an
                    // unlogged parameter gets an empty placeholder.
                    var selectedDpValue = displayValues.LastOrDefault(x => x.Name == para.Key);
                    if (selectedDpValue == null)
                    {
                        selectedDpValue = new ParameterLogVM(para.Key, "", "", "", false);
                    }

                    // Falls back to the raw value when no display text was logged.
                    selectedDpValue.DisplayValue = selectedDpValue.DisplayValue ?? selectedDpValue.Value;

                    if (dbParam != null && dbParam.IsPassword)
                    {
                        // Password parameters never expose their value, even in display text.
                        selectedDpValue.Value = "Encrypted";
                        selectedDpValue.DisplayValue = "Encrypted";
                    }

                    // The label is the definition's DisplayName, or the raw parameter key when no
                    // definition exists.
                    displayParameters.Add((dbParam?.DisplayName ?? para.Key, selectedDpValue.Value, selectedDpValue.DisplayValue, false, null));
                }
            }

            ViewData["wfDisplayName"] = wfDisplayName;
            // Only the 0 case falls back to the wfid argument, so a persisted lookup that set -1
            // does not use it.
            if (wfId == 0)
            {
                wfId = wfid;
            }

            // A description is loaded only for a positive id; for example -1 leaves wfDescription
            // null.
            if (wfId > 0)
            {
                var timestamp = await _inboxService.GetWorkflowTimestamp(wfId);
                wfDescription = timestamp.Description;
            }
            ViewData["wfDescription"] = wfDescription;

            // The view receives the history, resolved guid and id, and a fresh refresh-data
            // object.
            return PartialView("ModalLiveTracking", (reportingData, wfGuid, false, wfId: wfId, new TrackWorkflowRefreshDataVM()));
        }
    }
}
