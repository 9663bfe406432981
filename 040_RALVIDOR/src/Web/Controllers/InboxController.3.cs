/*
 * Builds the partial view where an approver sees a workflow, found by its GUID, and can edit its
 * parameter values before approving. ApproveWithValues clears the current user's earlier user
 * selections and loads the workflow. It then builds the parameter list, either from the workflow's
 * named selected parameters or from its selected parameter group, and turns each parameter's JSON
 * data source and value into typed objects. It prefills values from the workflow's display-value
 * log, sorts the list and puts it in ViewData and the session. State shared with other code is the
 * static TasksController.argumentSelectedUsers dictionary and the session keys timestampID,
 * NetworkShare and Parameters.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Models;

namespace Web.Controllers
{
  public partial class InboxController : Controller
    {
        /// <summary>
        /// Returns the ApproveWithValues partial view with the workflow's notification text as its
        /// model. If no workflow matches the GUID, the model is an empty string and no parameter
        /// data is set. The id is only passed through to the view.
        /// </summary>
        public async Task<ActionResult> ApproveWithValues(int id, string guid, bool isExternal = false)
        {
            // A session with no userID gives -1, so the prefix matched below becomes "-1_".
            var user = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
            string notificationText = "";
            // External users are shown by their plain Username; everyone else is shown as
            // domain\shortUsername.
            ViewBag.Username = HttpContext.Session.GetString("IsExternalUser") == "true" ? HttpContext.Session.GetString("Username") : HttpContext.Session.GetString("domain") + "\\" + HttpContext.Session.GetString("shortUsername");
            ViewBag.IsExternal = isExternal;
            Workflow wf = await _inboxService.GetTimestampsApprovalWithValuesByGuid(guid);
            if (wf != null)
            {
                // Keys are matched by the prefix "<userId>_". For user 42, "42_x" matches but
                // "421_x" does not. The lists are emptied and their keys are left in the
                // dictionary.
                foreach (var kSelect in TasksController.argumentSelectedUsers.Keys.Where(x => x.StartsWith(user + "_")))
                {
                    TasksController.argumentSelectedUsers[kSelect].Clear();
                }
                ViewData["timestampID"] = wf.IdWfTimestamp;
                ViewData["approvalDetailsId"] = id;
                // Also stored in the session, so later requests in the same session can read the
                // timestamp without the GUID.
                HttpContext.Session.SetInt32("timestampID", wf.IdWfTimestamp);
                ViewData["workflowGUID"] = guid;
                List<WorkflowParameterDto> parameters = new List<WorkflowParameterDto>();
                // With no Parameters object the list stays empty, yet the view data and the
                // session "Parameters" entry are still written below.
                if (wf.Parameters != null)
                {
                    try
                    {
                        // Any exception from the lookup or the session write is swallowed, so a
                        // missing NetworkShare setting does not stop the form from loading.
                        var networkShare = await _tasksService.GetClientSettingValueByHash("NetworkShare");
                        HttpContext.Session.SetString("NetworkShare", networkShare);
                    }
                    catch { }
                    // With no explicit selection, the parameters come from the parameter group
                    // named by SelectedParameterGroup.
                    if (wf.Parameters.SelectedParameters == null || !wf.Parameters.SelectedParameters.Any())
                    {
                        var paramGrp = await _inboxService.GetWFParameterGroupsWithName(wf.IdWfTimestamp, wf?.Parameters?.SelectedParameterGroup);
                        int? paramGrpId = null;
                        string paramGrpDescription = null;
                        byte[] grpIcon = null;
                        // If no group matches that name, a null group id is passed on and the
                        // group icon and description stay null.
                        if (paramGrp != null)
                        {
                            paramGrpId = paramGrp.Id;
                            paramGrpDescription = paramGrp.Description;
                            grpIcon = paramGrp.Icon;
                        }
                        parameters = await _inboxService.GetParametersFromDBWithGlobalVarForParGroup(wf.IdWfTimestamp, paramGrpId);
                        ViewData["SelectedParameterGroup"] = wf.Parameters.SelectedParameterGroup;
                        ViewData["SelectedParameterGroupIcon"] = grpIcon;
                        ViewData["SelectedParameterGroupDescription"] = paramGrpDescription;
                    }
                    else
                    {
                        // Each entry is a name with an optional "(...)" suffix. "Server(T)" splits
                        // into "Server" and "T)", giving the key "Server" and the flag true.
                        // "Server(F)" or a plain "Server" gives false.
                        IEnumerable<KeyValuePair<string, bool>> pars = wf.Parameters.SelectedParameters.Select(x =>
                        {
                            var split = x.Split('(');
                            var order = split.Last().Replace("(", "").Replace(")", "") == "T";
                            return new KeyValuePair<string, bool>(split.First(), order);
                        });
                        // Only database parameters whose Name equals a selected key are kept, in
                        // the order the database returns them. Each one is passed through
                        // ConfigureParameter with its flag, and the call blocks until that task
                        // finishes.
                        parameters = (await _inboxService.GetParametersFromDBWithGlobalVar(wf.IdWfTimestamp)).Where(x => pars.Any(p => p.Key == x.Name)).
                        Select(x =>
                        {
                            var paramOrder = pars.First(p => p.Key == x.Name).Value;
                            return ConfigureParameter(x, paramOrder).Result;
                        }).ToList();
                    }
                    // Read once before the loop; each parameter then takes its prefill from this
                    // list.
                    var parameterLogs = await _inboxService.GetDisplayValues(wf.Guid, false);
                    foreach (var param in parameters)
                    {
                        // DataSource is expected to be a non-null List<object>. Each element is
                        // turned back into JSON text with ToString and read into the DTO for its
                        // source type. A stored Value is likewise read from JSON, as a list of
                        // strings unless a case below says otherwise.
                        switch (param.DataSourceType)
                        {
                            // case DataSourceTypeEnum.SQL: (SQLServer and SQLServerWithMultiSources are both DataSourceTypeEnum.SQL: the case below is built)
                                // if (param.Value != null)
                                    // param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                // break;
                            case DataSourceTypeEnum.SQL:
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterSQLDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                break;
                            case DataSourceTypeEnum.AD:
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterADDatasourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                {
                                    // An AD parameter's value becomes a list of (display, sent)
                                    // string pairs only when both the DisplayValueType and
                                    // SentValueType config entries exist. If either is missing, it
                                    // is read as plain strings.
                                    WfParameterConfigDto dispValue = param.Config.Where(x => x.Name == "DisplayValueType").FirstOrDefault(),
                                        sentValue = param.Config.Where(x => x.Name == "SentValueType").FirstOrDefault();
                                    if (dispValue == null || sentValue == null)
                                    {
                                        param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                    }
                                    else
                                    {
                                        param.Value = JsonConvert.DeserializeObject<List<Tuple<string, string>>>(param.Value.ToString());
                                    }
                                }
                                break;
                            case DataSourceTypeEnum.VM:
                                // VM values are read as VMItemDto objects, not strings.
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterVMPickerDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<VMItemDto>>(param.Value.ToString());
                                break;
                            case DataSourceTypeEnum.PS:
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterPowershellDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                break;
                            case DataSourceTypeEnum.WMI:
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterWMIDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                break;
                            case DataSourceTypeEnum.SSH:
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterSSHDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                break;
                            case DataSourceTypeEnum.VMwareHostPicker:
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterVMwareHostPickerDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                break;
                            case DataSourceTypeEnum.JavaScript:
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterJavaScriptDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                break;
                            case DataSourceTypeEnum.Python:
                                param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterPythonDataSourceDto>(d.ToString())).ToList<object>();
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                break;
                            // Any other source type keeps its DataSource as it is; only the value
                            // is read from JSON.
                            default:
                                if (param.Value != null)
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                break;
                        }
                        // Added to every parameter, whatever its source type.
                        param.Config.Add(new WfParameterConfigDto() { IdWfParameter = param.Id, Name = "IgnorePreselection", Value = "true" });

                        ParameterLogVM displayValue = null;
                        // LastOrDefault means the latest matching log entry wins. A log entry
                        // matches by either the parameter's Name or its DisplayName.
                        if ((displayValue = parameterLogs.LastOrDefault(x => param.Name == x.Name || param.DisplayName == x.Name)) != null)
                        {
                            // If is masked control type, decrypt value
                            if (param.ControlTypeID == CustomControlTypeEnum.TextBox && !param.Config.Any(x => x.Name.Equals("IsHidden") && x.Value?.ToLower() == "true"))
                            {
                                try
                                {
                                    // Runs only for TextBox parameters whose config has no
                                    // IsHidden entry equal to "true", ignoring case. A value that
                                    // fails to decrypt leaves DefaultValue unchanged.
                                    param.DefaultValue = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(displayValue.Value, RALVIDOR.Flowster.Web.Models.Globals.GetString(RALVIDOR.Flowster.Web.Models.Globals.lsb));
                                }
                                catch
                                {
                                }
                            }
                            else {
                                // Every other control type takes the logged value as it is.
                                param.DefaultValue = displayValue.Value;
                            }
                        }

                        // Get and store file content to memory
                        if (param.ControlTypeID == CustomControlTypeEnum.FileBrowser)
                        {
                            // Runs after DefaultValue is set, so StoreValues gets the parameter
                            // with its prefilled value.
                            ParameterStorageValuesExtension.StoreValues(param, this.HttpContext);
                        }

                        // Runs after the prefill step, so any text box ends up with an empty Value
                        // and DefaultValue, whatever the log held.
                        if (param.ControlTypeID == CustomControlTypeEnum.TextBox)
                        {
                            param.Value = string.Empty;
                            param.DefaultValue = string.Empty;
                        }
                    }
                }

                // The result is used without a null check, so a timestamp must exist for
                // IdWfTimestamp.
                var workflow = await _tasksService.GetWorkflowTimestamp(wf.IdWfTimestamp);
                var wfTriggerDependencyOnEmpty = workflow.TriggerDependencyOnEmpty || workflow.TriggerDependencyOnEmpty;

                // Ungrouped parameters get group key 0. Grouped ones use their group's OrderIndex,
                // so ParameterGroup must be loaded whenever IdWfParameterGroup has a value. Ties
                // are broken by the parameter's own OrderIndex. For example, ungrouped (0, 2)
                // comes before a parameter in group 1 with OrderIndex 0, which sorts as (1, 0).
                parameters = parameters.OrderBy(x => !x.IdWfParameterGroup.HasValue ? 0 : x.ParameterGroup.OrderIndex).ThenBy(p => p.OrderIndex).ToList();
                ViewData["triggerOnEmpty"] = wfTriggerDependencyOnEmpty;
                ViewData["workflowObject"] = workflow;
                ViewData["Parameters"] = parameters;
                // The same sorted list, with its typed data sources and values, is kept in the
                // session as JSON.
                this.HttpContext.Session.SetObjectAsJson("Parameters", parameters);
                notificationText = wf.NotificationText;
            }
            return PartialView("ApproveWithValues", notificationText);
        }
    }
}
