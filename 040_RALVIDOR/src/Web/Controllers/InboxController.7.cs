/*
 * Renders inbox partial views for one workflow instance. GetModalWsp picks an inbox service query
 * based on the instance type and loads the instance record from it. It merges the record's run
 * parameters with stored parameter definitions and logged display values, then passes the rows,
 * description and starter to the ModalWSP partial through ViewData. LoadWorkflowState saves the
 * chosen timestamp id in session and lists the instance's durable states. ResumeWorkflowInstance
 * reads that session id back, so LoadWorkflowState must run earlier in the same session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Services;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.Web.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Logging;
using RALVIDOR.Helpers;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using System.Globalization;


namespace Web.Controllers
{
    public partial class InboxController : Controller
    {
        public async Task<ActionResult> GetModalWsp(string wfGuid, RunningWfType type)
        {

            // These session entries are passed to the view unchanged; if no earlier request stored
            // them, the view receives null.
            ViewData["LightApprovalWithValuesWFs"] = HttpContext.Session.GetObjectFromJson<List<KeyValuePair<string, int>>>("LightApprovalWithValuesWFs");
            ViewData["LightApprovalByActivityWF"] = HttpContext.Session.GetObjectFromJson<List<KeyValuePair<string, int>>>("LightApprovalByActivityWF");
            ViewData["domain"] = HttpContext.Session.GetString("domain");

            // ViewData keeps the guid as the caller sent it, while the switch below may replace
            // the local wfGuid with the guid from the loaded record, and that replaced value is
            // what the display-value lookup uses.
            ViewData["wfGuid"] = wfGuid;

            // This stays null when the loaded record has no run parameters, which skips the whole
            // parameter block further down.
            Dictionary<string, object> parameters = null;
            string wfDescription = null;
            int wfId = 0;
            string startedBy = "";
            // Every switch branch, including default, assigns timestamp, which is what lets it be
            // read after the switch without an initializer.
            DateTime? timestamp;
            DateTime? scheduleTime = null;
            List<(string name, string value, string displayValue)> displayParameters = new List<(string name, string value, string displayValue)>();
            ApprovalInfoParameters approvalInfo = null;
            // Falls back to -1 when the session has no userID; the wait-for-input and
            // persist-until lookups receive that value.
            int userID = HttpContext.Session.GetInt32("userID") ?? -1;
            var username = ((HttpContext.Session.GetString("IsExternalUser") == "true" ? HttpContext.Session.GetString("domain") + "\\" : "") + HttpContext.Session.GetString("Username"));


            // Each case fills the same locals from a different inbox service query, and startedBy
            // is always built as domain, backslash, user.
            switch (type)
            {
                // Unlike the persisted cases, the starter's domain here comes from the session
                // rather than from the record, joined with GroupChildIdentifier.
                case RunningWfType.Running:
                    var wfStartParams = await _inboxService.GetRunningWfStartParameters(wfGuid);
                    var wfDisplayName = wfStartParams.WorkflowDisplayName;
                    wfGuid = wfStartParams.Guid;
                    wfId = wfStartParams.TimestampId;
                    parameters = Serialization.DeserializeObject<Dictionary<string, object>>(wfStartParams.Parameters, removeNewLines: false, pascalCase: true);
                    startedBy = HttpContext.Session.GetString("domain") + "\\" + wfStartParams.GroupChildIdentifier;
                    timestamp = wfStartParams.Timestamp;
                    ViewData["wfDisplayName"] = wfDisplayName;
                    break;

                // Null-conditional access means a missing record leaves wfGuid null, wfId -1 (so
                // the description lookup is skipped), parameters null and startedBy just "\".
                case RunningWfType.PersistedApproval:
                    var wsTimestampApprovalWithActivityInfo = await _inboxService.GetTimestampsApprovalFromActivityByGuid(wfGuid);
                    wfDisplayName = wsTimestampApprovalWithActivityInfo?.WorkflowDisplayName;
                    wfGuid = wsTimestampApprovalWithActivityInfo?.WfGuid;
                    wfId = wsTimestampApprovalWithActivityInfo?.IdWfTimestamp ?? -1;
                    if (wsTimestampApprovalWithActivityInfo?.RunParameters != null)
                        parameters = Serialization.DeserializeObject<Dictionary<string, object>>(wsTimestampApprovalWithActivityInfo?.RunParameters, removeNewLines: false, pascalCase: true);
                    startedBy = wsTimestampApprovalWithActivityInfo?.Domain + "\\" + wsTimestampApprovalWithActivityInfo?.User;
                    timestamp = wsTimestampApprovalWithActivityInfo?.Timestamp;
                    ViewData["wfDisplayName"] = wfDisplayName;
                    break;

                case RunningWfType.PersistedApprovalWithValues:
                    var wfTimestampApprovalWithValue = await _inboxService.GetTimestampsApprovalWithValuesByGuid(wfGuid);
                    wfDisplayName = wfTimestampApprovalWithValue?.WorkflowDisplayName;
                    wfGuid = wfTimestampApprovalWithValue?.Guid;
                    wfId = wfTimestampApprovalWithValue?.IdWfTimestamp ?? -1;
                    if (wfTimestampApprovalWithValue?.RunParameters != null)
                        parameters = Serialization.DeserializeObject<Dictionary<string, object>>(wfTimestampApprovalWithValue?.RunParameters, removeNewLines: false, pascalCase: true);
                    startedBy = wfTimestampApprovalWithValue?.Domain + "\\" + wfTimestampApprovalWithValue?.User;
                    timestamp = wfTimestampApprovalWithValue?.Timestamp;

                    ViewData["wfDisplayName"] = wfDisplayName;
                    break;
                case RunningWfType.PersistedWaitForMoreInput:
                    // This lookup is scoped by the current username and userID as well as the
                    // guid.
                    var waitingForMoreInputWf = await _inboxService.GetWaitingForMoreInputParameter(username, userID, wfGuid);
                    wfDisplayName = waitingForMoreInputWf?.WorkflowDisplayName;
                    wfGuid = waitingForMoreInputWf?.Guid;
                    wfId = waitingForMoreInputWf?.IdWfTimestamp ?? -1;
                    if (waitingForMoreInputWf?.RunParameters != null)
                        parameters = Serialization.DeserializeObject<Dictionary<string, object>>(waitingForMoreInputWf?.RunParameters, removeNewLines: false, pascalCase: true);
                    startedBy = waitingForMoreInputWf?.Domain + "\\" + waitingForMoreInputWf?.User;
                    timestamp = waitingForMoreInputWf?.Timestamp;
                    ViewData["wfDisplayName"] = wfDisplayName;

                    break;
                case RunningWfType.PersistedUntil:
                    // Takes the first record that the started-by-user query returns for
                    // PersistUntil workflows with this guid, or null if there is none.
                    var spWfSchedule = (await _inboxService.GetSpecialPersistedWorkflowsForStartedByUser(userID, Workflow.WorkflowType.PersistUntil, wfGuid)).FirstOrDefault();
                    wfDisplayName = spWfSchedule?.WorkflowDisplayName;
                    wfGuid = spWfSchedule?.Guid;
                    wfId = spWfSchedule?.IdWfTimestamp ?? -1;
                    if (spWfSchedule?.RunParameters != null)
                        parameters = Serialization.DeserializeObject<Dictionary<string, object>>(spWfSchedule?.RunParameters, removeNewLines: false, pascalCase: true);
                    startedBy = spWfSchedule?.Domain + "\\" + spWfSchedule?.User;
                    timestamp = spWfSchedule?.Timestamp;
                    ViewData["wfDisplayName"] = wfDisplayName;
                    break;
                // case RunningWfType.PersistedUntil: (WfScheduled and WfWomScheduled are both RunningWfType.PersistedUntil: the case above is built; this section is not reached)
                    var spWfWomSchedule = (await _inboxService.GetSpecialPersistedWorkflowsForStartedByUser(userID, Workflow.WorkflowType.PersistUntil, wfGuid)).FirstOrDefault();
                    wfDisplayName = spWfWomSchedule?.WorkflowDisplayName;
                    wfGuid = spWfWomSchedule?.Guid;
                    wfId = spWfWomSchedule?.IdWfTimestamp ?? -1;
                    if (spWfWomSchedule?.RunParameters != null)
                        parameters = Serialization.DeserializeObject<Dictionary<string, object>>(spWfWomSchedule?.RunParameters, removeNewLines: false, pascalCase: true);
                    startedBy = spWfWomSchedule?.Domain + "\\" + spWfWomSchedule?.User;
                    timestamp = spWfWomSchedule?.Timestamp;
                    ViewData["wfDisplayName"] = wfDisplayName;
                    break;

                // Behaves like Running, except a null Parameters string becomes an empty
                // dictionary, so the parameter block still runs and yields no rows.
                default:
                    var wfStartParams2 = await _inboxService.GetRunningWfStartParameters(wfGuid);
                    wfDisplayName = wfStartParams2.WorkflowDisplayName;
                    wfGuid = wfStartParams2.Guid;
                    wfId = wfStartParams2.TimestampId;
                    parameters = wfStartParams2.Parameters == null ? new Dictionary<string, object>() : Serialization.DeserializeObject<Dictionary<string, object>>(wfStartParams2.Parameters, removeNewLines: false, pascalCase: true);
                    startedBy = HttpContext.Session.GetString("domain") + "\\" + wfStartParams2.GroupChildIdentifier;
                    timestamp = wfStartParams2.Timestamp;
                    ViewData["wfDisplayName"] = wfDisplayName;
                    break;

            }

            if (parameters != null)
            {

                // Stored definitions, looked up by wfId, supply the hidden, password and
                // display-name settings; logged display values are looked up by the possibly
                // replaced wfGuid.
                var paramsList = await _inboxService.GetParametersFromDB(wfId);
                var displayValues = await _inboxService.GetDisplayValues(wfGuid, true);
                foreach (var dispVal in displayValues)
                {
                    // Multi-value entries joined with DefaultSeparator are shown comma-separated,
                    // e.g. "a" DefaultSeparator "b" becomes "a,b".
                    if (dispVal.Value != null)
                        dispVal.Value = dispVal.Value.Replace(RALVIDOR.Helpers.Constants.DefaultSeparator, ",");
                }
                // Each run parameter that survives the hidden checks produces at most one row, in
                // dictionary order.
                foreach (var para in parameters)
                {
                    var dbParam = paramsList.FirstOrDefault(ps => ps.Name == para.Key);
                    // A parameter is dropped when its config has IsHidden or Hidden equal to
                    // "true" in any letter case, or RenderingHidden exactly "true"; a parameter
                    // with no stored definition is never dropped here.
                    if (dbParam != null)
                        if ((dbParam.Config.Any(x => x.Name.Equals("IsHidden") && x.Value?.ToLower() == "true") || dbParam.Config.Any(x => x.Name.Equals("Hidden") && x.Value?.ToLower() == "true") || dbParam.Config.Any(x => x.Name.Equals("RenderingHidden") && x.Value == "true")))
                        {
                            continue;
                        }

                    // LastOrDefault picks the latest logged entry when a name was logged several
                    // times; a parameter that was never logged gets an empty row.
                    var selectedDpValue = displayValues.LastOrDefault(x => x.Name == para.Key);
                    if (selectedDpValue == null)
                    {
                        selectedDpValue = new ParameterLogVM(para.Key, "", "");
                    }
                    // When there is no separate display value, the raw value is shown.
                    selectedDpValue.DisplayValue = selectedDpValue.DisplayValue ?? selectedDpValue.Value;

                    // Password parameters are masked in both columns, so the real value never
                    // reaches the view.
                    if (dbParam != null && dbParam.IsPassword)
                    {
                        selectedDpValue.Value = "Encrypted";
                        selectedDpValue.DisplayValue = "Encrypted";

                    }

                    // A separate IsHidden flag can still suppress the row. Rows are labelled with
                    // the stored DisplayName when a definition exists, otherwise with the raw key.
                    if (dbParam == null || !dbParam.IsHidden)
                    {
                        displayParameters.Add((name: dbParam != null ? dbParam.DisplayName : para.Key, value: selectedDpValue.Value, displayValue: selectedDpValue.DisplayValue));
                    }
                }
            }

            // Only a positive id triggers the description lookup, so failed persisted lookups,
            // which give -1, leave the description null.
            if (wfId > 0)
            {
                var timestampWfData = await _inboxService.GetWorkflowTimestamp(wfId);
                wfDescription = timestampWfData.Description;
            }

            ViewData["wfDescription"] = wfDescription;
            ViewData["startedBy"] = startedBy;
            // Uses an invariant-culture fixed format; a null timestamp becomes an empty string.
            ViewData["timestamp"] = timestamp.HasValue ? timestamp.Value.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture) : timestamp.ToString();
            ViewData["scheduleTime"] = scheduleTime;

            ViewData["DisplayParameters"] = displayParameters;
            ViewData["approvalInfo"] = approvalInfo;

            return PartialView("ModalWSP");
        }


        public async Task<ActionResult> LoadWorkflowState(string wfGuid, bool isApproval, int idWfTimestamp)
        {
            // ResumeWorkflowInstance later reads this session value as the instance to resume.
            HttpContext.Session.SetInt32("chosenWfId", idWfTimestamp);
            ViewData["CallerName"] = "Inbox";
            var states = await _tasksService.GetDurableInstances(wfGuid);
            foreach (var state in states)
            {
                // Creation times are converted to the server's local time zone before rendering.
                state.CreationTime = state.CreationTime.ToLocalTime();
            }

            return PartialView("ListStates", states);
        }

        [HttpPost]
        public async Task<ActionResult> ResumeWorkflowInstance(string wfGuid)
        {
            // An empty or whitespace guid, or the placeholder "-", skips the resume and only
            // redirects.
            if (!String.IsNullOrWhiteSpace(wfGuid) && wfGuid != "-")
            {
                // Both session values must already be set: chosenWfId by LoadWorkflowState and
                // userID at sign-in, since the casts require a value.
                int chosenWfId = (int)HttpContext.Session.GetInt32("chosenWfId");
                int userId = (int)HttpContext.Session.GetInt32("userID");
                await _tasksService.ResumeWorkflowInstance(wfGuid, chosenWfId, userId);
            }
            // Every request ends in a redirect to Index, whether or not a resume ran.
            return RedirectToAction(nameof(Index));
        }
    }
}
