/*
 * Handles the user's inbox actions on workflows: voting on approvals, stopping approvals,
 * scheduled tasks and running instances, and resuming idle workflows. Each action forwards to
 * _inboxService or _taskScheduledService and, except when a resume form is shown, redirects back
 * to Index. ResumeIdleWf either resumes at once or builds the input form. To build the form it
 * picks the parameters to show, rebuilds each one's data source and value from JSON, prefills them
 * from logged values, and stores the result in ViewData and the session before rendering the
 * ResumeIdleWf partial.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Web.Controllers
{
    public partial class InboxController : Controller
    {
        public async Task<ActionResult> DenyApprovalWithValues(int id, string vote, string comment)
        {
            // Only the exact string "no" counts as a rejection; any other vote, including null, is
            // sent as approval. A session without "userID" is sent as -1.
            await _inboxService.VoteApprovalWithValuesForIdleWorkflow(id, HttpContext.Session.GetInt32("userID") ?? -1, vote == "no" ? false : true, comment, null);
            return RedirectToAction("Index");
        }

        public async Task<ActionResult> StopApproval(int id)
        {
            await _inboxService.StopApproval(id);
            return RedirectToAction("Index");
        }

        public async Task<ActionResult> StopActivityApproval(int id, string guid)
        {
            // The approval is stopped first, then the running instance with the given guid is
            // stopped as well.
            await _inboxService.StopApprovalFromActivity(id);

            await _inboxService.StopRunning(guid);
            return RedirectToAction("Index");
        }

        public async Task<ActionResult> StopScheduled(int id)
        {
            await _taskScheduledService.StopScheduled(id);
            return RedirectToAction("Index");
        }

        public async Task<ActionResult> StopRunning(string guid)
        {
            await _inboxService.StopRunning(guid);
            return RedirectToAction("Index");
        }

        public async Task<ActionResult> ResumeIdleWf(string guid, bool isPersistedUntil = false, bool isWaitingForEvent = false)
        {

            // Workflows that are persisted until a time or waiting for an event need no user
            // input, so they are resumed with null values and no form is built.
            if (isPersistedUntil || isWaitingForEvent)
            {
                await _inboxService.ResumeIdleWorkflow(guid, null);

                return RedirectToAction("Index");
            }
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            // For external users the "domain" plus a backslash is put in front of "Username".
            // ViewBag.Username below does the reverse: external users get the bare "Username", and
            // everyone else gets domain\shortUsername.
            string username = (HttpContext.Session.GetString("IsExternalUser") == "true" ? HttpContext.Session.GetString("domain") + "\\" : "") + HttpContext.Session.GetString("Username");
            string notificationText = "";

            var shortUserName = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");

            ViewBag.Username = HttpContext.Session.GetString("IsExternalUser") == "true" ? HttpContext.Session.GetString("Username") : domain + "\\" + shortUserName;
            // A null result means nothing is waiting for input from this user. The method then
            // skips straight to rendering the partial with an empty notification text.
            var waitForMoreInputWf = await _inboxService.GetWaitingForMoreInputParameter(username, userID, guid);

            if (waitForMoreInputWf != null)
            {
                // Clears this user's entries in the static TasksController.argumentSelectedUsers
                // dictionary. The trailing underscore keeps the prefix exact: for userID 5 the
                // prefix is "5_", so keys such as "50_x" are left alone.
                foreach (var kSelect in TasksController.argumentSelectedUsers.Keys.Where(x => x.StartsWith(userID.ToString() + "_")))
                {
                    TasksController.argumentSelectedUsers[kSelect].Clear();
                }

                ViewData["timestampID"] = waitForMoreInputWf.IdWfTimestamp;
                // The timestamp id goes into the session as well as ViewData, so it is still
                // available after this request ends.
                HttpContext.Session.SetInt32("timestampID", waitForMoreInputWf.IdWfTimestamp);
                ViewData["workflowGUID"] = guid;
                List<WorkflowParameterDto> parameters = new List<WorkflowParameterDto>();
                // Explicitly selected parameter names take priority; the parameter-group branch
                // below is used only when there are none.
                if (waitForMoreInputWf.Parameters != null && waitForMoreInputWf.Parameters.SelectedParameters != null && waitForMoreInputWf.Parameters.SelectedParameters.Any())
                {
                    // Each selected entry may carry a marker in parentheses. "Server(T)" becomes
                    // ("Server", true), "Server(F)" becomes ("Server", false), and "Server"
                    // becomes ("Server", null). With more than one '(' only the first and last
                    // segments are used. The query is lazy, so it runs again on every Any/First
                    // below.
                    var pars = waitForMoreInputWf.Parameters.SelectedParameters.Select(x => 
                    {
                        if (x.Contains('('))
                        {
                            var xx = x.Split('(');
                            var displayValue = xx.Last().Replace("(", "").Replace(")", "") == "T" ? true : false;
                            return new KeyValuePair<string, bool?>(xx.First(), displayValue);
                        }
                        else
                        {
                            return new KeyValuePair<string, bool?>(x, null);
                        }
                    });
                    // Keeps only the database parameters whose Name appears in the selection. The
                    // order follows the database result, not the selection.
                    parameters = 
                        (await _inboxService.GetParametersFromDBWithGlobalVar(waitForMoreInputWf.IdWfTimestamp))
                        .Where(x => pars.Any(p => p.Key == x.Name))
                        .Select(x => {
                            // ConfigureParameter runs only when a T/F marker was given, and its
                            // task result is waited on inside the lambda. Unmarked parameters pass
                            // through unchanged.
                            if(pars.First(p => p.Key == x.Name).Value.HasValue)
                            {
                                var displayValue = pars.First(p => p.Key == x.Name).Value.Value;

                                return ConfigureParameter(x, displayValue).Result;
                            }
                            return x;
                        }).ToList();
                }
                else
                {
                    // get parameter group - start 
                    var paramGrp = await _inboxService.GetWFParameterGroupsWithName(waitForMoreInputWf.IdWfTimestamp, waitForMoreInputWf.Parameters?.SelectedParameterGroup);

                    int? paramGrpId = null;
                    string paramGrpDescription = null;
                    byte[] grpIcon = null;
                    if (paramGrp != null)
                    {
                        paramGrpId = paramGrp.Id;
                        paramGrpDescription = paramGrp.Description;
                        grpIcon = paramGrp.Icon;
                    }
                    parameters = await _inboxService.GetParametersFromDBWithGlobalVarForParGroup(waitForMoreInputWf.IdWfTimestamp, paramGrpId);

                    ViewData["SelectedParameterGroup"] = waitForMoreInputWf.Parameters?.SelectedParameterGroup;
                    ViewData["SelectedParameterGroupIcon"] = grpIcon;
                    ViewData["SelectedParameterGroupDescription"] = paramGrpDescription;

                    // get parameter group - end
                }

                // Logged display values from earlier runs of this workflow instance, used below to
                // prefill defaults.
                var parameterLogs = await _inboxService.GetDisplayValues(waitForMoreInputWf.Guid);

                foreach (var param in parameters)
                {
                    // DataSource and Value come back as JSON. Each element of DataSource is turned
                    // back into the DTO for its source type, and Value into the list type the
                    // control expects. The cast to List<object> throws if DataSource is not a
                    // List<object>.
                    switch (param.DataSourceType)
                    {
                        case DataSourceTypeEnum.None:
                            {
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            }
                            break;
                        case DataSourceTypeEnum.SQL:
                            {
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterSQLDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            }
                            break;
                        case DataSourceTypeEnum.AD:
                            {

                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterADDatasourceDto>(d.ToString())).ToList<object>();

                                if (param.Value != null)
                                {
                                    // An AD value is read as (string, string) pairs only when both
                                    // DisplayValueType and SentValueType config entries exist;
                                    // otherwise it is read as plain strings.
                                    var dispValue = param.Config.Where(x => x.Name == "DisplayValueType").FirstOrDefault();
                                    var sentValue = param.Config.Where(x => x.Name == "SentValueType").FirstOrDefault();
                                    if (dispValue == null || sentValue == null)
                                    {
                                        param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                    }
                                    else
                                    {
                                        param.Value = JsonConvert.DeserializeObject<List<Tuple<string, string>>>(param.Value.ToString());
                                    }
                                }
                            }
                            break;
                        case DataSourceTypeEnum.VM:
                            {
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterVMPickerDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<VMItemDto>>(param.Value.ToString());
                            }
                            break;
                        case DataSourceTypeEnum.PS:
                            {
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterPowershellDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            }
                            break;
                        case DataSourceTypeEnum.WMI:
                            {
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterWMIDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            }
                            break;
                        case DataSourceTypeEnum.SSH:
                            {
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterSSHDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            }
                            break;
                        case DataSourceTypeEnum.VMwareHostPicker:
                            {
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterVMwareHostPickerDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            }
                            break;
                        case DataSourceTypeEnum.JavaScript:
                            {
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterJavaScriptDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            }
                            break;
                        case DataSourceTypeEnum.Python:
                            {
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterPythonDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            }
                            break;
                        default:
                            {
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            }
                            break;
                    }
                    // Every parameter shown on this form gets IgnorePreselection set to "true".
                    param.Config.Add(new WfParameterConfigDto
                    {
                        IdWfParameter = param.Id,
                        Name = "IgnorePreselection",
                        Value = "true"
                    });

                    // If several log entries match by Name or DisplayName, the last one wins, so
                    // the most recent value is used.
                    var displayValue = parameterLogs.LastOrDefault(x => x.Name == param.Name || x.Name == param.DisplayName);
                    if (displayValue != null)
                    {
                        // A password box that is not marked IsHidden="true" has its logged value
                        // decrypted through Decrypt.WithAES. Any exception is swallowed, which
                        // leaves DefaultValue unchanged. All other parameters take the logged
                        // value as it is.
                        if(param.ControlTypeID == CustomControlTypeEnum.PasswordBox &&
                                    !param.Config.Any(x => x.Name.Equals("IsHidden") && x.Value?.ToLower() == "true"))
                        {
                            try
                            {
                                param.DefaultValue = Decrypt.WithAES(displayValue.Value, Globals.GetString(Globals.lsb));
                            }
                            catch { }
                        }
                        else
                        {
                            param.DefaultValue = displayValue.Value;
                        }
                        
                    }

                    if (param.ControlTypeID == CustomControlTypeEnum.PasswordBox)
                    {
                        // StoreValues has to run while Value and DefaultValue still hold their
                        // content. The next block blanks them, so reversing the two steps would
                        // pass empty strings to StoreValues.
                        param.StoreValues(HttpContext);
                    }

                    if (param.ControlTypeID == CustomControlTypeEnum.PasswordBox) 
                    {
                        // reset VALUE and DefaultValue because they are encrypted
                        param.Value = string.Empty;
                        param.DefaultValue = string.Empty;
                    }

                }
                // Loads the workflow timestamp for the view; its TriggerDependencyOnEmpty flag is
                // passed on to the view as "triggerOnEmpty".
                var workflow = await _inboxService.GetWorkflowTimestamp(waitForMoreInputWf.IdWfTimestamp);
                ViewData["workflowObject"] = workflow;
                var wfTriggerDependencyOnEmpty = workflow.TriggerDependencyOnEmpty || workflow.TriggerDependencyOnEmpty;
                ViewData["triggerOnEmpty"] = wfTriggerDependencyOnEmpty;
                ViewData["Parameters"] = parameters;
                // The processed parameter list is also saved in the session as JSON, next to the
                // timestampID saved earlier.
                HttpContext.Session.SetObjectAsJson("Parameters", parameters);
                notificationText = waitForMoreInputWf.NotificationText;
            }

            // When nothing was waiting for input, notificationText is still "" and the partial
            // renders without ViewData parameters.
            return PartialView("ResumeIdleWf", notificationText);
        }
    }
}
