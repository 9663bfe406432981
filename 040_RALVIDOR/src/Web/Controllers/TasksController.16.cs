/*
 * Rebuilds one workflow parameter from the current values of the parameters it depends on, then
 * returns its re-rendered control. Posted form pairs become a map of dependency id to value. For
 * each pair, every `%Name%` placeholder of that dependency is replaced in the parameter's
 * preselection config, its control-specific config and its data source definitions, all in place
 * on the parameter object taken from the session's workflow parameter list. Date and time pickers
 * with a script enabled may run that script through the tasks service to get a fresh default.
 * After the loop, a default is applied, grid JSON is placed in ViewData and some control types are
 * stored back before RenderParameterByControlType produces the result.
 */
#region Imported types

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;

#endregion

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Expects form entries named valueCol[i][0][id] and valueCol[i][0][value] for i from 0
        /// upward. parameterID selects the parameter to rebuild. triggerOnEmpty is only passed on
        /// to the view. A non-null defaultValue becomes the parameter's default once all
        /// dependencies are applied.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> TriggerMultipleDependency(int parameterID, bool triggerOnEmpty, string defaultValue = null)
        {
            // bool.ToString yields "True" or "False", so lowercasing hands the view "true" or
            // "false".
            ViewData["triggerOnEmpty"] = triggerOnEmpty.ToString().ToLower();
            string shortUserName = HttpContext.Session.GetString("shortUsername");
            string domain = HttpContext.Session.GetString("domain");
            ViewBag.Username = ((HttpContext.Session.GetString("IsExternalUser") == "true") ? (HttpContext.Session.GetString("Username")) : (domain + "\\" + shortUserName));

            var form = HttpContext.Request.Form;
            string port = "";
            // Each dependency index contributes two keys, id and value, so halving the key count
            // gives the number of dependencies; six matching keys give a depCount of 3. This
            // relies on exactly two keys per index.
            int depCount = form.Keys.Where(x => x.StartsWith("valueCol[")).Count() / 2;

            // Nullable.Value throws InvalidOperationException when the session holds no
            // "timestampID", so the session must carry it before this action is called.
            int wfID = HttpContext.Session.GetInt32("timestampID").Value;

            // Keyed by dependency parameter id; Dictionary.Add throws ArgumentException if the
            // same id is posted at two indexes.
            Dictionary<int, string> depList = new Dictionary<int, string>();
            var wfParameters = HttpContext.Session.GetSessionWorkflowParameters();
            for (int i = 0; i < depCount; i++)
            {
                depList.Add(Convert.ToInt32(form["valueCol[" + i + "][0][id]"]),
                    form["valueCol[" + i + "][0][value]"]);
            }
            // The rest of the method dereferences this result without a check, so parameterID must
            // be present in the session's workflow parameters.
            var parameter = wfParameters.FirstOrDefault(x => x.Id == parameterID);
            foreach (var kvp in depList)
            {

                // First throws if a posted dependency id is not among the workflow parameters. The
                // matched parameter's Name forms the placeholder "%Name%" used in every
                // replacement below.
                var depName = wfParameters.Where(x => x.Id == kvp.Key).First();
                string depVal = kvp.Value;

                // Preselection config is rewritten only when HasPreselection is "true", compared
                // case-insensitively. At most one branch runs, chosen by the first marker entry
                // found in the order PSUser, DBCon, PADLdap, PWMIQ, PSSHH, PSJavaScript, PSPython.
                if (parameter.Config.Any(x => x.Name.Equals("HasPreselection") && x.Value?.ToLower() == "true"))
                {
                    if (parameter.Config.Any(x => x.Name.Equals("PSUser")))
                    {
                        // Each entry is read, then written back with the placeholder replaced. For
                        // example, PSUser "%Server%\admin" with a dependency named Server whose
                        // value is "srv01" becomes "srv01\admin". Once PSUser exists, First
                        // requires PSPass, PSMachine and PSText to exist too.
                        var psUser = parameter.Config.Where(x => x.Name == "PSUser").First().Value;
                        parameter.Config.Where(x => x.Name == "PSUser").First().Value = psUser.Replace("%" + depName.Name + "%", depVal);

                        var psPass = parameter.Config.Where(x => x.Name == "PSPass").First().Value;
                        parameter.Config.Where(x => x.Name == "PSPass").First().Value = psPass.Replace("%" + depName.Name + "%", depVal);

                        var psMachine = parameter.Config.Where(x => x.Name == "PSMachine").First().Value;
                        parameter.Config.Where(x => x.Name == "PSMachine").First().Value = psMachine.Replace("%" + depName.Name + "%", depVal);

                        var psText = parameter.Config.Where(x => x.Name == "PSText").First().Value;
                        parameter.Config.Where(x => x.Name == "PSText").First().Value = psText.Replace("%" + depName.Name + "%", depVal);
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("DBCon")))
                    {
                        // Finding DBCon requires a DBCommand entry as well, since First throws
                        // otherwise.
                        var dbCon = parameter.Config.Where(x => x.Name == "DBCon").First().Value;
                        parameter.Config.Where(x => x.Name == "DBCon").First().Value = dbCon.Replace("%" + depName.Name + "%", depVal);


                        var dbText = parameter.Config.Where(x => x.Name == "DBCommand").First().Value;
                        parameter.Config.Where(x => x.Name == "DBCommand").First().Value = dbText.Replace("%" + depName.Name + "%", depVal);
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("PADLdap")))
                    {
                        // PADAttribute and PADFilter must accompany PADLdap for the same reason.
                        var PADLdap = parameter.Config.Where(x => x.Name == "PADLdap").First().Value;
                        parameter.Config.Where(x => x.Name == "PADLdap").First().Value = PADLdap.Replace("%" + depName.Name + "%", depVal);

                        var PADAttribute = parameter.Config.Where(x => x.Name == "PADAttribute").First().Value;
                        parameter.Config.Where(x => x.Name == "PADAttribute").First().Value = PADAttribute.Replace("%" + depName.Name + "%", depVal);

                        var PADFilter = parameter.Config.Where(x => x.Name == "PADFilter").First().Value;
                        parameter.Config.Where(x => x.Name == "PADFilter").First().Value = PADFilter.Replace("%" + depName.Name + "%", depVal);
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("PWMIQ")))
                    {
                        // All four PWMI entries must exist once PWMIQ is present.
                        var PWMIQ = parameter.Config.Where(x => x.Name == "PWMIQ").First().Value;
                        parameter.Config.Where(x => x.Name == "PWMIQ").First().Value = PWMIQ.Replace("%" + depName.Name + "%", depVal);

                        var PWMIU = parameter.Config.Where(x => x.Name == "PWMIU").First().Value;
                        parameter.Config.Where(x => x.Name == "PWMIU").First().Value = PWMIU.Replace("%" + depName.Name + "%", depVal);

                        var PWMIP = parameter.Config.Where(x => x.Name == "PWMIP").First().Value;
                        parameter.Config.Where(x => x.Name == "PWMIP").First().Value = PWMIP.Replace("%" + depName.Name + "%", depVal);

                        var PWMIM = parameter.Config.Where(x => x.Name == "PWMIM").First().Value;
                        parameter.Config.Where(x => x.Name == "PWMIM").First().Value = PWMIM.Replace("%" + depName.Name + "%", depVal);
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("PSSHH")))
                    {
                        // All five PSSH entries, PSSHH through PSSHSC, must exist once PSSHH is
                        // present.
                        var PSSHH = parameter.Config.Where(x => x.Name == "PSSHH").First().Value;
                        parameter.Config.Where(x => x.Name == "PSSHH").First().Value = PSSHH.Replace("%" + depName.Name + "%", depVal);

                        var PSSHU = parameter.Config.Where(x => x.Name == "PSSHU").First().Value;
                        parameter.Config.Where(x => x.Name == "PSSHU").First().Value = PSSHU.Replace("%" + depName.Name + "%", depVal);

                        var PSSHP = parameter.Config.Where(x => x.Name == "PSSHP").First().Value;
                        parameter.Config.Where(x => x.Name == "PSSHP").First().Value = PSSHP.Replace("%" + depName.Name + "%", depVal);

                        var PSSHS = parameter.Config.Where(x => x.Name == "PSSHS").First().Value;
                        parameter.Config.Where(x => x.Name == "PSSHS").First().Value = PSSHS.Replace("%" + depName.Name + "%", depVal);

                        var PSSHSC = parameter.Config.Where(x => x.Name == "PSSHSC").First().Value;
                        parameter.Config.Where(x => x.Name == "PSSHSC").First().Value = PSSHSC.Replace("%" + depName.Name + "%", depVal);
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("PSJavaScript")))
                    {
                        var PSJavaScript = parameter.Config.Where(x => x.Name == "PSJavaScript").First().Value;
                        parameter.Config.Where(x => x.Name == "PSJavaScript").First().Value = PSJavaScript.Replace("%" + depName.Name + "%", depVal);
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("PSPython")))
                    {
                        var psPythonScript = parameter.Config.Where(x => x.Name == "PSPython").First().Value;
                        parameter.Config.Where(x => x.Name == "PSPython").First().Value = psPythonScript.Replace("%" + depName.Name + "%", depVal);
                    }
                }
                // Grid parameters are only touched when the dependency value is not empty or
                // whitespace.
                if (parameter.ControlTypeID == CustomControlTypeEnum.Grid)
                {
                    if (!string.IsNullOrWhiteSpace(depVal))
                    {
                        var matrixSep = parameter.Config.FirstOrDefault(a => a.Name == "MatrixSeparator");
                        if (matrixSep != null)
                        {
                            // Removes doubled separators from the value; with separator ";" the
                            // value "a;;b" becomes "ab".
                            depVal = depVal.Replace(matrixSep.Value + matrixSep.Value, "");
                        }

                        // Any exception inside this block is caught and ignored, so processing
                        // moves on to the next control-type checks with whatever changes were
                        // already made.
                        try
                        {
                            // If no MatrixValue entry belongs to this parameter id, FirstOrDefault
                            // returns null and reading Value throws, which the surrounding catch
                            // absorbs.
                            parameter.Value = parameter.Config.FirstOrDefault(a => a.Name == "MatrixValue" && a.IdWfParameter == parameterID).Value;
                            if (parameter.Value != null)
                            {
                                // A comma is the separator unless a MatrixSeparator entry
                                // overrides it.
                                var sepMatrix = ",";
                                var configSeparator = parameter.Config.FirstOrDefault(a => a.Name == "MatrixSeparator");
                                if (configSeparator != null)
                                {
                                    sepMatrix = configSeparator.Value;
                                }

                                // A grid without a data source first has defaults set, then its
                                // stored values reloaded into `parameter`. The substitution is
                                // applied to those loaded values, and StoreValues saves the
                                // result.
                                if (parameter.DataSourceType == DataSourceTypeEnum.None)
                                {
                                    parameter.SetDefaultValues(HttpContext, false);
                                    parameter = parameter.GetStoredValues(HttpContext);
                                    parameter.Value = parameter.Value?.ToString().Replace("%" + depName.Name + "%", depVal?.Replace(sepMatrix + sepMatrix, ""));
                                    parameter.StoreValues(HttpContext);
                                }
                                else
                                {
                                    parameter.Value = parameter.Value?.ToString().Replace("%" + depName.Name + "%", depVal?.Replace(sepMatrix + sepMatrix, ""));
                                }

                                // Placeholders in the drop-down list content get the same
                                // separator-stripped value and are written back to config.
                                string dropdownListContent = parameter.GetValueFromConfig("DropDownListContent", false);

                                if (!string.IsNullOrWhiteSpace(dropdownListContent))
                                {
                                    dropdownListContent = dropdownListContent.Replace("%" + depName.Name + "%", depVal?.Replace(sepMatrix + sepMatrix, ""));
                                    parameter.SetValueToConfig("DropDownListContent", dropdownListContent, false);
                                }


                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // For terms of use, the check is on the dependency's name rather than its value,
                // so a null value still replaces the placeholder, with an empty string.
                if (parameter.ControlTypeID == CustomControlTypeEnum.TermsOfUse)
                {
                    if (!string.IsNullOrWhiteSpace(depName.Name))
                    {
                        var termsOfUseMessage = parameter.GetValueFromConfig("Message", false);
                        if (!string.IsNullOrWhiteSpace(termsOfUseMessage))
                        {
                            var messageReplaced = termsOfUseMessage.Replace("%" + depName.Name + "%", depVal ?? "");
                            parameter.SetValueToConfig("Message", messageReplaced, false);
                        }
                    }
                }

                // A date picker only recomputes its default when its ScriptEnabled entry is
                // "true". The script fields are rewritten only for a non-blank value, but the
                // script runs on every call while scripting is enabled.
                if (parameter.ControlTypeID == CustomControlTypeEnum.DateTimePicker)
                {
                    if (parameter.Config.Any(x => x.Name == "ScriptEnabled" && x.Value?.ToLower() == "true"))
                    {
                        string scriptValue = parameter.GetValueFromConfig("Script", false);
                        string scriptUser = parameter.GetValueFromConfig("ScriptUser", false);
                        string scriptMachine = parameter.GetValueFromConfig("ScriptMachine", false);
                        string scriptPassword = parameter.GetValueFromConfig("ScriptPassword", false);
                        string scriptType = parameter.GetValueFromConfig("ScriptType", false);

                        if (!string.IsNullOrWhiteSpace(depVal))
                        {
                            scriptValue = scriptValue.Replace("%" + depName.Name + "%", depVal);
                            scriptUser = scriptUser.Replace("%" + depName.Name + "%", depVal);
                            scriptMachine = scriptMachine.Replace("%" + depName.Name + "%", depVal);

                            // The stored password is AES-encrypted with the same key source used
                            // for re-encryption below. If decryption throws, the stored text is
                            // used unchanged for the substitution and then encrypted.
                            try
                            {
                                scriptPassword = Decrypt.WithAES(scriptPassword, Globals.GetString(Globals.lsb));
                            }
                            catch
                            {
                            }

                            scriptPassword = scriptPassword.Replace("%" + depName.Name + "%", depVal);
                            scriptPassword = Encrypt.WithAES(scriptPassword, Globals.GetString(Globals.lsb));

                            parameter.SetValueToConfig("Script", scriptValue, false);
                            parameter.SetValueToConfig("ScriptUser", scriptUser, false);
                            parameter.SetValueToConfig("ScriptMachine", scriptMachine, false);
                            parameter.SetValueToConfig("ScriptPassword", scriptPassword, false);
                        }

                        // Enum.Parse throws unless ScriptType holds a member name or number of
                        // ParameterDefaultValueScriptType, and it also throws when ScriptType is
                        // null.
                        var paramDefaultData = new ParameterDefaultValueScriptVM
                        {
                            ControlType = ParameterControlType.DateTimePicker,
                            Machine = scriptMachine,
                            Password = scriptPassword,
                            Script = scriptValue,
                            Format = Constants.DefaultDateFormat,
                            ScriptType = (ParameterDefaultValueScriptType)Enum.Parse(typeof(ParameterDefaultValueScriptType), scriptType),
                            User = scriptUser
                        };
                        // new DateTime() is DateTime.MinValue, so the fallback default is the
                        // first day of year 1 in DefaultDateFormat. It is kept only if the script
                        // returns a blank result.
                        parameter.DefaultValue = new DateTime().ToString(Constants.DefaultDateFormat);

                        var defaultValueTemp = await _tasksService.ExecuteParameterDefaultValueScript(paramDefaultData);

                        if (!string.IsNullOrWhiteSpace(defaultValueTemp))
                        {
                            parameter.DefaultValue = defaultValueTemp;
                        }
                    }
                }

                // Same flow as the date picker, but with the "hh:mm:ss" format.
                if (parameter.ControlTypeID == CustomControlTypeEnum.TimePicker)
                {
                    if (parameter.Config.Any(x => x.Name == "ScriptEnabled" && x.Value?.ToLower() == "true"))
                    {
                        string scriptValue = parameter.GetValueFromConfig("Script", false);
                        string scriptUser = parameter.GetValueFromConfig("ScriptUser", false);
                        string scriptMachine = parameter.GetValueFromConfig("ScriptMachine", false);
                        string scriptPassword = parameter.GetValueFromConfig("ScriptPassword", false);
                        string scriptType = parameter.GetValueFromConfig("ScriptType", false);

                        if (!string.IsNullOrWhiteSpace(depVal))
                        {
                            scriptValue = scriptValue.Replace("%" + depName.Name + "%", depVal);
                            scriptUser = scriptUser.Replace("%" + depName.Name + "%", depVal);
                            scriptMachine = scriptMachine.Replace("%" + depName.Name + "%", depVal);

                            try
                            {
                                scriptPassword = Decrypt.WithAES(scriptPassword, Globals.GetString(Globals.lsb));
                            }
                            catch
                            {
                            }

                            scriptPassword = scriptPassword.Replace("%" + depName.Name + "%", depVal);
                            scriptPassword = Encrypt.WithAES(scriptPassword, Globals.GetString(Globals.lsb));

                            parameter.SetValueToConfig("Script", scriptValue, false);
                            parameter.SetValueToConfig("ScriptUser", scriptUser, false);
                            parameter.SetValueToConfig("ScriptMachine", scriptMachine, false);
                            parameter.SetValueToConfig("ScriptPassword", scriptPassword, false);
                        }

                        var paramDefaultData = new ParameterDefaultValueScriptVM
                        {
                            ControlType = ParameterControlType.TimePicker,
                            Machine = scriptMachine,
                            Password = scriptPassword,
                            Script = scriptValue,
                            Format = "hh:mm:ss",
                            ScriptType = (ParameterDefaultValueScriptType)Enum.Parse(typeof(ParameterDefaultValueScriptType), scriptType),
                            User = scriptUser
                        };
                        // "hh" is the 12-hour clock, so midnight from new DateTime() formats as
                        // "12:00:00". That is the fallback when the script returns nothing.
                        parameter.DefaultValue = new DateTime().ToString("hh:mm:ss");

                        var defaultValueTemp = await _tasksService.ExecuteParameterDefaultValueScript(paramDefaultData);

                        if (!string.IsNullOrWhiteSpace(defaultValueTemp))
                        {
                            parameter.DefaultValue = defaultValueTemp;
                        }
                    }
                }

                // When a dependency is itself a terms-of-use control and no default was posted,
                // its Message becomes the default. Because defaultValue is no longer null
                // afterwards, the first such dependency wins.
                if (depName.ControlTypeID == CustomControlTypeEnum.TermsOfUse)
                {
                    if (defaultValue == null)
                    {
                        defaultValue = depName.GetValueFromConfig("Message", false);
                    }
                }

                // DataSource is cast to List<object>, and each element is cast to the DTO type of
                // the data source. An element of another type throws InvalidCastException. Each
                // case replaces the dependency placeholder in that source's fields.
                switch (parameter.DataSourceType)
                {
                    case DataSourceTypeEnum.None:
                        break;
                    case DataSourceTypeEnum.AD:
                        {
                            // AD sources get the placeholder replaced in object type, filter, LDAP
                            // path and display name.
                            foreach (WfParameterADDatasourceDto dts in (List<object>)parameter.DataSource)
                            {
                                dts.ADObjectType = dts.ADObjectType?.Replace("%" + depName.Name + "%", depVal);
                                if (dts.Filter != null)
                                    dts.Filter = dts.Filter?.Replace("%" + depName.Name + "%", depVal);
                                dts.LDAP = dts.LDAP?.Replace("%" + depName.Name + "%", depVal);
                                if (dts.LDAP_DisplayName != null)
                                {
                                    dts.LDAP_DisplayName = dts.LDAP_DisplayName?.Replace("%" + depName.Name + "%", depVal);
                                }
                            }
                            break;
                        }
                    case DataSourceTypeEnum.SQL:
                        {
                            // SQL sources get the placeholder replaced in both the command text
                            // and the connection string.
                            foreach (WfParameterSQLDataSourceDto dts in (List<object>)parameter.DataSource)
                            {
                                dts.Command = dts.Command?.Replace("%" + depName.Name + "%", depVal);
                                dts.ConnectionString = dts.ConnectionString?.Replace("%" + depName.Name + "%", depVal);
                            }
                            break;
                        }
                    case DataSourceTypeEnum.PS:
                        {
                            foreach (WfParameterPowershellDto dts in (List<object>)parameter.DataSource)
                            {
                                // depVal is overwritten with the helper's result before any
                                // replacement. That returned value is used for this DTO's fields
                                // and is also what the next DTO in the list passes back into the
                                // helper.
                                depVal = AvoidPowerShellInjection(dts.Script, "%" + depName.Name + "%", depVal);
                                dts.Script = dts.Script?.Replace("%" + depName.Name + "%", depVal);
                                dts.Username = dts.Username?.Replace("%" + depName.Name + "%", depVal);
                                dts.Servername = dts.Servername?.Replace("%" + depName.Name + "%", depVal);
                                // Passwords go through GetPasswordFromDependency instead of a
                                // plain Replace, unlike the other fields.
                                dts.Password = dts.Password.GetPasswordFromDependency(depName.Name, depVal);
                            }
                            break;
                        }
                    case DataSourceTypeEnum.VM:
                        {
                            foreach (WfParameterVMPickerDataSourceDto dts in (List<object>)parameter.DataSource)
                            {
                                dts.Attributes = dts.Attributes?.Replace("%" + depName.Name + "%", depVal);
                                if (dts.FolderID != null)
                                {
                                    dts.FolderID = dts.FolderID?.Replace("%" + depName.Name + "%", depVal);
                                }
                                if (dts.FullPath != null)
                                {
                                    dts.FullPath = dts.FullPath.Replace("%" + depName.Name + "%", depVal);
                                }
                                dts.Server = dts.Server?.Replace("%" + depName.Name + "%", depVal);
                                dts.User = dts.User?.Replace("%" + depName.Name + "%", depVal);
                                dts.Pass = dts.Pass.GetPasswordFromDependency(depName.Name, depVal);
                                // The port is handled as text so that a placeholder can be
                                // replaced. A null Port becomes "". The result then goes through
                                // Convert.ToInt32.
                                port = (dts.Port == null ? "" : dts.Port.ToString()) ?? "";
                                dts.Pass = dts.Pass.GetPasswordFromDependency(depName.Name, depVal);
                                port = port.Replace("%" + depName.Name + "%", depVal);

                                // If conversion fails, for example on "" or non-numeric text, the
                                // exception is swallowed and dts.Port keeps its previous value.
                                try
                                {
                                    int port_number = Convert.ToInt32(port);
                                    dts.Port = port_number;
                                }
                                catch
                                {
                                }
                            }
                            break;
                        }
                    case DataSourceTypeEnum.WMI:
                        {
                            // WMI sources get the query, user, machine and password rewritten.
                            foreach (WfParameterWMIDataSourceDto dts in (List<object>)parameter.DataSource)
                            {
                                dts.Query = dts.Query?.Replace("%" + depName.Name + "%", depVal);
                                dts.Username = dts.Username?.Replace("%" + depName.Name + "%", depVal);
                                dts.Machine = dts.Machine?.Replace("%" + depName.Name + "%", depVal);
                                dts.Password = dts.Password.GetPasswordFromDependency(depName.Name, depVal);
                            }
                            break;
                        }
                    case DataSourceTypeEnum.SSH:
                        {
                            // SSH sources get the script, user, host and password rewritten.
                            foreach (WfParameterSSHDto dts in (List<object>)parameter.DataSource)
                            {
                                dts.Script = dts.Script?.Replace("%" + depName.Name + "%", depVal);
                                dts.Username = dts.Username?.Replace("%" + depName.Name + "%", depVal);
                                dts.Host = dts.Host?.Replace("%" + depName.Name + "%", depVal);
                                dts.Password = dts.Password.GetPasswordFromDependency(depName.Name, depVal);
                            }
                            break;
                        }
                    case DataSourceTypeEnum.VMwareHostPicker:
                        {
                            // The host picker follows the VM port pattern: replace in the port
                            // text, then keep the old Port if the result does not parse as an
                            // integer.
                            foreach (WfParameterVMwareHostPickerDataSourceDto dts in (List<object>)parameter.DataSource)
                            {
                                dts.Server = dts.Server?.Replace("%" + depName.Name + "%", depVal);
                                dts.User = dts.User?.Replace("%" + depName.Name + "%", depVal);
                                string vmHpPort = (dts.Port == null ? "" : dts.Port.ToString()) ?? "";
                                vmHpPort = vmHpPort.Replace("%" + depName.Name + "%", depVal);
                                dts.Pass = dts.Pass.GetPasswordFromDependency(depName.Name, depVal);
                                try
                                {
                                    int port_number = Convert.ToInt32(vmHpPort);
                                    dts.Port = port_number;
                                }
                                catch
                                {
                                }

                            }

                            break;
                        }

                    case DataSourceTypeEnum.JavaScript:
                        {
                            // JavaScript sources only carry a script, so that is the only field
                            // rewritten.
                            foreach (WfParameterJavaScriptDataSourceDto jsDataSource in (List<object>)parameter.DataSource)
                            {
                                jsDataSource.Script = jsDataSource.Script?.Replace("%" + depName.Name + "%", depVal);
                            }
                            break;
                        }

                    case DataSourceTypeEnum.Python:
                        {
                            // Python sources likewise have only their script rewritten.
                            foreach (WfParameterPythonDataSourceDto pyDataSource in (List<object>)parameter.DataSource)
                            {
                                pyDataSource.Script = pyDataSource.Script?.Replace("%" + depName.Name + "%", depVal);
                            }
                            break;
                        }
                }

            }

            // Applied after the loop, so a posted or terms-of-use default overrides any
            // script-derived default set by the picker branches.
            if (defaultValue != null)
            {
                parameter.DefaultValue = defaultValue;
            }

            if (parameter.ControlTypeID == CustomControlTypeEnum.Grid)
            {
                // The grid JSON is built from the substituted parameter before a grid without a
                // data source is reset to defaults. It is stored under "gridJsonData_" plus the
                // id, e.g. "gridJsonData_42".
                var gridJson = await CreateGridParameter(parameter, false);
                if (parameter.DataSourceType == DataSourceTypeEnum.None)
                {
                    parameter.ResetToDefaultValues(HttpContext);
                }
                this.ViewData["gridJsonData_" + parameter.Id] = gridJson.Value;
            }

            // Check boxes and combo boxes are saved with StoreValues so that the substituted state
            // is kept alongside the rendered control.
            if (parameter.ControlTypeID == CustomControlTypeEnum.CheckBox)
            {
                parameter.StoreValues(HttpContext);
            }

            if (parameter.ControlTypeID == CustomControlTypeEnum.ComboBox)
            {
                parameter.StoreValues(HttpContext);
            }

            // The returned result is whatever RenderParameterByControlType builds for the
            // parameter's control type.
            return await RenderParameterByControlType(parameter);
        }
    }
}
