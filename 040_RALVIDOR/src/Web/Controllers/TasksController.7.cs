/*
 * Handles the wait after a workflow start has been queued as pending. GetWfGUID polls the tasks
 * service for the execution GUID. When a GUID arrives, it logs the posted and virtual parameters
 * against it and returns refresh data. After 50 empty polls, it deletes the pending entry and
 * schedules the workflow to run now instead. The private helpers build parameter log entries with
 * display values and send ordered parameter lists to the scheduled-task service, reading
 * "Username" and "userID" from session. GetTrackingId polls the reporting service the same way
 * until a tracking id appears.
 */
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Text;
using System.Globalization;
using System.Resources;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Services;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Cors;
using Microsoft.Win32;
using Constants = RALVIDOR.Helpers.Constants;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Models;
using System.IO;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.Web.Resources;
using RALVIDOR.Flowster.Web.Helper;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Returns the TrackWorkflowPending partial view with no model, so the client can show a
        /// waiting screen while it calls GetWfGUID.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> GetPendingView()
        {
            return PartialView("TrackWorkflowPending");
        }

        /// <summary>
        /// Returns one of four results: a localized "no agent" message after scheduling, the
        /// service's text when it is not a GUID, refresh data for a real GUID, or empty content
        /// when PendingWfId is zero or negative.
        /// </summary>
        [HttpPost]
        // ReSharper disable once InconsistentNaming
        public async Task<ActionResult> GetWfGUID(TrackingWfPendingVM model)
        {
            // Each step writes a start and end line with the local time to the console, which
            // traces how long each service call and wait takes.
            Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID Start " + DateTime.Now.ToString());
            string guidOrError = null;
            int tries = 0;
            // Wait For execution Guid Result
            string WorkflowGuid = null;
            // Makes at most 50 calls to GetPendingWorkflowGuid with a one-second pause after each
            // empty answer, so the wait is about 50 seconds at most; a PendingWfId of 0 or less
            // skips the loop entirely.
            while (model.PendingWfId > 0 && string.IsNullOrWhiteSpace(WorkflowGuid) && tries<50)
            {
                Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - GetPendingWorkflowGuid " + DateTime.Now.ToString());
                WorkflowGuid = await _tasksService.GetPendingWorkflowGuid(model.PendingWfId);
                Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - GetPendingWorkflowGuid End " + DateTime.Now.ToString());

                if (string.IsNullOrWhiteSpace(WorkflowGuid))
                {
                    Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - Wait 1 Sec " + DateTime.Now.ToString());
                    await Task.Delay(1000);
                }
                else
                {
                    // Breaking here skips tries++, so a GUID found on the last call leaves tries
                    // at 49 and the timeout branch below is not taken.
                    guidOrError = WorkflowGuid;
                    break;
                }
                tries++;
            }
            // Reached only when all 50 calls came back empty: the pending entry is removed and the
            // same start parameters are scheduled for DateTime.Now, with the fallback flag and an
            // explanatory comment set on them.
            if (tries == 50)
            {
                await _tasksService.DeletePendingWorkflow(model.PendingWfId);
                // if the workflow can be fallbacked, make schedule execution
                model.WorkflowStartParams.Fallback = true;
                model.WorkflowStartParams.Comments = "Workflow was Scheduled, because no Execution Agent was available to execute it";
                var schedId = await _taskScheduledService.ScheduleWorkflow(model.WorkflowStartParams, DateTime.Now);
                // Regular and virtual parameters are attached to the new schedule id in two
                // separate calls, each sorted by OrderIndex.
                await AddScheduledParameters(model.ParamActionLog, schedId);
                await AddVirtualScheduledParameters(model.VirtualParams, schedId);
                return Content(RALVIDOR.Flowster.Web.Resources.Tasks.NoAgentAvailable);
            }

            if (guidOrError != null)
            {
                Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - Check Guid " + DateTime.Now.ToString());

                Guid guid;
                // Any non-empty reply that does not parse as a GUID is treated as an error text
                // and returned to the client unchanged, without logging parameters.
                if (!Guid.TryParse(guidOrError, out guid))
                {
                    Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - Check Guid End " + DateTime.Now.ToString());
                    return Content(guidOrError);
                }

                // Parameters are logged only for a real GUID and only when the list is non-empty,
                // so an empty or null list produces no service call.
                if (model.ParamActionLog != null && model.ParamActionLog.Count > 0)
                {
                    Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - LogActionParameters " + DateTime.Now.ToString());
                    await _tasksService.LogActionParameters(model.TimestampId, guidOrError, model.ParamActionLog);
                    Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - LogActionParameters End " + DateTime.Now.ToString());

                }

                if (model.VirtualParams != null && model.VirtualParams.Count > 0)
                {
                    Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - LogVirtualParameters " + DateTime.Now.ToString());
                    await _tasksService.LogVirtualParameters(guidOrError, model.VirtualParams);
                    Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - LogVirtualParameters End " + DateTime.Now.ToString());
                }

                Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - GetRefreshData " + DateTime.Now.ToString());
                // The GUID string, not the parsed Guid, is passed on, matching what was used for
                // logging above.
                return await GetRefreshData(guidOrError, false, model.TimestampId, false);
            }
            Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID End " + DateTime.Now.ToString());
            return Content("");
        }
        /// <summary>
        /// For each posted parameter whose name is not already in paramActionLog, appends one
        /// ParameterLogVM and returns the same list it was given. The matching dbParams entry is
        /// dereferenced without a null check, so every posted key must exist there. Earlier choices
        /// for the user come from Globals.session_multivalue, keyed by session username plus
        /// parameter name and compared case-insensitively; an empty list stands in when none are
        /// stored.
        /// </summary>
        private List<ParameterLogVM> GetParametersWithDisplayValues(Dictionary<string, object> parameters, List<WorkflowParameterDto> dbParams, List<ParameterLogVM> paramActionLog)
        {
            foreach (var item in parameters)
            {
                if (!paramActionLog.Any(x => x.Name == item.Key))
                {
                    var existingValues = Globals.session_multivalue.FirstOrDefault(x => x.Key?.ToLower() == (HttpContext.Session.GetString("Username") + item.Key)?.ToLower()).Value ?? new List<ParameterLogVM>();
                    var parameter = dbParams.FirstOrDefault(x => x.Name == item.Key);

                    // Multi-select values: ComboBox and ADUsersSelector join the selections with
                    // Constants.DefaultSeparator, and every other control type joins them with a
                    // comma.
                    if (item.Value.GetType() == typeof(string[]))
                    {
                        var selectedValues = item.Value as string[];
                        var matrixSeparator = parameter.ControlTypeID == CustomControlTypeEnum.ComboBox || parameter.ControlTypeID == CustomControlTypeEnum.ADUsersSelector ? Constants.DefaultSeparator : ",";
                        var paramLog = new ParameterLogVM()
                        {
                            Name = item.Key,
                            Value = string.Join(matrixSeparator, selectedValues),
                            OrderIndex = parameter.OrderIndex
                        };

                        paramLog.DisplayValue = string.Join(",", existingValues.Where(x => selectedValues.Any(s => s == x.Value)).Select(x => x.DisplayValue));

                        if (parameter.ControlTypeID == CustomControlTypeEnum.ComboBox)
                        {
                            // isComboBox is true whenever the IsComboBox config value is not
                            // "true" ignoring case, including when it is missing (null), and then
                            // all stored display values replace the matched ones.
                            var isComboBox = ParameterHelper.GetValueFromConfig(parameter, WfParameterConfigNamesEnum.IsComboBox.ToString(), false)?.ToLower() != "true";
                            if (isComboBox)
                            {
                                paramLog.DisplayValue = string.Join(",", parameter.GetStoredDisplayValues(HttpContext));
                            }
                        }
                        else if (parameter.ControlTypeID == CustomControlTypeEnum.ADUsersSelector)
                        {
                            var storedDisplayValues = parameter.GetStoredDisplayValues(HttpContext);
                            var displaySentValueSeparator = ParameterHelper.GetValueFromConfig(parameter, WfParameterConfigNamesEnum.DisplaySentValueSeparator.ToString(), false);
                            // Each stored display string is split with the configured separator
                            // into a pair whose Key is shown and whose Value is sent; only pairs
                            // whose Value was selected are kept.
                            var displayValues = storedDisplayValues.Select((a) => Parameters.GetDisplaySentValue(a, displaySentValueSeparator))
                                .ToList();
                            var volindos = displayValues.Where(a => selectedValues.Any(p => a.Value == p));
                            paramLog.DisplayValue = string.Join(",", volindos.Select(a => a.Key));
                        }

                        paramActionLog.Add(paramLog);
                    }
                    else if (item.Value.GetType() == typeof(Collection<Collection<string>>))
                    {
                        // Matrix values: each cell is stripped of leading commas and of the
                        // separator's first character at both ends, then followed by the
                        // separator, and each row adds one more. With ";" and rows
                        // [["a","b"],["c"]], value grows to "a;b;;c;;" and the final TrimEnd gives
                        // "a;b;;c". An empty separator appends nothing and trims with ','.
                        var value = "";
                        var colectionValues = item.Value as Collection<Collection<string>>;
                        var i = 1;
                        var matrixSeparator = ",";
                        // Uses the "MatrixSeparator" config entry when present and keeps the comma
                        // default otherwise.
                        if (parameter.Config.FirstOrDefault(a => a.Name == "MatrixSeparator") != null)
                        {
                            matrixSeparator = parameter.Config.FirstOrDefault(a => a.Name == "MatrixSeparator").Value;
                        }
                        foreach (var itemList in colectionValues)
                        {
                            foreach (var itemCollection in itemList)
                            {
                                value += itemCollection
                                       .TrimStart(new[] { ',', matrixSeparator.Length > 0 ? matrixSeparator[0] : ',' })
                                       .TrimEnd(matrixSeparator.Length > 0 ? matrixSeparator[0] : ',') + matrixSeparator;
                            }

                            value = value + matrixSeparator;
                            i++;
                        }

                        var paramLog = new ParameterLogVM()
                        {
                            Name = item.Key,
                            Value = value.TrimEnd(matrixSeparator.Length > 0 ? matrixSeparator[0] : ','),
                            OrderIndex = parameter.OrderIndex
                        };

                        // A stored display value is kept when its Value equals a cell in any row.
                        paramLog.DisplayValue = string.Join(",", existingValues.Where(x => colectionValues.Any(s => s.Contains(x.Value))).Select(x => x.DisplayValue));
                        paramActionLog.Add(paramLog);
                    }
                    else
                    {
                        // Single values start from ToString() and are then reworked for dates and
                        // per control type below.
                        var paramLog = new ParameterLogVM()
                        {
                            Name = item.Key,
                            Value = item.Value.ToString(),
                            OrderIndex = parameter.OrderIndex
                        };

                        if (item.Value is DateTime)
                        {
                            // DateTime value is sent with culture set by client
                            // There is no need to parse value, because of model bind

                            // Format value to Universal format that it can be parsed to DateTime when it is sent to workflow DLL
                            if (item.Value.ToString().Contains(":"))
                            {
                                // The value's ToString() must exactly match "dd/MM/yyyy HH:mm"
                                // here, or Constants.DefaultDateFormat in the else branch, or
                                // ParseExact throws FormatException; the result is re-rendered
                                // with the current culture's default format.
                                paramLog.Value = DateTime.ParseExact(item.Value.ToString(), "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture).ToString();
                            }
                            else
                            {
                                paramLog.Value = DateTime.ParseExact(item.Value.ToString(), Constants.DefaultDateFormat, CultureInfo.InvariantCulture).ToString();
                            }
                        }

                        if (parameter.ControlTypeID == CustomControlTypeEnum.ComboBox)
                        {
                            // A ComboBox shows all of its stored display values joined with
                            // commas, not just the one that matches the value.
                            paramLog.DisplayValue = string.Join(",", parameter.GetStoredDisplayValues(HttpContext));
                        }
                        else if (parameter.ControlTypeID == CustomControlTypeEnum.FileBrowser)
                        {
                            // Display file or folder name path for repository parameters
                            paramLog.DisplayValue = Path.GetFileName(paramLog.Value);
                        }
                        else if (parameter.ControlTypeID == CustomControlTypeEnum.ADUsersSelector)
                        {
                            // Same Key/Value split as the multi-select branch, but only the first
                            // pair whose Value equals the sent value supplies the display text.
                            var storedDisplayValues = parameter.GetStoredDisplayValues(HttpContext);
                            var displaySentValueSeparator = ParameterHelper.GetValueFromConfig(parameter, WfParameterConfigNamesEnum.DisplaySentValueSeparator.ToString(), false);
                            var displayValues = storedDisplayValues.Select((a) => Parameters.GetDisplaySentValue(a, displaySentValueSeparator))
                                .ToList();

                            var displayStoredValue = displayValues.FirstOrDefault(a => a.Value == item.Value.ToString());
                            paramLog.DisplayValue = displayStoredValue.Key;
                        }
                        else if (parameter.ControlTypeID != CustomControlTypeEnum.PasswordBox)
                        {
                            // Other non-password controls look up the display text among the
                            // user's stored choices, and get null when none matches.
                            paramLog.DisplayValue = existingValues.FirstOrDefault(x => x.Value == paramLog.Value)?.DisplayValue;
                        }
                        else
                        {
                            // Password values get the fixed text "Encrypted" as their display
                            // value.
                            paramLog.DisplayValue = "Encrypted";
                        }

                        paramActionLog.Add(paramLog);
                    }
                }

            }
            return paramActionLog;
        }

        private async Task AddScheduledParameters(List<ParameterLogVM> paramActionLog, int schedId)
        {
            // Sorting by OrderIndex keeps schedule parameters in form order; the sort builds a new
            // list, so the caller's list is not reordered.
            paramActionLog = paramActionLog.OrderBy(a => a.OrderIndex).ToList();
            // The fourth tuple item is false for regular parameters and true for virtual ones in
            // the methods below, which is how one tuple shape carries both kinds.
            var allParametersWithDisplayValues = paramActionLog.Select(x => new Tuple<string, string, string, bool?>(x.Name, x.Value, x.DisplayValue, false)).ToList();
            // A missing "userID" in session is sent as -1.
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            await _taskScheduledService.AddScheduleParameters(schedId, allParametersWithDisplayValues, userID);
        }

        private async Task AddVirtualScheduledParameters(List<ParameterLogVM> virtualParams, int schedId)
        {
            virtualParams = virtualParams.OrderBy(a => a.OrderIndex).ToList();
            // Virtual entries take their name from ParameterName, whereas regular entries use
            // Name.
            var virtualParametersValues = virtualParams.Select(x => new Tuple<string, string, string, bool?>(x.ParameterName, x.Value, x.DisplayValue, true)).ToList();
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;

            await _taskScheduledService.AddVirtualScheduleParameters(schedId, virtualParametersValues, userID);
        }

        /// <summary>
        /// Fills paramActionLog from the posted values first, then sends the regular and virtual
        /// parameters to the service in a single update call. Regular parameters come first and
        /// virtual ones follow, each group sorted by its own OrderIndex.
        /// </summary>
        private async Task UpdateScheduledParameters(Dictionary<string, object> parameters,
            List<WorkflowParameterDto> dbParams,
            List<ParameterLogVM> paramActionLog,
            List<ParameterLogVM> virtualParameters,
            int schedId)
        {
            paramActionLog = GetParametersWithDisplayValues(parameters, dbParams, paramActionLog);
            paramActionLog = paramActionLog.OrderBy(a => a.OrderIndex).ToList();
            virtualParameters = virtualParameters.OrderBy(a => a.OrderIndex).ToList();

            var allParametersWithDisplayValues = paramActionLog.Select(x => new Tuple<string, string, string, bool?>(x.Name, x.Value, x.DisplayValue, false)).ToList();
            var paramsVirtualValues = virtualParameters.Select(x => new Tuple<string, string, string, bool?>(x.ParameterName, x.Value, x.DisplayValue, true)).ToList();

            allParametersWithDisplayValues.AddRange(paramsVirtualValues);
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            await _taskScheduledService.UpdateScheduleParameters(schedId, allParametersWithDisplayValues, userID);
        }

        /// <summary>
        /// Makes one query plus up to 20 retries, and returns 0 if no tracking row ever appears.
        /// </summary>
        private async Task<int> GetTrackingId(string guid)
        {
            Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - GetTrackingDataId " + DateTime.Now.ToString());
            int trackingId = await _reportingService.GetTrackingDataId(guid);
            Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - GetTrackingDataId End " + DateTime.Now.ToString());

            int count = 20;
            // Each retry waits one second after querying, even when that query found the id, so
            // the worst case is 21 queries and about 20 seconds.
            while (trackingId == 0 && count > 0)
            {
                Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - GetTrackingDataId Loop " + DateTime.Now.ToString());
                trackingId = await _reportingService.GetTrackingDataId(guid);
                Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - GetTrackingDataId Loop End " + DateTime.Now.ToString());
                count--;

                Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - GetTrackingDataId Loop wait 1 second " + DateTime.Now.ToString());
                await Task.Delay(1000);
                Console.WriteLine(DateTime.Now.ToString() + " GetWfGUID - GetTrackingDataId Loop wait 1 second End " + DateTime.Now.ToString());
            }

            return trackingId;
        }
    }
}
