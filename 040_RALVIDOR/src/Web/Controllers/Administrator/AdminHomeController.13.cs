/*
 * These actions turn the admin modal forms for workflow parameters into a saved parameter
 * definition, and they also preview script output. The modal forms cover grids fed by Python or
 * SQL, static object selectors, file browsers and terms of use. Each save action builds a fresh
 * WorkflowParameterEditVM and fills its Configs list with named entries. It then passes the model
 * to _tasksService.SaveWorkflowParameterValues and returns a data-source code on success or -1 on
 * failure. AddObjectSelectorCommonConfigs builds the part that all object selectors share, and
 * SaveObjectSelectorStatic extends it with values. PreviewScriptDefaultValue resolves variables
 * and encrypts the password, then dispatches by script type to the matching _tasksService execute
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DTO;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.EditParametersModals;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Web.Services;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Saves a Grid parameter whose rows come from a Python script, building every config entry
        /// from the posted modal. Returns the integer of DataSourceDropDownType.Python when the
        /// service reports success, otherwise -1, so the client has to treat -1 as the failure
        /// signal.
        /// </summary>
        public async Task<JsonResult> SaveGridFromPythonScript(GridParameterPythonScript modal)
        {
            // A new view model per request; the parameter is identified only by modal.Id, which
            // every config entry below repeats in IdWfParameter.
            var paramVM = new WorkflowParameterEditVM();
            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int) CustomControlTypeEnum.Grid;
            paramVM.DataSourceType = (int) DataSourceTypeEnum.Python;
            paramVM.Configs = new List<WfParameterConfigDto>();

            // The dropdown content is passed through as posted, and skipAddIfIsEmpty is false, so
            // the helper is not told to drop an empty value.
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, WfParameterConfigNamesEnum.DropDownListContent.ToString(),
                modal.DropDownListContent, skipAddIfIsEmpty: false);
            // HTML checkboxes post "on" when ticked and nothing when not, so the comparison yields
            // a bool that is stored as its string form, for example "True" when ticked and "False"
            // when absent.
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, WfParameterConfigNamesEnum.AllGridData.ToString(),
                (modal.AllGridData == "on").ToString(), skipAddIfIsEmpty: false);

            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, WfParameterConfigNamesEnum.AllowAddButton.ToString(),
                (modal.AllowAddButton == "on").ToString(), skipAddIfIsEmpty: false);
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id,
                WfParameterConfigNamesEnum.AllowRemoveButton.ToString(), (modal.AllowRemoveButton == "on").ToString(), skipAddIfIsEmpty: false);
            // Unlike the checkbox fields above, HasMultipleRowsInOneCell is converted with
            // ToString directly rather than compared with "on".
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id,
                WfParameterConfigNamesEnum.AllowMultipleRowsInOnCell.ToString(), modal.HasMultipleRowsInOneCell.ToString(), skipAddIfIsEmpty: false);
            // The separator is stored exactly as posted, including null, since no fallback is
            // applied here.
            var configValueSep = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.MatrixSeparator.ToString(),
                Value = modal.Separator
            };
            paramVM.Configs.Add(configValueSep);
            // The comparison with "on" always produces a non-null string, so the empty-string
            // fallback never takes effect.
            var configValueReadOnly = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.GridIsReadonly.ToString(),
                Value = ((modal.IsReadOnly == "on").ToString() ?? "")
            };
            paramVM.Configs.Add(configValueReadOnly);

            var configAutoSelect = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.GridAutoSelect.ToString(),
                Value = ((modal.AutoSelect == "on").ToString() ?? "")
            };
            paramVM.Configs.Add(configAutoSelect);

            var configMultiSelect = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.MultiSelect.ToString(),
                Value = ((modal.MultiSelect == "on").ToString() ?? "")
            };
            paramVM.Configs.Add(configMultiSelect);

            // Max and min row limits are packed into one value as "max;min", with a missing side
            // left empty: MaxRows "5" and MinRows null give "5;", and both null give ";".
            var configGridMaxRowsSelect = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.GridMaxNumberOfSelectedRows.ToString(),
                Value = (modal.MaxRows ?? string.Empty) + ";" + (modal.MinRows ?? string.Empty)
            };
            paramVM.Configs.Add(configGridMaxRowsSelect);

            var configGridColumns = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.GridColumns.ToString(),
                Value = modal.Columns
            };
            paramVM.Configs.Add(configGridColumns);
            // The script text is kept twice, once here as the MatrixValue config and once in the
            // Python data source below.
            var configGridValue = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.MatrixValue.ToString(),
                Value = modal.Script
            };
            paramVM.Configs.Add(configGridValue);

            // The Python data source carries the control and source types again alongside the
            // script, then is attached as the only entry in PythonDataSource.
            var paramPythonScript = new WfParameterPythonDataSourceDto()
            {
                Custom_Control_Type = CustomControlTypeEnum.Grid,
                DataSource_Type = DataSourceTypeEnum.Python,
                Script = modal.Script
            };
            paramVM.DataSourceType = (int) DataSourceTypeEnum.Python;
            paramVM.PythonDataSource = new List<WfParameterPythonDataSourceDto>() {paramPythonScript};

            // All configs and the data source go to the service in a single call; the boolean
            // result decides the JSON reply.
            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            if (result)
            {
                return Json((int) DataSourceDropDownType.Python);
            }
            else
            {
                return Json(-1);
            }
        }

        /// <summary>
        /// Saves a Grid parameter fed by an SQL command and follows the same steps as the Python
        /// variant. It differs in three places: DataSourceType is SQL, MatrixValue holds the SQL
        /// command, and an SQL data source carries the command and connection string. It returns
        /// DataSourceDropDownType.Database as an int on success, otherwise -1.
        /// </summary>
        public async Task<JsonResult> SaveGridFromSQL(GridParameterSQL modal)
        {
            var paramVM = new WorkflowParameterEditVM();
            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int) CustomControlTypeEnum.Grid;
            paramVM.DataSourceType = (int) DataSourceTypeEnum.SQL;
            paramVM.Configs = new List<WfParameterConfigDto>();
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, WfParameterConfigNamesEnum.DropDownListContent.ToString(),
                modal.DropDownListContent, skipAddIfIsEmpty: false);
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, WfParameterConfigNamesEnum.AllGridData.ToString(),
                (modal.AllGridData == "on").ToString(), skipAddIfIsEmpty: false);

            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, WfParameterConfigNamesEnum.AllowAddButton.ToString(),
                (modal.AllowAddButton == "on").ToString(), skipAddIfIsEmpty: false);
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id,
                WfParameterConfigNamesEnum.AllowRemoveButton.ToString(), (modal.AllowRemoveButton == "on").ToString(), skipAddIfIsEmpty: false);
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id,
                WfParameterConfigNamesEnum.AllowMultipleRowsInOnCell.ToString(), modal.HasMultipleRowsInOneCell.ToString(), skipAddIfIsEmpty: false);
            var configValueSep = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.MatrixSeparator.ToString(),
                Value = modal.Separator
            };
            paramVM.Configs.Add(configValueSep);
            var configValueReadOnly = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.GridIsReadonly.ToString(),
                Value = ((modal.IsReadOnly == "on").ToString() ?? "")
            };
            paramVM.Configs.Add(configValueReadOnly);

            var configAutoSelect = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.GridAutoSelect.ToString(),
                Value = ((modal.AutoSelect == "on").ToString() ?? "")
            };
            paramVM.Configs.Add(configAutoSelect);

            var configMultiSelect = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.MultiSelect.ToString(),
                Value = ((modal.MultiSelect == "on").ToString() ?? "")
            };
            paramVM.Configs.Add(configMultiSelect);

            // Same "max;min" packing as the Python grid: MaxRows null and MinRows "2" give ";2".
            var configGridMaxRowsSelect = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.GridMaxNumberOfSelectedRows.ToString(),
                Value = (modal.MaxRows??string.Empty) + ";"+ (modal.MinRows ?? string.Empty)
            };
            paramVM.Configs.Add(configGridMaxRowsSelect);

            var configGridColumns = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.GridColumns.ToString(),
                Value = modal.Columns
            };
            paramVM.Configs.Add(configGridColumns);
            // For SQL grids the MatrixValue config stores the command text rather than a script.
            var configGridValue = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.MatrixValue.ToString(),
                Value = modal.Command
            };
            paramVM.Configs.Add(configGridValue);

            // The connection string is taken as posted and is stored only in this data source, not
            // in the configs list.
            var paramSQL = new WfParameterSQLDataSourceDto()
            {
                Command = modal.Command,
                ConnectionString = modal.ConnectionString,
                Custom_Control_Type = CustomControlTypeEnum.Grid,
                DataSource_Type = DataSourceTypeEnum.SQL
            };

            paramVM.DataSourceType = (int) DataSourceTypeEnum.SQL;
            paramVM.SQLDataSource = new List<WfParameterSQLDataSourceDto>() {paramSQL};

            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            if (result)
            {
                return Json((int) DataSourceDropDownType.Database);
            }
            else
            {
                return Json(-1);
            }
        }

        /// <summary>
        /// Builds the view model that every object selector shares: a ComboBox with no data source,
        /// an empty Values list for callers to fill, and configs for separator, keep-selected,
        /// selection mode, duplicates, min/max, cross match and auto search. The returned model has
        /// not been saved yet; callers such as SaveObjectSelectorStatic add values and then save
        /// it.
        /// </summary>
        private WorkflowParameterEditVM AddObjectSelectorCommonConfigs(ObjectSelectorBaseVM modal)
        {
            var paramADUS = new WorkflowParameterEditVM();
            paramADUS.Values = new List<WfParameterValueDto>();
            paramADUS.SelectedParameterId = modal.Id;
            paramADUS.IdCustomControlType = (int) CustomControlTypeEnum.ComboBox;
            paramADUS.DataSourceType = (int) DataSourceTypeEnum.None;
            paramADUS.Configs = new List<WfParameterConfigDto>();
            // The Selection config is created here but is given its value and added to the list
            // only after the separator and keep-selected configs.
            var configSelection = new WfParameterConfigDto()
            {
                IdWfParameter = modal.Id,
                Name = WfParameterConfigNamesEnum.Selection.ToString()
            };
            // Picks which separator field applies by comparing modal.DataSourceType with "static"
            // case-insensitively. For example, "Static" uses DisplaySentValueSeparator, while any
            // other value or null uses DisplaySentValueSeparatorDataSource, and a null field
            // becomes "".
            var displaySeparatorvalue =  modal.DataSourceType?.ToLower() == DataSourceDropDownType.Static.ToString().ToLower() ? modal.DisplaySentValueSeparator ?? "" : modal.DisplaySentValueSeparatorDataSource ?? "";
            // Called without skipAddIfIsEmpty, so the helper's default handling of an empty
            // separator applies here, unlike the grid saves.
            ParameterHelper.AddNewConfigFromModalParameter(paramADUS, modal.Id, WfParameterConfigNamesEnum.DisplaySentValueSeparator.ToString(), displaySeparatorvalue);
            ParameterHelper.AddNewConfigFromModalParameter(paramADUS, modal.Id, WfParameterConfigNamesEnum.KeepSelectedItems.ToString(), (modal.HasKeepSelectedItems.ToString() ?? ""));

            // The selection mode is stored as the lowercase enum name, "multiple" or "single", and
            // the check below depends on that exact lowercase spelling.
            if (modal.HasMultipleSelection)
            {
                configSelection.Value = WfParameterConfigValueKeyEnum.Multiple.ToString().ToLower();
            }
            else
            {
                configSelection.Value = WfParameterConfigValueKeyEnum.Single.ToString().ToLower();
            }
            paramADUS.Configs.Add(configSelection);

            // AllowDuplicates and MinMax are written only for multiple selection; single-selection
            // parameters get neither config.
            if (configSelection.Value == WfParameterConfigValueKeyEnum.Multiple.ToString().ToLower())
            {

                // AllowDuplicatesValue is stored lowercased, so a boolean value becomes "true" or
                // "false".
                var configAPMinMax = new WfParameterConfigDto()
                {
                    IdWfParameter = modal.Id,
                    Name = WfParameterConfigNamesEnum.AllowDuplicates.ToString(),
                    Value = modal.AllowDuplicatesValue.ToString().ToLower()
                };
                paramADUS.Configs.Add(configAPMinMax);

                // Only positive bounds count. Min 2 and Max 5 give "2;5", Min 2 and Max 0 give
                // "2;", Min 0 and Max 5 give ";5", and both zero or below add no MinMax config.
                if (modal.MinValue > 0 && modal.MaxValue > 0)
                {
                    var configMinMax = new WfParameterConfigDto()
                    {
                        IdWfParameter = modal.Id,
                        Name = WfParameterConfigNamesEnum.MinMax.ToString(),
                        Value = modal.MinValue.ToString() + ";" + modal.MaxValue.ToString()
                    };
                    paramADUS.Configs.Add(configMinMax);
                }
                else if (modal.MinValue > 0 && !(modal.MaxValue > 0))
                {
                    var configMin = new WfParameterConfigDto()
                    {
                        IdWfParameter = modal.Id,
                        Name = WfParameterConfigNamesEnum.MinMax.ToString(),
                        Value = modal.MinValue.ToString() + ";"
                    };
                    paramADUS.Configs.Add(configMin);
                }
                else if (!(modal.MinValue > 0) && modal.MaxValue > 0)
                {
                    var configMax = new WfParameterConfigDto()
                    {
                        IdWfParameter = modal.Id,
                        Name = WfParameterConfigNamesEnum.MinMax.ToString(),
                        Value = ";" + modal.MaxValue.ToString()
                    };
                    paramADUS.Configs.Add(configMax);
                }
            }

            // CrossMatch and AutoSearch are written as "true" only when enabled; when disabled no
            // config is added, so absence means off.
            if (modal.HasCrossMatch)
            {
                ParameterHelper.AddNewConfigFromModalParameter(paramADUS, modal.Id, WfParameterConfigNamesEnum.CrossMatch.ToString(), "true");
            }

            if (modal.AutoSearchValue)
            {
                ParameterHelper.AddNewConfigFromModalParameter(paramADUS, modal.Id, WfParameterConfigNamesEnum.AutoSearch.ToString(), "true");
            }

            return paramADUS;
        }

        /// <summary>
        /// Saves an object selector whose choices are a fixed list typed in the modal, reusing the
        /// common configs and adding one value per posted item.
        /// </summary>
        public async Task<JsonResult> SaveObjectSelectorStatic(StaticObjectSelectorModal modal)
        {
            var paramADUS = AddObjectSelectorCommonConfigs(modal);

            // A null StaticItems list leaves Values empty and the parameter is still saved.
            if (modal.StaticItems != null)
            {
                foreach (var item in modal.StaticItems)
                {
                    // Each item arrives URL-encoded and is decoded as UTF-8, with the same decoded
                    // text used as both display and stored value: "New%20York" becomes "New York",
                    // and a "+" also decodes to a space.
                    var paramValue = new WfParameterValueDto()
                    {
                        DisplayValue = System.Web.HttpUtility.UrlDecode(item, System.Text.Encoding.UTF8),
                        Value = System.Web.HttpUtility.UrlDecode(item, System.Text.Encoding.UTF8)
                    };

                    paramADUS.Values.Add(paramValue);
                }
            }

            var result = await _tasksService.SaveWorkflowParameterValues(paramADUS);
            if (result)
            {
                // The enum itself is returned rather than its int, so what the client receives
                // depends on how the JSON serializer writes enums.
                return Json(DataSourceDropDownType.Static);
            }
            else
            {
                return Json(-1);
            }
        }

        /// <summary>
        /// Saves a FileBrowser parameter, which has no values and at most one config, so the other
        /// settings in the form are not stored by this action.
        /// </summary>
        public async Task<JsonResult> SaveFileBrowserParameter(FileBrowserVM modal)
        {
            var paramFileBrowser = new WorkflowParameterEditVM();
            paramFileBrowser.Values = new List<WfParameterValueDto>();
            paramFileBrowser.SelectedParameterId = modal.Id;
            paramFileBrowser.IdCustomControlType = (int) CustomControlTypeEnum.FileBrowser;
            paramFileBrowser.Configs = new List<WfParameterConfigDto>();

            // UploadFromStartTask is recorded as "true" only when the option is set; otherwise no
            // config is written.
            if (modal.HasOnStartTaskUpload)
            {
                ParameterHelper.AddNewConfigFromModalParameter(paramFileBrowser, modal.Id, WfParameterConfigNamesEnum.UploadFromStartTask.ToString(), "true");
            }

            var result = await _tasksService.SaveWorkflowParameterValues(paramFileBrowser);
            if (result)
            {
                return Json((int) DataSourceDropDownType.FileBrowser);
            }
            else
            {
                return Json(-1);
            }
        }

        /// <summary>
        /// Saves a TermsOfUse parameter whose only config is the message text, and returns the
        /// FileBrowser dropdown code on success or -1 on failure.
        /// </summary>
        public async Task<JsonResult> SaveTermsOfUse(TermsOfUseVM modal)
        {
            var paramTermsOfUse = new WorkflowParameterEditVM();
            paramTermsOfUse.IdCustomControlType = (int) CustomControlTypeEnum.TermsOfUse;
            paramTermsOfUse.SelectedParameterId = modal.Id;
            paramTermsOfUse.DataSourceType = (int) DataSourceTypeEnum.None;

            paramTermsOfUse.Configs = new List<WfParameterConfigDto>();

            // The message is HTML-encoded before storage, so "<b>Agree</b>" is saved as
            // "&lt;b&gt;Agree&lt;/b&gt;" and any reader must decode it to show markup. No
            // IdWfParameter is set on this config.
            var configMessage = new WfParameterConfigDto()
            {
                Name = WfParameterConfigNamesEnum.Message.ToString(),
                Value = System.Web.HttpUtility.HtmlEncode(modal.Message)
            };
            paramTermsOfUse.Configs.Add(configMessage);

            var result = await _tasksService.SaveWorkflowParameterValues(paramTermsOfUse);

            if (result)
            {
                return Json((int) DataSourceDropDownType.FileBrowser);
            }
            else
            {
                return Json(-1);
            }
        }

        /// <summary>
        /// Runs a script once to produce a preview value for a dropdown parameter. It compares type
        /// case-insensitively against the AdministrationParameterType names and calls the matching
        /// _tasksService execute method. PowerShell, SSH, WMI and SQL output lines are joined with
        /// separator, while JavaScript and Python return a single string. An unrecognised type runs
        /// nothing and returns "".
        /// </summary>
        private async Task<string> GetScriptDropDownValue(string script, string type, string user, string machine, string password, string separator = ":", string connectionString = "", bool interactivity = false, string certificate = "", string certificateVariable = "", string passphrase = "")
        {
            type = type.ToLower();
            string defaultScriptValue = "";
            // User, machine, password, script and connection string all go through
            // ReplaceGVariables first, so global-variable placeholders in any of them are resolved
            // before execution.
            user = await ReplaceGVariables(user);
            machine = await ReplaceGVariables(machine);
            password = await ReplaceGVariables(password);
            // The resolved password is AES-encrypted before it is placed in any data source, with
            // null treated as "". The services therefore receive ciphertext, never the plain
            // password.
            password = Encrypt.WithAES(password ?? "", Globals.GetString(Globals.lsb));

            script = await ReplaceGVariables(script);
            connectionString = await ReplaceGVariables(connectionString);

            if (type == RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.PowerShell.ToString().ToLower())
            {
                var psDataSource = new WfParameterPowershellDto()
                {
                    Servername = machine,
                    Script = script,
                    Password = password,
                    Username = user
                };

                var result = await _tasksService.ExecutePSDTS(psDataSource);
                // The result lines are joined with the chosen separator; with the default ":" the
                // lines "a" and "b" become "a:b".
                defaultScriptValue = string.Join(separator, result);
            }
            else if (type == RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.SSH.ToString().ToLower())
            {
                // SSH sets both Machine and Host to the same resolved machine name.
                var sshDataSource = new WfParameterSSHDto()
                {
                    Machine = machine,
                    Script = script,
                    Password =  password,
                    Host = machine,
                    Username = user,
                    Interactivity = interactivity
                };
                
                // A certificate is attached only for non-interactive sessions. A named variable
                // takes precedence: "MyCert" is wrapped as "%#MyCert#%" and resolved through
                // ReplaceGVariables, otherwise the raw certificate text is used.
                if (!interactivity)
                {
                    if (!string.IsNullOrWhiteSpace(certificateVariable))
                    {
                        sshDataSource.Certificate = await ReplaceGVariables("%#" + certificateVariable + "#%");
                    }
                    else
                    {
                        sshDataSource.Certificate = certificate;
                    }
                   
                }

                // The passphrase is set in every case, interactive or not, and is passed on
                // without variable replacement.
                sshDataSource.Passphrase = passphrase;


                var result = await _tasksService.ExecuteSSHDTS(sshDataSource);
                defaultScriptValue = string.Join(separator, result);
            }
            else if (type == RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.WMI.ToString().ToLower())
            {
                var wmiDataSource = new WfParameterWMIDataSourceDto()
                {
                    Machine = machine,
                    Password = password,
                    Query = script,
                    Username = user
                };
                
                var result = await _tasksService.ExecuteWMIDTS(wmiDataSource);
                defaultScriptValue = string.Join(separator, result);
            }
            else if (type == RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.SQL.ToString().ToLower())
            {
                // SQL uses the resolved connection string; user, machine and password are prepared
                // above but not used by this branch.
                var sqlDataSource = new WfParameterSQLDataSourceDto()
                {
                    Command = script,
                    ConnectionString = connectionString,
                };

                var result = await _tasksService.ExecuteSQLDTS(sqlDataSource);
                defaultScriptValue = string.Join(separator, result);
            }
            else if (type == RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.JavaScript.ToString().ToLower())
            {
                var jsDataSource = new WfParameterJavaScriptDataSourceDto()
                {
                    Script = script,
                };

                var result = await _tasksService.ExecuteJavaScript(jsDataSource);
                // A Key of 0 marks success and the output is returned as is; any other key returns
                // the output prefixed with "Error:", so the preview shows the failure text rather
                // than an exception.
                if (result.Key == 0)
                {
                    defaultScriptValue = result.Value;
                }
                else
                {
                    defaultScriptValue = "Error:" + result.Value;
                }
            }
            else if (type == RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.Python.ToString().ToLower())
            {
                var pyDataSource = new WfParameterPythonDataSourceDto()
                {
                    Script = script,
                };

                var result = await _tasksService.ExecutePythonScript(pyDataSource);
                if (result.Key == 0)
                {
                    defaultScriptValue = result.Value;
                }
                else
                {
                    defaultScriptValue = "Error:" + result.Value;
                }
            }

            return defaultScriptValue;
        }

        /// <summary>
        /// Runs a script to get a single default value for a non-dropdown parameter. Only
        /// PowerShell, SSH and JavaScript are handled. PowerShell and SSH take the first output
        /// line, or "" when there is none, and any other type yields "".
        /// </summary>
        private async Task<string> GetDateDefaultValue(string script, string type, string user, string machine, string password)
        {
            type = type.ToLower();
            string defaultDateValue = "";
            user = await ReplaceGVariables(user);
            machine = await ReplaceGVariables(machine);
            password = await ReplaceGVariables(password);
            password = Encrypt.WithAES(password ?? "", Globals.GetString(Globals.lsb));

            script = await ReplaceGVariables(script);

            if (type == RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.PowerShell.ToString().ToLower())
            {
                var psDataSource = new WfParameterPowershellDto()
                {
                    Servername = machine,
                    Script = script,
                    Password = password,
                    Username = user
                };

                var result = await _tasksService.ExecutePSDTS(psDataSource);
                defaultDateValue = result.FirstOrDefault() ?? "";
            }
            else if (type == RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.SSH.ToString().ToLower())
            {
                // Unlike the dropdown preview, this SSH request sets no interactivity, certificate
                // or passphrase.
                var sshDataSource = new WfParameterSSHDto()
                {
                    Machine = machine,
                    Script = script,
                    Password = password,
                    Host = machine,
                    Username = user
                };

                var result = await _tasksService.ExecuteSSHDTS(sshDataSource);
                defaultDateValue = result.FirstOrDefault() ?? "";
            }
            else if (type == RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.JavaScript.ToString().ToLower())
            {
                var jsDataSource = new WfParameterJavaScriptDataSourceDto()
                {
                    Script = script,
                };

                // A JavaScript failure, meaning a non-zero Key, leaves the value as "" instead of
                // returning the error text.
                var result = await _tasksService.ExecuteJavaScript(jsDataSource);
                if (result.Key == 0)
                {
                    defaultDateValue = result.Value;
                }
            }

            return defaultDateValue;
        }

        /// <summary>
        /// Endpoint that lets the parameter editor try a script and see its output before saving.
        /// When isDropDown is false it returns one default value; otherwise it returns the joined
        /// dropdown list.
        /// </summary>
        public async Task<JsonResult> PreviewScriptDefaultValue(string script, string type, string user, string machine, string password, bool isDropDown = false, string separator = ":", string connectionString = "", bool interactivity = false, string certificate = "", string certificateVariable = "", string passphrase = "")
        {
            if (!isDropDown)
            {
                // A null type falls back to PowerShell, and a null user or machine becomes "". The
                // password is passed on as given and gets its null fallback inside the helper.
                var defaultDateValue = await GetDateDefaultValue(script, type?.ToLower() ?? RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.PowerShell.ToString().ToLower(), user ?? "", machine ?? "", password);
                return Json(defaultDateValue);
            }

            // The dropdown path forwards the extra SQL, SSH and separator arguments, which the
            // single-value path does not accept.
            var defaultStringValue = await GetScriptDropDownValue(script, type?.ToLower() ?? RALVIDOR.Flowster.Web.Models.Administrator.AdministrationParameterType.PowerShell.ToString().ToLower(), user ?? "", machine ?? "", password, separator, connectionString, interactivity, certificate, certificateVariable, passphrase);
            return Json(defaultStringValue);
        }
    }
}
