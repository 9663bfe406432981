/*
 * Runs parameter default-value scripts and reads or writes parameter data through
 * `_flowsterContext`, which every database method here shares. A script request goes to a
 * PowerShell, SSH, JavaScript, Python, WMI or SQL runner. Its output is then kept or dropped
 * according to the parameter's control type. Run parameters for a workflow run are found by going
 * from the `WfLog` row to an `ActionParameter` row, either through the approval detail id or
 * through the run guid. The other methods read and save parameter groups, a timestamp's custom GUI
 * and trigger flag, and JavaScript variables. Each method logs any exception with
 * `_loggingService` and then throws it again.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Helpers;
using Jint;
using Jint.Parser;
using Jint.Runtime.Descriptors;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Runs the script named by `ScriptType` and returns its output only when it fits the
        /// `ControlType`; in every other case it returns an empty string.
        /// </summary>
        public async Task<string> ExecuteParameterDefaultValueScript(ParameterDefaultValueScriptVM dataVM)
        {
            try
            {
                // `result` holds one value for the date and time pickers, and `results` holds the
                // whole list for the Grid; each branch fills one or both of them.
                var result = string.Empty;
                var results = new List<string>();
                if (dataVM.ScriptType == ParameterDefaultValueScriptType.Powershell)
                {
                    var psData = new WfParameterPowershellDto
                    {
                        Script = dataVM.Script,
                        Servername = dataVM.Machine,
                        Username = dataVM.User,
                        Password = dataVM.Password
                    };
                    // Only the first line of PowerShell output becomes `result`; the whole list is
                    // kept for the Grid case.
                    results = await _parametersCompatibilityService.ExecutePSS(psData);

                    if (results != null && results.Count > 0)
                    {
                        result = results[0];
                    }

                }
                else if (dataVM.ScriptType == ParameterDefaultValueScriptType.SSH)
                {
                    // A certificate given directly wins; the named global variable is looked up
                    // only when no certificate is given. If that variable is not found, the
                    // certificate is null. The value is written back into `dataVM`.
                    if (string.IsNullOrWhiteSpace(dataVM.Certificate) && !string.IsNullOrWhiteSpace(dataVM.CertificateVariable))
                    {
                        var varCert = await _globalVariablesService.GetGlobalVariablesByNames(new List<string> { dataVM.CertificateVariable });
                        dataVM.Certificate = varCert.FirstOrDefault()?.Value;
                    }

                    // The single `Machine` value serves as both `Machine` and `Host` for the SSH
                    // call.
                    var sshData = new WfParameterSSHDto
                    {
                        Script = dataVM.Script,
                        Machine = dataVM.Machine,
                        Host = dataVM.Machine,
                        Username = dataVM.User,
                        Password = dataVM.Password,
                        Certificate = dataVM.Certificate,
                        Passphrase = dataVM.Passphrase
                    };
                    result = await _parametersCompatibilityService.ExecuteSSHDTSCertificate(sshData);
                    results.Add(result);
                }
                else if (dataVM.ScriptType == ParameterDefaultValueScriptType.JavaScript)
                {
                    WfParameterJavaScriptDataSourceDto model = new WfParameterJavaScriptDataSourceDto()
                    {
                        Script = dataVM.Script,
                    };
                    // A key of 0 means success. Any other key keeps `result` empty and adds the
                    // message with an "Error:" prefix, so a Grid shows the error text joined with
                    // the other values.
                    KeyValuePair<int, string> resData = await ExecuteJavaScript(model);
                    if (resData.Key == 0)
                    {
                        result = resData.Value;
                        results.Add(result);
                    }
                    else
                    {
                        results.Add("Error:" + resData.Value);
                    }
                }
                else if (dataVM.ScriptType == ParameterDefaultValueScriptType.Python)
                {
                    var pythonDataSourceScript = new WfParameterPythonDataSourceDto()
                    {
                        Script = dataVM.Script,
                    };

                    // Python output goes only into `results` and leaves `result` empty, so just
                    // the Grid case can return it.
                    var pythonScriptResult = await this.ExecutePythonScript(pythonDataSourceScript);

                    if (pythonScriptResult.Key == 0)
                    {
                        results.Add(pythonScriptResult.Value);
                    }
                    else
                    {
                        results.Add("Error:" + pythonScriptResult.Value);
                    }
                }
                else if (dataVM.ScriptType == ParameterDefaultValueScriptType.WMI)
                {
                    var wmiscript = new WfParameterWMIDataSourceDto
                    {
                        Query = dataVM.Script,
                        Username = dataVM.User,
                        Password = dataVM.Password
                    };

                    // WMI rows fill only `results`, so only a Grid parameter gets them back.
                    results = await _parametersCompatibilityService.EvaluateWMIQueryToList(wmiscript);
                }
                else if (dataVM.ScriptType == ParameterDefaultValueScriptType.SQL)
                {
                    // SQL rows fill only `results`, like WMI, and are joined by the Grid case.
                    results = await _parametersCompatibilityService.EvaluateSQLParameter(dataVM.ConnectionString, dataVM.Script);
                }

                if (dataVM.ControlType == ParameterControlType.DateTimePicker)
                {
                    DateTime converterDate = new DateTime();
                    // The single result must match `dataVM.Format` exactly under the invariant
                    // culture; if it does not, the method falls through and returns empty.
                    if (DateTime.TryParseExact(result, dataVM.Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out converterDate))
                    {
                        return result;
                    }
                }
                else if (dataVM.ControlType == ParameterControlType.TimePicker)
                {
                    // Accepts H:mm or HH:mm with optional seconds on a 24-hour clock. For example,
                    // "9:05" and "12:30:45" match, while "24:00" and "9:5" do not.
                    Regex isTime = new Regex(@"^([0-1]?[0-9]|[2][0-3]):([0-5][0-9])(:[0-5][0-9])?$");
                    if (isTime.IsMatch(result))
                        return result;
                }
                else if (dataVM.ControlType == ParameterControlType.Grid)
                {
                    // Joins every collected value, including "Error:" entries, with the separator;
                    // for example, ["a","b"] with "," gives "a,b".
                    return string.Join(dataVM.Separator, results);
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("ParametersManagement.ExecuteParameterDefaultValueScript()", ex);
                // The exception is logged first and then passed on to the caller, so callers still
                // see the failure.
                throw ex;
            }
        }
        /// <summary>
        /// Fills a time-picker parameter's `DefaultValue` from its script, using the parameter's
        /// config entries. If scripting is not enabled, it leaves `DefaultValue` untouched.
        /// </summary>
        private async Task ConfigureTimePickerScriptDefaultValue(List<CVariableDto> globalVars,
            WorkflowParameterDto parameter)
        {
            var scriptData = new ParameterDefaultValueScriptVM();

            scriptData.ControlType = ParameterControlType.TimePicker;
            // The TimePicker branch checks the output with its own regex and does not read
            // `Format`.
            scriptData.Format = "hh:mm:ss";
            
            // The config value is compared in lower case, so "True" and "TRUE" also turn scripting
            // on.
            if (ParameterHelper.GetValueFromConfig(parameter, "ScriptEnabled").ToLower() == "true")
            {
                var scriptTypeTxt = ParameterHelper.GetValueFromConfig(parameter, "ScriptType");
                // `Enum.Parse` throws if the config text names no member of
                // `ParameterDefaultValueScriptType`.
                scriptData.ScriptType =
                    (ParameterDefaultValueScriptType)Enum.Parse(typeof(ParameterDefaultValueScriptType), scriptTypeTxt);
                scriptData.Machine = ParameterHelper.GetValueFromConfig(parameter, "ScriptMachine");
                scriptData.User = ParameterHelper.GetValueFromConfig(parameter, "ScriptUser");
                scriptData.Password = ParameterHelper.GetValueFromConfig(parameter, "ScriptPassword");
                scriptData.Script = ParameterHelper.GetValueFromConfig(parameter, "Script");
            }
            else
                return;

            // Global-variable references are replaced only after all four values are read, so each
            // of them, the script included, can use global variables.
            scriptData.Machine = ParameterHelper.ReplaceGVValues(scriptData.Machine, globalVars);
            scriptData.User = ParameterHelper.ReplaceGVValues(scriptData.User, globalVars);
            scriptData.Password = ParameterHelper.ReplaceGVValues(scriptData.Password, globalVars);
            scriptData.Script = ParameterHelper.ReplaceGVValues(scriptData.Script, globalVars);

            
            // Because `ControlType` is TimePicker, only a single result that passes the time regex
            // comes back; anything else comes back empty.
            var res = await ExecuteParameterDefaultValueScript(scriptData);

            if (string.IsNullOrWhiteSpace(res))
                res = new DateTime().ToString("hh:mm:ss", CultureInfo.InvariantCulture);
            parameter.DefaultValue = res;
        }
        /// <summary>
        /// Finds the SQL data source of a workflow parameter. If no row exists, reading `entity`
        /// throws, and the exception is logged and thrown again.
        /// </summary>
        public async Task<WfParameterSQLDataSourceDto> GetSQLDataSource(int paramId)
        {
            try
            {
                var entity = await _flowsterContext.WfParameterSqlDataSource.FirstOrDefaultAsync(a => a.IdWorkflowParameter == paramId);

                // The stored numeric ids are turned into enums by parsing their string form, so an
                // id of 2 becomes the member whose value is 2.
                return new WfParameterSQLDataSourceDto
                {
                    Command = entity.Command,
                    ConnectionString = entity.ConnectionString,
                    Custom_Control_Type = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), entity.IdControlType.ToString() ?? ""),
                    DataSource_Type = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), entity.IdDataSourceType.ToString() ?? ""),
                    ID_Control_Type = entity.IdControlType,
                    ID_DataSourceType = entity.IdDataSourceType,
                    ID_WorkflowParameter = entity.IdWorkflowParameter
                };
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("ParametersManagement.GetSQLDataSource()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the name/value map saved for a run by deserializing the `NameValueBinary` of its
        /// `ActionParameter` row.
        /// </summary>
        public async Task<Dictionary<string, object>> GetRunParameters(string wfGuid)
        {
            try
            {
                WfLog wfLog = await _flowsterContext.WfLog.FirstOrDefaultAsync(wl => wl.WfGuid == wfGuid);
                // A non-negative approval detail id means the parameters are stored under that
                // approval detail; otherwise they are found by the run guid itself.
                int? approvalDetailsId = wfLog.IdApprovalDetail;
                ActionParameter ap = new ActionParameter();
                if (approvalDetailsId.HasValue && approvalDetailsId.Value >= 0)
                {
                    ap = await _flowsterContext.ActionParameter.FirstOrDefaultAsync(x => x.IdApprovalDetail == approvalDetailsId.Value);
                }
                else
                {
                    ap = await _flowsterContext.ActionParameter.FirstOrDefaultAsync(x => x.Guid == wfGuid);
                }

                // If no log or parameter row is found, this dereference throws; the exception is
                // logged and thrown again rather than returning an empty map.
                return Serialization.DeserializeObject<Dictionary<string, object>>(ap.NameValueBinary);
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("ParametersManagement.GetRunParameters()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Get parameter binary array so we can use it in the nested executions and all the actions
        /// </summary>
        public async Task<byte[]> GetRunParametersBinary(string wfGuid)
        {
            try
            {
                // Chooses the `ActionParameter` row the same way `GetRunParameters` does, but
                // returns the raw bytes instead of deserializing them.
                WfLog wfLog = await _flowsterContext.WfLog.FirstOrDefaultAsync(wl => wl.WfGuid == wfGuid);
                if (wfLog.IdApprovalDetail != null && wfLog.IdApprovalDetail >= 0)
                {
                    ActionParameter ap = await _flowsterContext.ActionParameter.FirstOrDefaultAsync(x => x.IdApprovalDetail == wfLog.IdApprovalDetail.Value);
                    // A missing parameter row gives an empty array instead of an exception; a
                    // missing `WfLog` row still throws on the line above.
                    if (ap != null)
                        return ap.NameValueBinary.ToArray();
                    else
                        return new byte[] { };
                }
                else
                {
                    ActionParameter ap = await _flowsterContext.ActionParameter.FirstOrDefaultAsync(x => x.Guid == wfGuid);

                    if (ap != null)
                        return ap.NameValueBinary.ToArray();
                    else
                        return new byte[] { };
                }
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("ParametersManagement.GetRunParameters()", ex);
                throw ex;
            }
        }

        #region Workflow Parameters Groups

        /// <summary>
        /// Returns the group with this name in this workflow timestamp, or null if none matches.
        /// </summary>
        public async Task<WorkflowParameterGroupDto> GetWFParameterGroupWithName(int timestampId, string name)
        {
            var paramGrp = new WorkflowParameterGroupDto();

            try
            {
                // The projection comes before the filter, so the filter applies to the projected
                // DTO fields `IdWfTimestamp` and `Name`.
                return await _flowsterContext.WfParameterGroup.Select(wpg => new WorkflowParameterGroupDto()
                    {
                        Id = wpg.Id,
                        IdWfTimestamp = wpg.IdWfTimestamp,
                        Name = wpg.Name,
                        Description = wpg.Description,
                        Icon = wpg.Icon.ToArray(),
                        OrderIndex = wpg.OrderIndex
                    })
                    .FirstOrDefaultAsync(x => x.IdWfTimestamp == timestampId && x.Name == name);
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("ParamGroupsManagement.GetAllParameterGroupForName()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Adds a group at the end of its timestamp's order and returns true; any failure is thrown
        /// instead of returning false.
        /// </summary>
        public async Task<bool> CreateParameterGroup(WorkflowParameterGroupDto grp)
        {
            try
            {
                WfParameterGroup newParamGroup = new WfParameterGroup
                {
                    Name = grp.Name,
                    Description = grp.Description,
                    Icon = grp.Icon,
                    IdWfTimestamp = grp.IdWfTimestamp,
                    WfParameterGroupTranslations = grp.WfParameterGroupTranslations,
                    OrderIndex = _flowsterContext.WfParameterGroup.Count(x => x.IdWfTimestamp == grp.IdWfTimestamp) + 1
                };

                _flowsterContext.WfParameterGroup.Add(newParamGroup);
                await this._flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("ParamGroupsManagement.CreateParameterGroup()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the stored icon bytes; an unknown id makes `entity` null, so reading it throws.
        /// </summary>
        public async Task<byte[]> GetParameterGroupIconById(int id)
        {
            try
            {
                var entity = await _flowsterContext.WfParameterGroup.FirstOrDefaultAsync(a => a.Id == id);

                return entity.Icon;
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("ParamGroupsManagement.GetParameterGroupImageById()", ex);
                throw ex;
            }
        }

        #endregion

        #region Custom GUI
        /// <summary>
        /// Saves the custom GUI markup and width on the timestamp. It returns false when the
        /// timestamp does not exist, and the width defaults to 80 when not given.
        /// </summary>
        public async Task<bool> SaveParametersCustomGUI(int timestampId, string data, int guiWidth = 80)
        {
            try
            {
                var entity = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);

                if (entity != null)
                {
                    entity.CustomGui = data;
                    entity.Guiwidth = guiWidth;
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("ParamGroupsManagement.SaveParametersCustomGUI()", ex);
                throw ex;
            }

            return false;
        }

        /// <summary>
        /// Returns the timestamp's custom GUI, or an empty string when the timestamp does not
        /// exist.
        /// </summary>
        public async Task<string> GetParametersCustomGUI(int timestampId)
        {
            try
            {
                var entity = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);

                if (entity != null)
                {
                    return entity.CustomGui;
                }
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("ParamGroupsManagement.GetParametersCustomGUI()", ex);
                throw ex;
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets whether dependencies trigger on empty values. It returns true even when no
        /// timestamp matches, in which case nothing is saved.
        /// </summary>
        public async Task<bool> SetDependencyTriggerBehaviour(int timestampId, bool onEmpty)
        {
            try
            {
                var entity = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(r => r.Id == timestampId);
                if (entity != null)
                {
                    entity.TriggerDependencyOnEmpty = onEmpty;
                    await this._flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("Administration.SetDependencyTriggerBehaviour()", ex);
                throw ex;
            }
        }
        #endregion

        #region JS VARIABLES
        public async Task<List<JavascriptVariableDto>> GetJSVariablesForWorkflow(int timestampId)
        {
            try
            {
                // The rows are loaded with `ToListAsync` first and then mapped in memory to DTOs
                // holding only id, timestamp and name.
                var jsVars = (await _flowsterContext.JavascriptVariable.Where(x => x.IdTimestamp == timestampId).ToListAsync())
                        .Select(x => new JavascriptVariableDto()
                        {
                            Id = x.Id,
                            IdTimestamp = x.IdTimestamp,
                            Name = x.Name
                        });

                return jsVars.ToList();
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("Administration.GetJSVariablesForWorkflow()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the tracked entity when found; otherwise it returns a new empty
        /// `JavascriptVariable` instead of null, so callers must check its fields rather than test
        /// for null.
        /// </summary>
        public async Task<JavascriptVariable> GetJsVariableById(int varId)
        {
            try
            {
                JavascriptVariable javascriptVariable = await _flowsterContext.JavascriptVariable.Where(x => x.Id == varId).FirstOrDefaultAsync();
                if (javascriptVariable != null)
                {
                    return javascriptVariable;
                }
                return new JavascriptVariable();
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("Administration.GetJsVariableById()", ex);
                throw ex;
            }
        }

        public async Task<int> AddJsVariable(int timestampId, string name)
        {
            try
            {
                var jsVar = new JavascriptVariable()
                {
                    Name = name,
                    IdTimestamp = timestampId
                };

                _flowsterContext.JavascriptVariable.Add(jsVar);
                await this._flowsterContext.SaveChangesAsync();
                // `Id` is read after `SaveChangesAsync`, when Entity Framework has filled in the
                // key the database generated.
                return jsVar.Id;
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("Administration.AddJsVariable()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns true after removing and saving the variable, or false when no variable has this
        /// id.
        /// </summary>
        public async Task<bool> DeleteJsVariable(int idJsVar)
        {
            try
            {
                var jsVar = await _flowsterContext.JavascriptVariable.Where(x => x.Id == idJsVar).FirstOrDefaultAsync();
                if (jsVar != null)
                {
                    _flowsterContext.JavascriptVariable.Remove(jsVar);
                    await this._flowsterContext.SaveChangesAsync();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("Administration.DeleteJsVariable()", ex);
                throw ex;
            }
        }

        #endregion JS VARIABLES
    }
}
