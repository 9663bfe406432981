/*
 * Builds the data behind the workflow tracking and visual-progress views, plus a few lookups for
 * parameter forms. GetRefreshData and GetVisualData both call the reporting service for a run's
 * history: the first collects log-file names and parsed tracking output for partial views, and the
 * second reads the workflow source XML into an ordered list of steps. Each step starts as
 * Scheduled and is then marked closed, failed or skipped from the recorded activity states. The
 * helpers below parse tracking text with regular expressions and scan source XML line by line, so
 * they depend on attributes sitting on the same line as their element.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Runtime.Serialization.Json;

namespace Web.Controllers
{
    [Authorize(AuthenticationSchemes = "Cookies,TokenCookie")]
    public partial class TasksController : Controller
    {

        [HttpPost]
        public async Task<ActionResult> GetRefreshData(string guid, bool approval, int wfTimestampId, bool isRefresh)
        {
            // The first lookup is followed by up to three more while StartedAt is still blank,
            // each followed by a one-second pause, so the request can wait about three extra
            // seconds before rendering with whatever was returned last.
            ReportingDataDto reporting = await _reportingService.GetReportingDataForHistory(guid, approval, wfTimestampId, true, false, false);

            int count = 3;

            while (String.IsNullOrWhiteSpace(reporting.StartedAt) && count > 0)
            {
                reporting = await _reportingService.GetReportingDataForHistory(guid, approval, wfTimestampId, true, false, false);

                count--;
                await Task.Delay(1000);
            }

            try
            {
                List <string> logfilenames = _reportingService.GetFilePathsByGuid(guid);
                // Log names are only placed in ViewData when at least one path is found, so the
                // view must handle the key being absent.
                if (logfilenames.Count > 0)
                {
                    ViewData["FileNameExecution"] = logfilenames;
                    ViewData["FileExecutionGUID"] = guid;
                }

                string storagePath = await _reportingService.GetStoragePath();
                bool ExistsPath = Directory.Exists(Path.Combine(storagePath, "WorkflowExecutions"));
                bool Exits = false;
                if (ExistsPath)
                {
                    IEnumerable<string> filePaths = Directory.EnumerateFiles(Path.Combine(storagePath, "WorkflowExecutions"));

                    // Matching is a substring test on the full enumerated path, so any file whose
                    // path contains "Flowster_" plus the guid is counted.
                    List<string> fileNames = filePaths.Where(a => a.Contains("Flowster_" + guid)).ToList();

                    foreach (string fileName in fileNames)
                    {
                        string fullPath = Path.Combine(storagePath, "WorkflowExecutions", fileName);
                        if (System.IO.File.Exists(fullPath))
                        {
                            Exits = true;
                        }
                    }

                    if (Exits)
                    {
                        ViewData["ExecutionGUID"] = guid;
                        // LogNumber counts every matched name, not only those that passed the
                        // existence check.
                        ViewData["LogNumber"] = fileNames.Count;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure while reading storage is logged and not rethrown, so the view still
                // renders, just without the execution-file entries.
                await e.LogFlowsterException(HttpContext);
            }

            // Tracking output is loaded by the TrackingId from the reporting record, after the
            // retry loop above has had its chance to fill it.
            TrackWorkflowRefreshDataVM trackOutputAndDetails = await GetTrackingWfRefreshData(reporting.TrackingId);

            // isRefresh picks the smaller partial that only replaces the refreshed part; both
            // views receive the same tuple model.
            if (isRefresh)
                return PartialView("TrackWorkflowRefreshData", (reporting, guid, approval, wfTimestampId, trackOutputAndDetails));

            return PartialView("TrackWorkflow", (reporting, guid, approval, wfTimestampId, trackOutputAndDetails));
        }

        public async Task<bool> ShowComment(int wfid)
        {
            WorkflowTimestampDto timestamp = await _inboxService.GetWorkflowTimestamp(wfid);

            return timestamp.IsCommentVisible;
        }

        /// <summary>
        /// Builds two views of one tracking text: Details holds every line containing '»', and
        /// Outputs holds whatever follows the last timestamped "Result " marker, split into CRLF
        /// lines.
        /// </summary>
        private async Task<TrackWorkflowRefreshDataVM> GetTrackingWfRefreshData(int id)
        {
            TrackWorkflowRefreshDataVM response = new TrackWorkflowRefreshDataVM();

            string trackingData = await _reportingService.GetTrackingDataById(id);

            List<string> trackingDataList = new List<string>();

            // Matches a marker of the form digits/digits/digits digits:digits:digits then one more
            // character and digits, then " Result "; the unescaped '.' accepts any character
            // there.
            string regexPattern = @"\d+/\d+/\d+ \d+:\d+:\d+.\d+ Result ";

            // Because '.' does not cross newlines, each match is one whole line containing '»'
            // plus its '\n'; a final line with no trailing newline is not captured.
            Regex r = new Regex(".*».*\n", RegexOptions.Multiline);

            MatchCollection matches = r.Matches(trackingData);

            foreach (var match in matches)
            {
                trackingDataList.Add(match.ToString());
            }

            if (Regex.IsMatch(trackingData, regexPattern))
            {
                // Keeping only the last split piece means the output shown is the text after the
                // final Result marker; for "…Result a\r\nb" Outputs becomes ["a", "b"].
                trackingData = Regex.Split(trackingData, regexPattern).LastOrDefault();
            }
            else
            {
                // With no Result marker the output is shown as a single "-" entry.
                trackingData = "-";
            }

            response.Outputs = trackingData.Split("\r\n");
            response.Details = trackingDataList;

            return response;
        }

        [HttpPost]
        public async Task<List<CheckableItem<string>>> GetVisualData(string guid, bool approval, int wfTimestampId)
        {
            var sourceTimestamp = await _tasksService.GetWorkflowTimestamp(wfTimestampId);

            // the below block of code (3 lines) extract the full workflow from Encrypted data and combine it with decrypted part 
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, external entities and DTDs referenced by the source are not
            // fetched during loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.LoadXml(sourceTimestamp.Source.ToString());

            // Decryption runs only when the document contains at least one EncryptedData element;
            // otherwise the source is used as stored.
            if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
            }

            XElement xDoc = XElement.Load(new XmlNodeReader(xmlDoc)); // preparing xml source for visual representation

            // Steps are named WorkflowStep_1, WorkflowStep_2… in source order, so the activity
            // states below only match if they use the same numbering.
            var steps = GetWorkflowStepsFromSource(xDoc.ToString());

            var reporting = await _reportingService.GetReportingDataForHistory(guid, approval, wfTimestampId, true, false, false);
            var activityStates = await _tasksService.GetActivityStates(guid);

            // A step becomes Closed when any recorded activity with its name is in the Closed
            // state; other steps keep Scheduled.
            steps.Where(s => activityStates.Any(x => s.Value == x.ActivityName && x.ActivityState == ActivityStateEnum.Closed.ToString()))
                .ToList()
                .ForEach(x => x.State = (int)ActivityStateEnum.Closed);

            if (activityStates.Any(x => x.ActivityState == (ActivityStateEnum.Faulted.ToString())))
            {
                // After the closed pass, the first step still Scheduled is taken to be the one
                // that failed, and it carries the run's error message or an empty string.
                var faultedStep = steps.FirstOrDefault(x => x.State == (int)ActivityStateEnum.Scheduled);
                if (faultedStep != null)
                {
                    faultedStep.State = (int)ActivityStateEnum.Error;
                    faultedStep.ErrorMessage = reporting.ErrorMessage ?? "";
                }
            }


            // Only the last word of OverallStatus is checked; for example "Workflow completed"
            // ends in "completed", so remaining Scheduled steps are marked Skipped, while a status
            // ending in "persisted" or "started" leaves them pending.
            if (!String.IsNullOrWhiteSpace(reporting.FinishedAt) && !reporting.OverallStatus.Split(" ").Last().Contains("persisted") && !reporting.OverallStatus.Split(" ").Last().Contains("started"))
            {
                steps.Where(x => x.State == (int)ActivityStateEnum.Scheduled).ToList().ForEach(x => { x.State = (int)ActivityStateEnum.Skipped; x.Status = false; });
            }

            return steps;
        }

        /// <summary>
        /// Collects every line declaring a view-state IdRef and an Enabled attribute; an item is
        /// checked only when Enabled="Yes", and ids containing "foreachcustom" in any letter case
        /// are left out.
        /// </summary>
        private List<CheckableItem<string>> GetIndividualActivitiesFromSource(string source)
        {
            string[] usersLines = source.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            List<CheckableItem<string>> usersInfo = new List<CheckableItem<string>>();

            List<string> individualActivities = usersLines
                .Where(x => x.Contains("sap2010:WorkflowViewState.IdRef") && (x.Contains("Enabled")))
                .ToList();

            foreach (var v in individualActivities)
            {
                var activityId = v.ExtractFromString("sap2010:WorkflowViewState.IdRef=\"", '\"');
                var dispName = v.ExtractFromString("DisplayName=\"", '\"');

                var valid = v.Contains("Enabled=\"Yes\"");

                var item = new CheckableItem<string>(activityId, valid);

                // Without a DisplayName attribute the item keeps whatever name the CheckableItem
                // constructor gives it.
                if (!string.IsNullOrWhiteSpace(dispName))
                {
                    item.DisplayName = dispName;
                }

                if (!activityId.ToLower().Contains("foreachcustom"))
                    usersInfo.Add(item);

            }
            return usersInfo;
        }

        private List<CheckableItem<string>> GetWorkflowStepsFromSource(string source)
        {
            string[] usersLines = source.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            List<CheckableItem<string>> steps = new List<CheckableItem<string>>();

            // Only enabled WorkflowStep elements are counted; disabled steps are excluded
            // entirely, so they do not shift the numbering of later steps.
            List<string> individualActivities = usersLines
                .Where(x => x.Contains("sap2010:WorkflowViewState.IdRef") && x.Contains(":WorkflowStep") && x.Contains("Enabled=\"Yes\""))
                .ToList();
            int count = 0;
            foreach (var v in individualActivities)
            {
                // The prefix increment makes numbering start at one, giving "WorkflowStep_1" for
                // the first step.
                var name = "WorkflowStep_" + ++count;
                var desc = v.ExtractFromString("Description=\"", '\"');

                var item = new CheckableItem<string>(name, true);
                item.State = (int)ActivityStateEnum.Scheduled;
                // The step's Description is preferred for display; an empty or missing one falls
                // back to the generated name.
                if (!string.IsNullOrWhiteSpace(desc))
                {
                    item.DisplayName = desc;
                }
                else
                {
                    item.DisplayName = name;
                }

                steps.Add(item);
            }

            return steps;
        }

        public JsonResult GetValueFromSession(string key)
        {
            // A missing key yields a null value, sent back as id: null.
            string Value = HttpContext.Session.GetString(key);

            return Json(new { id = Value });
        }

        public async Task<IActionResult> GetTrackingDataById(int id, bool withOutputRegex = true)
        {
            string trackingData = await _reportingService.GetTrackingDataById(id);
            List<string> trackingDataList = new List<string>();

            // With the regex option the result matches the tracking helper above; without it,
            // details is every CRLF-separated line and data holds the same lines.
            if (withOutputRegex)
            {

                string regexPattern = @"\d+/\d+/\d+ \d+:\d+:\d+.\d+ Result ";

                Regex r = new Regex(".*».*\n", RegexOptions.Multiline);

                MatchCollection matches = r.Matches(trackingData);

                foreach (var match in matches)
                {
                    trackingDataList.Add(match.ToString());
                }

                if (Regex.IsMatch(trackingData, regexPattern))
                {
                    trackingData = Regex.Split(trackingData, regexPattern).LastOrDefault();
                }
                else
                {
                    trackingData = "-";
                }
            }
            else
            {
                trackingDataList = trackingData.Split(new[] { "\r\n" }, StringSplitOptions.None).ToList();
            }

            return Json(new { data = trackingData.Split("\r\n"), details = trackingDataList });
        }

        /// <summary>
        /// Returns true only for a parameter that exists in the list and is not hidden by its
        /// IsHidden flag or by an IsHidden, Hidden or RenderingHidden config entry whose value is
        /// "true" in any letter case.
        /// </summary>
        private bool ParameterIsSafe(string p, List<WorkflowParameterDto> paramsList)
        {
            WorkflowParameterDto paramModel = paramsList.FirstOrDefault(ps => ps.Name == p);
            if (paramModel == null)
            {
                return false;
            }

            if (paramModel.IsHidden == true) return false;
            // The null-conditional lowering makes entries with a null value count as not hidden.
            if (paramModel.Config.Any(x => x.Name.Equals("IsHidden") && x.Value?.ToLower() == "true")) return false;
            if (paramModel.Config.Any(x => x.Name.Equals("Hidden") && x.Value?.ToLower() == "true")) return false;
            if (paramModel.Config.Any(x => x.Name.Equals("RenderingHidden") && x.Value?.ToLower() == "true")) return false;
            return true;
        }

        private bool IsPassword(string p, List<WorkflowParameterDto> paramsList)
        {
            WorkflowParameterDto paramModel = paramsList.FirstOrDefault(ps => ps.Name == p);
            // The result is inverted from the name: a parameter flagged as a password returns
            // false, and any other returns true.
            if (paramModel.IsPassword)
            {
                return false;
            }

            return true;
        }
        public async Task<ActionResult> getSearchResult(string filter, string objType, string ldap, int modelID, string divID, string dependencies, bool triggerOnEmpty)
        {
            Dictionary<string, string> results = new Dictionary<string, string>();
            // A blank filter skips the directory search, leaving the results empty.
            if (!String.IsNullOrWhiteSpace(filter))
            {
                results = await _tasksService.SearchActiveDirectory(filter, objType, ldap);

            }

            // The timestamp id comes from session; when it is missing, -1 is passed to the
            // parameter lookup.
            WorkflowParameterDto paramModel = await _inboxService.GetParametersFromDBForId(HttpContext.Session.GetInt32("timestampID") ?? -1, modelID);

            // OutputVariable of -1 means no output variable is bound; the script only runs when
            // one is bound and the search found something.
            if (paramModel.OutputVariable != -1)
            {
                if (results.Count != 0)
                {
                    JavascriptVariableDto assignedVarName = await _tasksService.GetJsVariableById(paramModel.OutputVariable);

                    // The bound variable's output script is run over the search results, and its
                    // result is paired with the variable name on the model for the view.
                    var res = await _tasksService.RunJSVarScript(paramModel.OutputScript, assignedVarName.Name, results);

                    paramModel.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res.ToString());
                }
            }

            ViewData["Results"] = results;
            ViewData["Dependencies"] = dependencies;
            ViewData["divID"] = divID;
            // Lowered to "true" or "false" so the value can be dropped straight into script in the
            // view.
            ViewData["triggerOnEmpty"] = triggerOnEmpty.ToString().ToLower();

            return PartialView(paramModel);
        }

        public async Task<ActionResult> getAttributes(string vmID, string vmURL, string vmUser, string vmPass, string attributes)
        {
            attributes = attributes ?? "";
            // A null attribute string becomes one empty entry after splitting; names are lowered
            // before the service call.
            List<string> attrList = attributes.ToLower().Split(',').ToList();
            vmURL = vmURL.Replace(":0", string.Empty);

            ViewData["Results"] = await _tasksService.GetVMAttributes(vmURL, vmUser, vmPass, vmID.ToString(), attrList);



            return PartialView();
        }
    }
}
