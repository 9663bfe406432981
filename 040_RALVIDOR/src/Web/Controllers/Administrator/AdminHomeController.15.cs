/*
 * Handles admin JSON actions for configuring workflow parameters. It saves and test-runs
 * object-selector data sources (Python, WMI), builds combo-box configs and values, and stores or
 * reads a parameter's preselection from static values, PowerShell, Active Directory, WMI,
 * JavaScript, Python, SSH or a database. Each action builds a DTO or view model from the posted
 * modal, hands it to _tasksService, and returns either a short marker for the client or the
 * service result. Before test runs, ReplaceGVariables swaps %#Name#% and %#Name.Attribute#%
 * placeholders for global variable values fetched through _gvService. Passwords saved into
 * PowerShell, WMI and SSH preselections go through Encrypt.WithAES, and GetPreselection reverses
 * this with the same key expression, so both sides must keep using Globals.GetString(Globals.lsb).
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.EditParametersModals;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        #region Actions

        /// <summary>
        /// Resolves global variables in the script, runs it through the tasks service, and splits
        /// the returned text into the list of selectable objects.
        /// </summary>
        public async Task<JsonResult> ExecuteObjectSelectorPython(PythonScriptObjectSelector modal)
        {
            WfParameterPythonDataSourceDto pythonDataSource = new WfParameterPythonDataSourceDto
            {
                Script = await ReplaceGVariables(modal.PythonScript),
            };
            var result = await _tasksService.ExecutePythonScript(pythonDataSource);
            // Splitting on the user-chosen separator with RemoveEmptyEntries drops blanks. For
            // example, "a|b||c" with separator "|" gives ["a","b","c"].
            var stringArray = result.Value.Split(modal.PYSeparator, StringSplitOptions.RemoveEmptyEntries);
            return new JsonResult(stringArray);
        }

        /* OBJECT SELECT WMI */
        public async Task<JsonResult> SaveObjectSelectorWMI(WMIObjectSelector modal)
        {
            // Starts from the parameter view model holding the settings shared by all object
            // selectors, then attaches a single WMI data source to it.
            var paramADUS = AddObjectSelectorCommonConfigs(modal);
            var dataSourceItem = new WfParameterWMIDataSourceDto();
            dataSourceItem.Query = modal.WMICommand;
            dataSourceItem.Machine = modal.WMIMachine;
            dataSourceItem.Username = modal.WMIUsername;
            dataSourceItem.Password = modal.WMIPassword;
            // The item is always marked as a ComboBox fed by WMI. The parameter's own
            // DataSourceType is set to match below, so both levels agree.
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.WMI;
            paramADUS.DataSourceType = (int)DataSourceTypeEnum.WMI;
            paramADUS.WMIDataSource = new List<WfParameterWMIDataSourceDto>();
            paramADUS.WMIDataSource.Add(dataSourceItem);
            var result = await _tasksService.SaveWorkflowParameterValues(paramADUS);
            // The client tells the outcome apart by the enum value: Unknown on a failed save, WMI
            // on success.
            if (!result)
            {
                return new JsonResult(DataSourceDropDownType.Unknown);
            }
            return new JsonResult(DataSourceDropDownType.WMI);
        }

        /// <summary>
        /// Test-runs a WMI query without saving it. Global variables are expanded in all four
        /// fields, the password included, so a %#Name#% placeholder may stand in for credentials.
        /// No quote doubling is applied, because addDoubleQuotes keeps its default of false.
        /// </summary>
        public async Task<JsonResult> ExecuteObjectSelectorWMI(WMIObjectSelector modal)
        {
            WfParameterWMIDataSourceDto wmiDataSource = new WfParameterWMIDataSourceDto
            {
                Machine = await ReplaceGVariables(modal.WMIMachine),
                Query = await ReplaceGVariables(modal.WMICommand),
                Password = await ReplaceGVariables(modal.WMIPassword),
                Username = await ReplaceGVariables(modal.WMIUsername),
            };

            var result = await _tasksService.ExecuteWMIDTS(wmiDataSource);
            return new JsonResult(result);
        }

        /* END OBJECT SELECT WMI */

        #endregion Actions

        #region Methods

        public async Task<JsonResult> GetSelectedParameterDataSourceName(int id)
        {
            // Returns whatever the service reports as the selected data source name for the
            // parameter id, unchanged.
            var selectedValue = await _tasksService.GetSelectedParameterDataSourceName(id);
            return new JsonResult(selectedValue);
        }

        /// <summary>
        /// Replaces paramVM.Configs with a fresh list. It always adds IsComboBox and
        /// HasDistinctValues, and adds min/max selection counts only in list-view mode. Example:
        /// HasListView true, MinNumber "2", MaxNumber "abc" gives IsComboBox "false",
        /// configMinListSelect "2", and no max entry. The failed conversion of "abc" is swallowed
        /// by the empty catch.
        /// </summary>
        public WorkflowParameterEditVM EditComboConfigs(int idParameter, WorkflowParameterEditVM paramVM, EditParameterBase sourceValues)
        {
            paramVM.Configs = new List<WfParameterConfigDto>();
            WfParameterConfigDto property = new WfParameterConfigDto
            {
                IdWfParameter = idParameter,
                Name = "IsComboBox",
                Value = (!sourceValues.HasListView).ToString().ToLower()
            };
            paramVM.Configs.Add(property);
            WfParameterConfigDto hasDistinctConfig = new WfParameterConfigDto
            {
                IdWfParameter = idParameter,
                Name = "HasDistinctValues",
                Value = sourceValues.HasDistinctValues ? "true" : "false"
            };
            paramVM.Configs.Add(hasDistinctConfig);

            if (sourceValues.HasListView)
            {
                try
                {
                    // Convert.ToInt32 on a null string yields 0, so a missing minimum is skipped
                    // like a zero or negative one. Non-numeric text throws and is skipped by the
                    // catch.
                    if (Convert.ToInt32(sourceValues.MinNumber) > 0)
                    {
                        WfParameterConfigDto minNumberConfig = new WfParameterConfigDto
                        {
                            IdWfParameter = idParameter,
                            Name = "configMinListSelect",
                            Value = sourceValues.MinNumber
                        };
                        paramVM.Configs.Add(minNumberConfig);
                    }
                }
                catch
                {
                }
                try
                {
                    // Same rule as the minimum: only a positive, parseable maximum produces a
                    // configMaxListSelect entry.
                    if (Convert.ToInt32(sourceValues.MaxNumber) > 0)
                    {
                        WfParameterConfigDto maxNumberConfig = new WfParameterConfigDto
                        {
                            IdWfParameter = idParameter,
                            Name = "configMaxListSelect",
                            Value = sourceValues.MaxNumber
                        };
                        paramVM.Configs.Add(maxNumberConfig);
                    }
                }
                catch
                {
                }
            }
            return paramVM;
        }

        /// <summary>
        /// Stores the raw DisplayValues string as the default of a Static preselection. The client
        /// gets "custom_values" on success, while GetPreselectionType reports this same type as
        /// "staticpreselection".
        /// </summary>
        public async Task<JsonResult> SavePreselectionCustomValues(FromCustomValues modal)
        {
            var preselectionVM = new PreselectionVM
            {
                Id = modal.Id,
                Type = PreselectionType.Static,
            };
            var displayContent = modal.DisplayValues;

            preselectionVM.DefaultValue = displayContent;

            var result = await _tasksService.SavePreselection(preselectionVM);
            if (result) return new JsonResult("custom_values");
            return new JsonResult("none");
        }

        public async Task<JsonResult> SavePreselectionFromPowershell(FromPowerShellVM modal)
        {
            // Null text fields become empty strings before saving. The password is stored
            // encrypted, and GetPreselection decrypts it when asked for the Powershell type.
            var preselectionVM = new PreselectionVM
            {
                Id = modal.Id,
                Type = PreselectionType.Powershell,
                PSMachine = modal.Machine ?? "",
                PSPassword = Encrypt.WithAES(modal.Password, Globals.GetString(Globals.lsb)),
                PSText = modal.Script ?? "",
                PSUsername = modal.Username ?? "",
            };

            var result = await _tasksService.SavePreselection(preselectionVM);
            if (result) return new JsonResult("powershell");
            return new JsonResult("none");
        }

        public async Task<JsonResult> SavePreselectionFromActiveDirectory(FromActiveDirectory modal)
        {
            // The LDAP path, filter and attribute are stored as given, with null turned into
            // empty, and no global-variable expansion happens at save time.
            var preselectionVM = new PreselectionVM
            {
                Id = modal.Id,
                Type = PreselectionType.ActiveDirectory,
                ADAttribute = modal.AttributeName ?? "",
                ADFilter = modal.AdFilter ?? "",
                ADLdap = modal.LDAP ?? "",
            };

            var result = await _tasksService.SavePreselection(preselectionVM);
            if (result) return new JsonResult("ad");
            return new JsonResult("none");
        }

        /// <summary>
        /// Resets the preselection by saving type None. The client always receives "none", whatever
        /// the save result.
        /// </summary>
        public async Task<JsonResult> ClearPreselection(int id)
        {
            var preselectionVM = new PreselectionVM
            {
                Id = id,
                Type = PreselectionType.None,
            };
            var result = await _tasksService.SavePreselection(preselectionVM);
            return new JsonResult("none");
        }

        /// <summary>
        /// Maps the stored preselection type to the marker string the client uses to pick a tab.
        /// Any type not listed falls through to "none".
        /// </summary>
        public async Task<JsonResult> GetPreselectionType(int id)
        {
            var preselection = await _tasksService.GetPreselection(id);
            if (preselection.Type == PreselectionType.None)
            {
                return new JsonResult("none");
            }
            if (preselection.Type == PreselectionType.Static)
            {
                return new JsonResult("staticpreselection");
            }
            if (preselection.Type == PreselectionType.Database)
            {
                return new JsonResult("sqlserver");
            }
            if (preselection.Type == PreselectionType.Powershell)
            {
                return new JsonResult("powershell");
            }
            if (preselection.Type == PreselectionType.ActiveDirectory)
            {
                return new JsonResult("ad");
            }
            if (preselection.Type == PreselectionType.WMI)
            {
                return new JsonResult("wmi");
            }
            if (preselection.Type == PreselectionType.SSH)
            {
                return new JsonResult("ssh");
            }
            if (preselection.Type == PreselectionType.JavaScript)
            {
                return new JsonResult("javascript");
            }
            if (preselection.Type == PreselectionType.Python)
            {
                return new JsonResult("python");
            }
            return new JsonResult("none");
        }

        /// <summary>
        /// Returns the preselection only when its stored type equals the requested numeric type,
        /// otherwise an empty string. The client can therefore ask per tab and get data only for
        /// the active kind.
        /// </summary>
        public async Task<JsonResult> GetPreselection(int id, int type)
        {
            var preselection = await _tasksService.GetPreselection(id);
            if ((int)preselection.Type != type)
            {
                return new JsonResult("");
            }
            // Only the password of the matching kind is decrypted, reversing the Encrypt.WithAES
            // call made when it was saved.
            if (preselection.Type == PreselectionType.Powershell)
            {
                preselection.PSPassword = Decrypt.WithAES(preselection.PSPassword, Globals.GetString(Globals.lsb));
            }
            else if (preselection.Type == PreselectionType.SSH)
            {
                preselection.SSHPassword = Decrypt.WithAES(preselection.SSHPassword, Globals.GetString(Globals.lsb));
            }
            else if (preselection.Type == PreselectionType.WMI)
            {
                preselection.WMIPassword = Decrypt.WithAES(preselection.WMIPassword, Globals.GetString(Globals.lsb));
            }
            return new JsonResult(preselection);
        }

        public async Task<JsonResult> SavePreselectionFromWMI(FromWMIVM modal)
        {
            // Same shape as the PowerShell save: empty strings for null text and an encrypted
            // password, under the WMI marker.
            var preselectionVM = new PreselectionVM
            {
                Id = modal.Id,
                Type = PreselectionType.WMI,
                WMIMachine = modal.Machine ?? "",
                WMIPassword = Encrypt.WithAES(modal.Password, Globals.GetString(Globals.lsb)),
                WMIScript = modal.Script ?? "",
                WMIUser = modal.Username ?? "",
            };

            var result = await _tasksService.SavePreselection(preselectionVM);
            if (result) return new JsonResult("wmi");
            return new JsonResult("none");
        }

        public async Task<JsonResult> SavePreselectionFromJavaScript(FromJavaScriptVM modal)
        {
            // The script is stored exactly as posted, with no null coalescing or variable
            // expansion.
            var preselectionVM = new PreselectionVM
            {
                Id = modal.Id,
                Type = PreselectionType.JavaScript,
                JSScript = modal.Script,
            };

            var result = await _tasksService.SavePreselection(preselectionVM);
            if (result) return new JsonResult("javascript");
            return new JsonResult("none");
        }

        public async Task<JsonResult> SavePreselectionFromPythonScript(FromPythonScriptVM modal)
        {
            // Same as the JavaScript save, but under the Python type and marker.
            var preselectionVM = new PreselectionVM
            {
                Id = modal.Id,
                Type = PreselectionType.Python,
                PyScript = modal.Script,
            };

            var result = await _tasksService.SavePreselection(preselectionVM);
            if (result) return new JsonResult("python");
            return new JsonResult("none");
        }

        public async Task<JsonResult> SavePreselectionFromSSH(FromSSHVM modal)
        {
            // Builds the SSH preselection with an encrypted password first. The non-interactive
            // branch below may overwrite SSHPassword.
            var preselectionVM = new PreselectionVM
            {
                Id = modal.Id,
                Type = PreselectionType.SSH,
                SSHMachine = modal.Machine ?? "",
                SSHPassword = Encrypt.WithAES(modal.Password, Globals.GetString(Globals.lsb)),
                SSHScript = modal.Script ?? "",
                SSHUsername = modal.Username ?? "",
            };
            // In non-interactive mode with a certificate, SSHPassword holds the encrypted
            // passphrase (empty if none) instead of the login password. A certificate file wins
            // over a global-variable certificate. With neither, the password is kept.
            if (!modal.HasInteractivity)
            {
                if (!string.IsNullOrWhiteSpace(modal.CertificateFile))
                {
                    preselectionVM.SSHCertificate = modal.CertificateFile;
                    preselectionVM.SSHPassword = Encrypt.WithAES((modal.Passphrase ?? string.Empty), Globals.GetString(Globals.lsb));
                }
                else if (!string.IsNullOrWhiteSpace(modal.GlobalVariableCertificate))
                {
                    // A global-variable certificate is resolved now, at save time, by wrapping the
                    // variable name in the %#…#% placeholder markers.
                    preselectionVM.SSHCertificate = await ReplaceGVariables("%#" + modal.GlobalVariableCertificate + "#%");
                    preselectionVM.SSHPassword = Encrypt.WithAES((modal.Passphrase ?? string.Empty), Globals.GetString(Globals.lsb));
                }
            }
            // Guarantees a non-null certificate string even when no certificate branch ran.
            if (preselectionVM.SSHCertificate == null)
            {
                preselectionVM.SSHCertificate = string.Empty;
            }
            // Interactivity is stored as the lowercase string "true" or "false".
            preselectionVM.SSHInteractivity = modal.HasInteractivity.ToString().ToLower();

            var result = await _tasksService.SavePreselection(preselectionVM);
            if (result) return new JsonResult("ssh");
            return new JsonResult("none");
        }

        public async Task<JsonResult> SavePreselectionFromDatabase(FromDatabaseVM modal)
        {
            // Stored under the Database type, which GetPreselectionType reports as "sqlserver",
            // the same marker returned here.
            var preselectionVM = new PreselectionVM
            {
                Id = modal.Id,
                Type = PreselectionType.Database,
                DBCommand = modal.Script ?? "",
                DBConnection = modal.ConnectionString ?? "",
            };

            var result = await _tasksService.SavePreselection(preselectionVM);
            if (result) return new JsonResult("sqlserver");
            return new JsonResult("none");
        }

        /// <summary>
        /// Saves a static combo box with no data source. The combo configs come from
        /// EditComboConfigs, and the values are parsed from DisplayValues in the form
        /// "[display;value],[display;value]".
        /// </summary>
        public async Task<JsonResult> SaveComboboxValues(FromCustomValues modal)
        {
            var paramVM = new WorkflowParameterEditVM();
            paramVM = EditComboConfigs(modal.Id, paramVM, modal);

            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.ComboBox;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.None;
            paramVM.Values = new List<WfParameterValueDto>();
            if (modal.DisplayValues != null)
            {
                // Example: "[Red;1],[Blue;2]" splits into "[Red;1]" and "[Blue;2]", and each
                // becomes DisplayValue "Red"/"Blue" with Value "1"/"2". A comma inside a display
                // text would split that entry apart.
                string[] displays = modal.DisplayValues.Split(",", StringSplitOptions.RemoveEmptyEntries);
                List<WfParameterValueDto> values = new List<WfParameterValueDto>();
                foreach (string display in displays)
                {
                    try
                    {
                        // Every "[" in the display part and every "]" in the value part is
                        // removed. An entry with no ";" throws on index 1 and is skipped by the
                        // empty catch.
                        string displayValue = display.Split(";", StringSplitOptions.None)[0].Replace("[", "");
                        string sentValue = display.Split(";", StringSplitOptions.None)[1].Replace("]", "");
                        WfParameterValueDto param = new WfParameterValueDto
                        {
                            DisplayValue = displayValue,
                            Value = sentValue,
                            IdWfParameter = modal.Id,
                        };
                        values.Add(param);
                    }
                    catch
                    {
                    }
                }
                paramVM.Values.AddRange(values);
            }

            // The client receives 1 on success and -1 on failure.
            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);
            if (result)
            {
                return new JsonResult(1);
            }

            return new JsonResult(-1);
        }

        /// <summary>
        /// Expands %#Name#% and %#Name.Attribute#% placeholders with global variable values. With
        /// addDoubleQuotes, every " in a substituted value becomes "" (a"b becomes a""b) so values
        /// can sit inside double-quoted script strings. Any exception returns the field as far as
        /// it had been substituted, because field is reassigned in place.
        /// </summary>
        private async Task<string> ReplaceGVariables(string field, bool addDoubleQuotes = false)
        {
            try
            {
                if (field == null)
                {
                    return string.Empty;
                }
                // The lazy .*? stops at the first #%, so "%#A#% and %#B#%" yields two matches
                // rather than one spanning both.
                var pattern = @"%#(.*?)#%";
                var results = Regex.Matches(field, pattern);
                var gvNames = new List<string>();
                foreach (var result in results)
                {
                    // The variable name is the text before the first dot with the markers
                    // stripped. "%#Srv.Host#%" splits to "%#Srv" and "Host#%", giving "Srv";
                    // "%#Srv#%" has no dot and also gives "Srv".
                    string gvName = result.ToString().Split(".", StringSplitOptions.RemoveEmptyEntries)[0].Replace("%#", "").Replace("#%", "");
                    gvNames.Add(gvName);
                }
                if (gvNames.Count > 0)
                {
                    // Only variables the service returns are substituted. Placeholders naming
                    // unknown variables stay in the text unchanged.
                    var listGVS = await _gvService.GetGlobalVariablesByNames(gvNames);
                    foreach (CVariableDto gv in listGVS)
                    {
                        string gvName = gv.Name;
                        string gvValue = gv.Value;
                        var attributes = gv.Attributes;
                        if (gv.Type == GlobalVariableType.Password)
                        {
                            try
                            {
                                // Password-type values are decrypted. If decryption throws, the
                                // stored value is used as is.
                                gvValue = Decrypt.WithAES(gv.Value, Globals.GetString(Globals.lsb));
                            }
                            catch (Exception e)
                            {
                                gvValue = gv.Value;
                            }
                        }
                        if (addDoubleQuotes)
                        {
                            gvValue = gvValue.Replace("\"", "\"\"");
                        }
                        // The plain placeholder is replaced first. The attribute loop then
                        // replaces each %#Name.Attribute#% form with that attribute's value.
                        field = field.Replace("%#" + gvName + "#%", gvValue);
                        var gvAttributes = gv.Attributes;
                        foreach (var attribute in gvAttributes)
                        {
                            if (attribute.Type == GlobalVariableType.Password)
                            {
                                try
                                {
                                    // Attribute values are decrypted in place on the returned DTO.
                                    // On failure the stored value is left unchanged.
                                    attribute.Value = Decrypt.WithAES(attribute.Value, Globals.GetString(Globals.lsb));
                                }
                                catch (Exception e)
                                {
                                }
                            }

                            if (addDoubleQuotes)
                            {
                                attribute.Value = attribute.Value.Replace("\"", "\"\"");
                            }

                            field = field.Replace("%#" + gvName + "." + attribute.Name + "#%", attribute.Value);
                        }
                    }
                }
                return field;
            }
            catch
            {
                return field ?? "";
            }
        }

        /// <summary>
        /// Test-runs JavaScript with global variables expanded and quotes doubled. Any exception is
        /// logged with the request context, and an empty string is returned to the client.
        /// </summary>
        public async Task<JsonResult> ExecuteJavaScript(FromJavaScriptVM modal)
        {
            try
            {
                WfParameterJavaScriptDataSourceDto jsDataSource = new WfParameterJavaScriptDataSourceDto
                {
                    Script = await ReplaceGVariables(modal.Script, true),
                };
                var result = await _tasksService.ExecuteJavaScript(jsDataSource);
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        /// <summary>
        /// Runs the widget script exactly as posted. Unlike ExecutePythonScript, it does no
        /// global-variable expansion and has no exception handling here.
        /// </summary>
        public async Task<JsonResult> ExecutePythonWidget(FromPythonScriptVM modal)
        {
            WfParameterPythonDataSourceDto pythonDataSource = new WfParameterPythonDataSourceDto
            {
                Script = modal.Script,
            };

            var result = await _tasksService.ExecutePythonWidget(pythonDataSource);
            return new JsonResult(result);
        }

        /// <summary>
        /// Same flow as ExecuteJavaScript, but through the tasks service's Python runner.
        /// </summary>
        public async Task<JsonResult> ExecutePythonScript(FromPythonScriptVM modal)
        {
            try
            {
                WfParameterPythonDataSourceDto jsDataSource = new WfParameterPythonDataSourceDto
                {
                    Script = await ReplaceGVariables(modal.Script, true),
                };
                var result = await _tasksService.ExecutePythonScript(jsDataSource);
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        /// <summary>
        /// Only the script gets quote doubling. Server name, username and password are expanded
        /// plainly. ReturnErrors asks the service to include script errors in its result.
        /// </summary>
        public async Task<JsonResult> ExecutePSScript(FromPowerShellVM modal)
        {
            try
            {
                WfParameterPowershellDto psDataSource = new WfParameterPowershellDto
                {
                    Servername = await ReplaceGVariables(modal.Machine),
                    Script = await ReplaceGVariables(modal.Script, true),
                    Password = await ReplaceGVariables(modal.Password),
                    Username = await ReplaceGVariables(modal.Username),
                    ReturnErrors = true,
                };
                var result = await _tasksService.ExecutePSDTS(psDataSource);
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        /// <summary>
        /// Machine and Host are both filled from modal.Machine. The script is expanded without
        /// quote doubling.
        /// </summary>
        public async Task<JsonResult> ExecuteSSHScript(FromSSHVM modal)
        {
            try
            {
                WfParameterSSHDto sshDataSource = new WfParameterSSHDto
                {
                    Machine = await ReplaceGVariables(modal.Machine),
                    Script = await ReplaceGVariables(modal.Script),
                    Password = await ReplaceGVariables(modal.Password),
                    Host = await ReplaceGVariables(modal.Machine),
                    Username = await ReplaceGVariables(modal.Username),
                };
                // In non-interactive mode the passphrase is passed as posted, without expansion. A
                // certificate file is preferred over a global-variable certificate. Interactivity
                // is set on the DTO only in the interactive branch.
                if (!modal.HasInteractivity)
                {
                    sshDataSource.Passphrase = modal.Passphrase;
                    if (!string.IsNullOrWhiteSpace(modal.CertificateFile))
                    {
                        sshDataSource.Certificate = modal.CertificateFile;
                    }
                    else if (!string.IsNullOrWhiteSpace(modal.GlobalVariableCertificate))
                    {
                        sshDataSource.Certificate = await ReplaceGVariables("%#" + modal.GlobalVariableCertificate + "#%");
                    }
                }
                else
                {
                    sshDataSource.Interactivity = modal.HasInteractivity;
                }
                // Service failures and expansion errors alike end in the catch, which logs the
                // exception and returns an empty string.
                var result = await _tasksService.ExecuteSSHDTS(sshDataSource);
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await LogExceptionExtension.LogFlowsterException(e, HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        #endregion Methods
    }
}
