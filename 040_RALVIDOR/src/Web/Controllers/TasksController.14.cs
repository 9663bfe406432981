/*
 * Re-resolves one workflow parameter after another parameter, the dependency, changes value on the
 * page, and returns the rendered control for it. It reads the workflow parameters from the
 * session, finds the target and the dependency by id, and replaces every "%DependencyName%"
 * placeholder in the target's settings with the posted value. The placeholder can appear in
 * preselection config entries, data source fields, the combo box matrix value and default-value
 * script settings. Depending on the control type, it then builds grid JSON, runs a default-value
 * script through _tasksService, stores values in the HttpContext, or checks the value and returns
 * the IncorrectAssociation partial. Otherwise the result comes from RenderParameterByControlType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using RALVIDOR.Flowster.Web.Services;
using Web.Services;
using RALVIDOR.Flowster.Web.Services.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace Web.Controllers
{
    [Authorize(AuthenticationSchemes = "Cookies,TokenCookie")]
    public partial class TasksController : Controller
    {
        /// <summary>
        /// parameterID selects the parameter to rebuild, and dependencyParamID selects the
        /// parameter whose Name forms the placeholder. dependencyParamVal is the text that replaces
        /// that placeholder. triggerOnEmpty is only passed on to the view. A non-null defaultValue
        /// becomes the parameter's DefaultValue, though later steps can overwrite it.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> TriggerSimpleDependency(int parameterID, int dependencyParamID, string dependencyParamVal, bool triggerOnEmpty, string defaultValue = null)
        {
            // Stored in lowercase as "true" or "false"; nothing else in this method reads it.
            ViewData["triggerOnEmpty"] = triggerOnEmpty.ToString().ToLower();
            string username = HttpContext.Session.GetString("shortUsername");
            string domain = HttpContext.Session.GetString("domain");
            ViewBag.Username = HttpContext.Session.GetString("IsExternalUser") == "true" ? HttpContext.Session.GetString("Username") : $@"{domain}\{username}";

            var form = HttpContext.Request.Form;

            // Calling .Value on the session int throws InvalidOperationException when
            // "timestampID" is not in the session.
            var wfID = HttpContext.Session.GetInt32("timestampID").Value;

            List<WorkflowParameterDto> wfParameters = HttpContext.Session.GetSessionWorkflowParameters();
            // First throws InvalidOperationException if no session parameter has this id, so the
            // id must belong to the current workflow.
            var parameter = wfParameters.First(x => x.Id == parameterID);

            // This is the dependency parameter itself, not just its name. Its Name builds the
            // placeholder, and its ControlTypeID is checked when the default value is chosen.
            var depName = wfParameters.First(x => x.Id == dependencyParamID);

            // Preselection config is rewritten only when HasPreselection is "true", compared
            // case-insensitively. The branches are exclusive and checked in this order: PSUser,
            // DBCon, PADLdap, PWMIQ, PSSHH, PSJavaScript, PSPython. The first marker present
            // decides which keys are rewritten.
            if (parameter.Config.Any(x => x.Name.Equals("HasPreselection") && x.Value?.ToLower() == "true"))
            {
                if (parameter.Config.Any(x => x.Name.Equals("PSUser")))
                {
                    // PSUser, PSPass and PSMachine are optional here because each is null-checked.
                    // PSText is not: First throws if the entry is missing, and Replace throws if
                    // its Value is null.
                    var psUser = parameter.Config.Where(x => x.Name == "PSUser")?.FirstOrDefault()?.Value;
                    if (psUser != null)
                    {
                        // string.Replace is ordinal and case-sensitive and replaces every
                        // occurrence. Example: with dependency Name "Server" and value "srv01",
                        // "Get-Service -ComputerName %Server%" becomes "Get-Service -ComputerName
                        // srv01". If dependencyParamVal is null, the placeholder is simply
                        // removed.
                        parameter.Config.Where(x => x.Name == "PSUser").First().Value = psUser.Replace("%" + depName.Name + "%", dependencyParamVal);
                    }
                    var psPass = parameter.Config.Where(x => x.Name == "PSPass")?.FirstOrDefault()?.Value;
                    if (psPass != null)
                    {
                        parameter.Config.Where(x => x.Name == "PSPass").First().Value = psPass.Replace("%" + depName.Name + "%", dependencyParamVal);
                    }
                    var psMachine = parameter.Config.Where(x => x.Name == "PSMachine")?.FirstOrDefault()?.Value;
                    if (psMachine != null)
                    {
                        parameter.Config.Where(x => x.Name == "PSMachine").First().Value = psMachine.Replace("%" + depName.Name + "%", dependencyParamVal);
                    }

                    var psText = parameter.Config.Where(x => x.Name == "PSText").First().Value;
                    parameter.Config.Where(x => x.Name == "PSText").First().Value = psText.Replace("%" + depName.Name + "%", dependencyParamVal);
                    
                }
                else if (parameter.Config.Any(x => x.Name.Equals("DBCon")))
                {
                    // Both DBCon and DBCommand must exist with non-null values, because First and
                    // Replace throw otherwise.
                    var dbCon = parameter.Config.Where(x => x.Name == "DBCon").First().Value;
                    parameter.Config.Where(x => x.Name == "DBCon").First().Value = dbCon.Replace("%" + depName.Name + "%", dependencyParamVal);

                    var dbText = parameter.Config.Where(x => x.Name == "DBCommand").First().Value;
                    parameter.Config.Where(x => x.Name == "DBCommand").First().Value = dbText.Replace("%" + depName.Name + "%", dependencyParamVal);
                    
                }
                else if (parameter.Config.Any(x => x.Name.Equals("PADLdap")))
                {
                    // Once PADLdap is present, PADAttribute and PADFilter are also required.
                    var PADLdap = parameter.Config.Where(x => x.Name == "PADLdap").First().Value;
                    parameter.Config.Where(x => x.Name == "PADLdap").First().Value = PADLdap.Replace("%" + depName.Name + "%", dependencyParamVal);

                    var PADAttribute = parameter.Config.Where(x => x.Name == "PADAttribute").First().Value;
                    parameter.Config.Where(x => x.Name == "PADAttribute").First().Value = PADAttribute.Replace("%" + depName.Name + "%", dependencyParamVal);

                    var PADFilter = parameter.Config.Where(x => x.Name == "PADFilter").First().Value;
                    parameter.Config.Where(x => x.Name == "PADFilter").First().Value = PADFilter.Replace("%" + depName.Name + "%", dependencyParamVal);

                }
                else if (parameter.Config.Any(x => x.Name.Equals("PWMIQ")))
                {
                    // All four of PWMIQ, PWMIU, PWMIP and PWMIM must be present once PWMIQ is.
                    var PWMIQ = parameter.Config.Where(x => x.Name == "PWMIQ").First().Value;
                    parameter.Config.Where(x => x.Name == "PWMIQ").First().Value = PWMIQ.Replace("%" + depName.Name + "%", dependencyParamVal);

                    var PWMIU = parameter.Config.Where(x => x.Name == "PWMIU").First().Value;
                    parameter.Config.Where(x => x.Name == "PWMIU").First().Value = PWMIU.Replace("%" + depName.Name + "%", dependencyParamVal);

                    var PWMIP = parameter.Config.Where(x => x.Name == "PWMIP").First().Value;
                    parameter.Config.Where(x => x.Name == "PWMIP").First().Value = PWMIP.Replace("%" + depName.Name + "%", dependencyParamVal);

                    var PWMIM = parameter.Config.Where(x => x.Name == "PWMIM").First().Value;
                    parameter.Config.Where(x => x.Name == "PWMIM").First().Value = PWMIM.Replace("%" + depName.Name + "%", dependencyParamVal);

                }
                else if (parameter.Config.Any(x => x.Name.Equals("PSSHH")))
                {
                    // All five SSH keys, PSSHH, PSSHU, PSSHP, PSSHS and PSSHSC, must be present
                    // once PSSHH is.
                    var PSSHH = parameter.Config.Where(x => x.Name == "PSSHH").First().Value;
                    parameter.Config.Where(x => x.Name == "PSSHH").First().Value = PSSHH.Replace("%" + depName.Name + "%", dependencyParamVal);

                    var PSSHU = parameter.Config.Where(x => x.Name == "PSSHU").First().Value;
                    parameter.Config.Where(x => x.Name == "PSSHU").First().Value = PSSHU.Replace("%" + depName.Name + "%", dependencyParamVal);

                    var PSSHP = parameter.Config.Where(x => x.Name == "PSSHP").First().Value;
                    parameter.Config.Where(x => x.Name == "PSSHP").First().Value = PSSHP.Replace("%" + depName.Name + "%", dependencyParamVal);

                    var PSSHS = parameter.Config.Where(x => x.Name == "PSSHS").First().Value;
                    parameter.Config.Where(x => x.Name == "PSSHS").First().Value = PSSHS.Replace("%" + depName.Name + "%", dependencyParamVal);

                    var PSSHSC = parameter.Config.Where(x => x.Name == "PSSHSC").First().Value;
                    parameter.Config.Where(x => x.Name == "PSSHSC").First().Value = PSSHSC.Replace("%" + depName.Name + "%", dependencyParamVal);

                }
                else if (parameter.Config.Any(x => x.Name.Equals("PSJavaScript")))
                {
                    var psJS = parameter.Config.Where(x => x.Name == "PSJavaScript").First().Value;
                    parameter.Config.Where(x => x.Name == "PSJavaScript").First().Value = psJS.Replace("%" + depName.Name + "%", dependencyParamVal);
                }
                else if (parameter.Config.Any(x => x.Name.Equals("PSPython")))
                {
                    var psPython = parameter.Config.Where(x => x.Name == "PSPython").First().Value;
                    parameter.Config.Where(x => x.Name == "PSPython").First().Value = psPython.Replace("%" + depName.Name + "%", dependencyParamVal);
                }
            }

            // Substitution in the data source depends on DataSourceType, and types not listed
            // leave it untouched. Each foreach casts its elements to the DTO for that case, so an
            // element of another type throws InvalidCastException.
            switch (parameter.DataSourceType)
            {
                case DataSourceTypeEnum.AD:
                    foreach (WfParameterADDatasourceDto dts in parameter.DataSource)
                    {
                        // The null-conditional keeps a null field null instead of throwing.
                        dts.ADObjectType = dts.ADObjectType?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Filter = dts.Filter?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.LDAP = dts.LDAP?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.LDAP_DisplayName = dts.LDAP_DisplayName?.Replace("%" + depName.Name + "%", dependencyParamVal);
                    }
                    break;
                case DataSourceTypeEnum.SQL:
                    foreach (WfParameterSQLDataSourceDto dts in parameter.DataSource)
                    {
                        dts.Command = dts.Command?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.ConnectionString = dts.ConnectionString?.Replace("%" + depName.Name + "%", dependencyParamVal);
                    }
                    break;
                case DataSourceTypeEnum.PS:
                    foreach (WfParameterPowershellDto dts in parameter.DataSource)
                    {
                        // The value returned by AvoidPowerShellInjection replaces
                        // dependencyParamVal itself. It is what goes into this item's fields, and
                        // it is passed in again for the next data source item. Every later step of
                        // the method also uses it, including the matrix, script, message and
                        // validation steps.
                        dependencyParamVal = AvoidPowerShellInjection(dts.Script, "%" + depName.Name + "%", dependencyParamVal);
                        dts.Script = dts.Script?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Username = dts.Username?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Servername = dts.Servername?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        // Passwords go through GetPasswordFromDependency, which receives the bare
                        // dependency name and value rather than the "%...%" placeholder used by
                        // plain Replace.
                        dts.Password = ParametersExtension.GetPasswordFromDependency(dts.Password, depName.Name, dependencyParamVal);
                    }
                    break;
                case DataSourceTypeEnum.VM:
                    foreach (WfParameterVMPickerDataSourceDto dts in parameter.DataSource)
                    {
                        dts.Attributes = dts.Attributes?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.FolderID = dts.FolderID?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.FullPath = dts.FullPath?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Server = dts.Server?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.User = dts.User?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Pass = ParametersExtension.GetPasswordFromDependency(dts.Pass, depName.Name, dependencyParamVal);
                        // Port is an int?, so it is turned into text for the substitution. A
                        // stored number such as 443 contains no placeholder and parses back to
                        // 443. A null port becomes "", Convert.ToInt32 throws FormatException on
                        // that, the empty catch swallows it, and Port stays null.
                        var port = dts.Port.HasValue ? dts.Port.GetValueOrDefault().ToString() : "";
                        port = port.Replace("%" + depName.Name + "%", dependencyParamVal);
                        try
                        {
                            var port_number = Convert.ToInt32(port);
                            dts.Port = (int?)port_number;
                        }
                        catch
                        {
                        }
                    }
                    break;
                case DataSourceTypeEnum.WMI:
                    foreach (WfParameterWMIDataSourceDto dts in parameter.DataSource)
                    {
                        dts.Query = dts.Query?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Username = dts.Username?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Machine = dts.Machine?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Password = ParametersExtension.GetPasswordFromDependency(dts.Password, depName.Name, dependencyParamVal);
                    }
                    break;
                case DataSourceTypeEnum.SSH:
                    foreach (WfParameterSSHDto dts in parameter.DataSource)
                    {
                        dts.Script = dts.Script?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Username = dts.Username?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Host = dts.Host?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Password = ParametersExtension.GetPasswordFromDependency(dts.Password, depName.Name, dependencyParamVal);
                    }
                    break;
                case DataSourceTypeEnum.VMwareHostPicker:
                    foreach (WfParameterVMwareHostPickerDataSourceDto dts in parameter.DataSource)
                    {
                        dts.Server = dts.Server?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.User = dts.User?.Replace("%" + depName.Name + "%", dependencyParamVal);
                        // Same port round trip as the VM case, with the password handled before
                        // the parse instead of after it.
                        var port = dts.Port.HasValue ? dts.Port.GetValueOrDefault().ToString() : "";
                        port = port.Replace("%" + depName.Name + "%", dependencyParamVal);
                        dts.Pass = ParametersExtension.GetPasswordFromDependency(dts.Pass, depName.Name, dependencyParamVal);
                        try
                        {
                            var port_number = Convert.ToInt32(port);
                            dts.Port = (int?)port_number;
                        }
                        catch
                        {
                        }
                    }
                    break;
                case DataSourceTypeEnum.JavaScript:
                    foreach (WfParameterJavaScriptDataSourceDto jsDataSource in parameter.DataSource)
                    {
                        jsDataSource.Script = jsDataSource.Script?.Replace("%" + depName.Name + "%", dependencyParamVal);                        
                    }
                    break;
                case DataSourceTypeEnum.Python:
                    foreach (WfParameterPythonDataSourceDto pyDataSource in parameter.DataSource)
                    {
                        pyDataSource.Script = pyDataSource.Script?.Replace("%" + depName.Name + "%", dependencyParamVal);
                    }
                    break;
            }

            // For a TextBox dependency with no explicit defaultValue, the dependency's "Message"
            // config is used as the default instead.
            if (depName.ControlTypeID == CustomControlTypeEnum.TextBox)
            {
                if (defaultValue == null)
                {
                    defaultValue = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(depName, "Message");
                }
            }

            // A null defaultValue leaves the parameter's existing DefaultValue in place.
            if (defaultValue != null)
            {
                parameter.DefaultValue = defaultValue;
            }

            // Combo boxes get their matrix value substituted before the grid JSON is built, so the
            // grid reflects the new dependency value.
            if (parameter.ControlTypeID == CustomControlTypeEnum.ComboBox)
            {
                try
                {
                    // A null or whitespace dependency value skips the matrix step entirely, and
                    // the grid is built from the stored values.
                    if (!string.IsNullOrWhiteSpace(dependencyParamVal))
                    {
                        // If there is no MatrixValue entry for this parameter id, FirstOrDefault
                        // returns null and .Value throws NullReferenceException. The empty catch
                        // below absorbs it, so combo boxes without a matrix go straight to the
                        // grid.
                        parameter.Value = parameter.Config.Where(a => a.Name == "MatrixValue" && a.IdWfParameter == parameterID).FirstOrDefault().Value;
                        if (parameter.Value != null)
                        {
                            // The separator defaults to a comma unless a MatrixSeparator config
                            // entry exists.
                            string sepMatrix = ",";
                            var configSeparator = parameter.Config.Where(a => a.Name == "MatrixSeparator")?.FirstOrDefault();
                            if (configSeparator != null)
                            {
                                sepMatrix = configSeparator.Value;
                            }

                            // A doubled separator is removed from the value before it is
                            // substituted. Example: with separator "," the value "a,,b" becomes
                            // "ab", and "%Dep%" in the matrix becomes "ab".
                            parameter.Value = parameter.Value.ToString().Replace("%" + depName.Name + "%", dependencyParamVal.Replace($"{sepMatrix}{sepMatrix}", ""));

                            // DropDownListContent receives the same cleaned value, and it is
                            // written back only when the content is non-blank.
                            string dropdownListContent = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "DropDownListContent");
                            if (!string.IsNullOrWhiteSpace(dropdownListContent))
                            {
                                dropdownListContent = dropdownListContent.Replace("%" + depName.Name + "%", dependencyParamVal.Replace($"{sepMatrix}{sepMatrix}", ""));
                                RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.SetValueToConfig(parameter, "DropDownListContent", dropdownListContent);
                            }
                        }
                    }
                }
                catch { }

                // The grid is built after the matrix substitution. Its JSON is stored in ViewData
                // under "gridJsonData_" plus the parameter id for the view to pick up.
                JsonResult gridJson = await CreateGridParameter(parameter, false);
                ViewData["gridJsonData_" + parameter.Id] = gridJson.Value;
            }

            // A TextBox whose ScriptEnabled config is "true" gets its DefaultValue from a script
            // run through _tasksService.
            if (parameter.ControlTypeID == CustomControlTypeEnum.TextBox)
            {
                if (parameter.Config.Any(a => a.Name == "ScriptEnabled" && a.Value?.ToLower() == "true"))
                {
                    string scriptValue = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "Script");
                    string scriptUser = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "ScriptUser");
                    string scriptMachine = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "ScriptMachine");
                    string scriptPassword = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "ScriptPassword");
                    string scriptType = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "ScriptType");
                    
                    // Placeholders in the script, user and machine are replaced only for a
                    // non-blank dependency value. Otherwise the script runs with the config values
                    // as stored.
                    if (!string.IsNullOrWhiteSpace(dependencyParamVal))
                    {
                        scriptValue = scriptValue.Replace("%" + depName.Name + "%", dependencyParamVal);
                        scriptUser = scriptUser.Replace("%" + depName.Name + "%", dependencyParamVal);
                        scriptMachine = scriptMachine.Replace("%" + depName.Name + "%", dependencyParamVal);

                        // The stored password is decrypted first so the placeholder can be
                        // replaced in its plain text. If decryption throws, the stored string is
                        // used as-is. The result is always encrypted again, so the password sent
                        // to the service is encrypted.
                        try
                        {
                            scriptPassword = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(scriptPassword, Globals.GetString(Globals.lsb));
                        }
                        catch { }

                        scriptPassword = scriptPassword.Replace("%" + depName.Name + "%", dependencyParamVal);
                        scriptPassword = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(scriptPassword, Globals.GetString(Globals.lsb));

                    }

                    ParameterDefaultValueScriptVM paramDefaultData = new ParameterDefaultValueScriptVM();
                    paramDefaultData.ControlType = RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.ParameterControlType.DateTimePicker;
                    paramDefaultData.Machine = scriptMachine;
                    paramDefaultData.Password = scriptPassword;
                    paramDefaultData.Script = scriptValue;
                    paramDefaultData.Format = RALVIDOR.Helpers.Constants.DefaultDateFormat;
                    // Enum.Parse throws when ScriptType is missing or is not a member name. The
                    // exception is not caught here, so the request fails.
                    paramDefaultData.ScriptType = (ParameterDefaultValueScriptType)Enum.Parse(typeof(ParameterDefaultValueScriptType), scriptType);
                    paramDefaultData.User = scriptUser;

                    // new DateTime() is DateTime.MinValue (0001-01-01). That value, formatted with
                    // the default format, is kept when the script returns nothing.
                    parameter.DefaultValue = new DateTime().ToString(RALVIDOR.Helpers.Constants.DefaultDateFormat);
                    // A non-blank script result replaces the fallback set above.
                    string defaultValueTemp = await this._tasksService.ExecuteParameterDefaultValueScript(paramDefaultData);
                    if (!string.IsNullOrWhiteSpace(defaultValueTemp))
                    {
                        parameter.DefaultValue = defaultValueTemp;
                    }
                }
            }

            // A TimePicker whose ScriptEnabled config is "true" goes through the same decrypt,
            // replace, encrypt and script sequence, with a time format instead.
            if (parameter.ControlTypeID == CustomControlTypeEnum.TimePicker)
            {
                if (parameter.Config.Any(a => a.Name == "ScriptEnabled" && a.Value?.ToLower() == "true"))
                {
                    string scriptValue = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "Script");
                    string scriptUser = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "ScriptUser");
                    string scriptMachine = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "ScriptMachine");
                    string scriptPassword = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "ScriptPassword");
                    string scriptType = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "ScriptType");

                    if (!string.IsNullOrWhiteSpace(dependencyParamVal))
                    {
                        scriptValue = scriptValue.Replace("%" + depName.Name + "%", dependencyParamVal);
                        scriptUser = scriptUser.Replace("%" + depName.Name + "%", dependencyParamVal);
                        scriptMachine = scriptMachine.Replace("%" + depName.Name + "%", dependencyParamVal);
                        try
                        {
                            scriptPassword = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(scriptPassword, Globals.GetString(Globals.lsb));
                        }
                        catch { }

                        scriptPassword = scriptPassword.Replace("%" + depName.Name + "%", dependencyParamVal);
                        scriptPassword = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(scriptPassword, Globals.GetString(Globals.lsb));
                    }

                    ParameterDefaultValueScriptVM paramDefaultData = new ParameterDefaultValueScriptVM();
                    paramDefaultData.ControlType = RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.ParameterControlType.TimePicker;
                    paramDefaultData.Machine = scriptMachine;
                    paramDefaultData.Password = scriptPassword;
                    paramDefaultData.Script = scriptValue;
                    paramDefaultData.Format = "hh:mm:ss";
                    paramDefaultData.ScriptType = (ParameterDefaultValueScriptType)Enum.Parse(typeof(ParameterDefaultValueScriptType), scriptType);
                    paramDefaultData.User = scriptUser;

                    // "hh" is the 12-hour clock, so the midnight fallback from new DateTime()
                    // formats as "12:00:00".
                    parameter.DefaultValue = new DateTime().ToString("hh:mm:ss");
                    string defaultValueTemp = await this._tasksService.ExecuteParameterDefaultValueScript(paramDefaultData);
                    if (!string.IsNullOrWhiteSpace(defaultValueTemp))
                    {
                        parameter.DefaultValue = defaultValueTemp;
                    }
                }
            }

            // The TextBox "Message" placeholder is replaced too. A null dependency value is
            // treated as "", which removes the placeholder.
            if (parameter.ControlTypeID == CustomControlTypeEnum.TextBox)
            {
                string termsOfUseMessage = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(parameter, "Message");

                if (!string.IsNullOrWhiteSpace(termsOfUseMessage))
                {
                    string messageReplaced = termsOfUseMessage.Replace("%" + depName.Name + "%", dependencyParamVal ?? "");
                    RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.SetValueToConfig(parameter, "Message", messageReplaced);
                }
            }

            if (parameter.ControlTypeID == CustomControlTypeEnum.ComboBox)
            {
                // The combo box values are stored in the HttpContext after the grid JSON has been
                // built from the substituted config.
                parameter.StoreValues(HttpContext);
            }

            // TextBox validation runs last, so its outcome overrides any script-derived
            // DefaultValue. With CustomValue entries, the dependency value must exactly equal one
            // of them.
            if (parameter.ControlTypeID == CustomControlTypeEnum.TextBox)
            {
                if (parameter.CustomValue.Any())
                {
                    if (!parameter.CustomValue.Any(o => o.Value == dependencyParamVal))
                    {
                        // A non-matching value returns the IncorrectAssociation partial instead of
                        // the rendered control.
                        return PartialView("Dependencies/IncorrectAssociation", parameter);
                    }
                    else
                    {
                        parameter.DefaultValue = dependencyParamVal;
                    }
                }
                else
                {
                    // Without CustomValue entries the value is range-checked instead. MinVal and
                    // MaxVal must both exist and be integers, or First or Int32.Parse throws.
                    int min = Int32.Parse(parameter.Config.First(x => x.Name.Equals("MinVal")).Value);
                    int max = Int32.Parse(parameter.Config.First(x => x.Name.Equals("MaxVal")).Value);

                    // Example: with MinVal 1 and MaxVal 10, "5" becomes the default, while "12" or
                    // null returns the IncorrectAssociation partial. A non-numeric value such as
                    // "abc" makes Int32.Parse throw FormatException, which is not caught.
                    if (dependencyParamVal != null && min <= Int32.Parse(dependencyParamVal) && Int32.Parse(dependencyParamVal) <= max)
                    {
                        parameter.DefaultValue = dependencyParamVal;
                    }
                    else
                        return PartialView("Dependencies/IncorrectAssociation", parameter);
                }
            }

            // FileBrowser parameters also store their values in the HttpContext before rendering.
            if (parameter.ControlTypeID == CustomControlTypeEnum.FileBrowser)
            {
                parameter.StoreValues(HttpContext);
            }

            // Every path that did not return the IncorrectAssociation partial ends here. The
            // parameter is rendered with all substitutions and defaults applied.
            return await RenderParameterByControlType(parameter);
        }
       
    }
}
