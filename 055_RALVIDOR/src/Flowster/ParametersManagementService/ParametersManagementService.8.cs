/*
 * Fills in workflow parameter values from each parameter's name/value Config entries.
 * GetPreselectedValues runs at most one external data source (PowerShell, SQL, Active Directory,
 * WMI, SSH, JavaScript or Python), picked by which config key is present, and writes the joined
 * results into the parameter's DefaultValue. The private helpers replace global-variable
 * placeholders in config text through ParameterHelper. For date-time pickers they can also run a
 * configured script to produce the default. Every method changes the passed WorkflowParameterDto
 * in place, so callers see the new values on that same object.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Returns parameter.DefaultValue in all cases, either unchanged or replaced by the
        /// preselected list. The parameter object itself is modified.
        /// </summary>
        public async Task<object> GetPreselectedValues(WorkflowParameterDto parameter)
        {
            // Preselection runs only when HasPreselection is exactly the lowercase string "true"
            // and the parameter has no DependsOn entries. Any other value, or any dependency,
            // falls through to returning the existing default.
            if (parameter.Config.Any(x => x.Name.Equals("HasPreselection") && x.Value == "true") && parameter.DependsOn.Count == 0)
            {
                // The mere presence of an IgnorePreselection entry turns preselection off,
                // whatever its value.
                if (!parameter.Config.Any(x => x.Name.Equals("IgnorePreselection")))
                {
                    // The else-if chain is ordered, so if several source keys are present only the
                    // first match runs (PSUser before DBCon, PADLdap, PWMIQ, PSSHH, PSJavaScript,
                    // PSPython).
                    if (parameter.Config.Any(x => x.Name.Equals("PSUser")))
                    {
                        // Where(...).First() throws InvalidOperationException when a key is
                        // absent, so every companion key (PSPass, PSMachine, PSText) must exist
                        // once PSUser does.
                        var psUser = parameter.Config.Where(x => x.Name == "PSUser").First().Value;
                        var psPass = parameter.Config.Where(x => x.Name == "PSPass").First().Value;
                        var psServer = parameter.Config.Where(x => x.Name == "PSMachine").First().Value;
                        var psScript = parameter.Config.Where(x => x.Name == "PSText").First().Value;
                        var values = await _parametersCompatibilityService.ExecutePSS(new WfParameterPowershellDto
                        {
                            Script = psScript,
                            Servername = psServer,
                            Username = psUser,
                            Password = psPass
                        });

                        // Each item is followed by the default separator, including the last one.
                        // For example, values ["a","b"] give "a" + sep + "b" + sep, and an empty
                        // result gives just one separator.
                        parameter.DefaultValue = string.Join(Constants.DefaultSeparator, values) + Constants.DefaultSeparator;
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("DBCon")))
                    {
                        var dblCon = parameter.Config.Where(x => x.Name == "DBCon").First().Value;
                        var dblCommand = parameter.Config.Where(x => x.Name == "DBCommand").First().Value;
                        // The DBCon entry is passed as the connection and DBCommand as the command
                        // text. Both keys must be present.
                        var values = await _parametersCompatibilityService.EvaluateSQLParameter(dblCon, dblCommand);

                        parameter.DefaultValue = string.Join(Constants.DefaultSeparator, values) + Constants.DefaultSeparator;
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("PADLdap")))
                    {
                        var ldap = parameter.Config.Where(x => x.Name == "PADLdap").First().Value;
                        var attribute = parameter.Config.Where(x => x.Name == "PADAttribute").First().Value;
                        var filter = parameter.Config.Where(x => x.Name == "PADFilter").First().Value;
                        // The argument order differs from the config read order: the filter goes
                        // before the attribute.
                        var values = await _userManagementService.PreviewADValues(ldap, filter, attribute);

                        parameter.DefaultValue = string.Join(Constants.DefaultSeparator, values) + Constants.DefaultSeparator;
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("PWMIQ")))
                    {
                        var query = parameter.Config.Where(x => x.Name == "PWMIQ").First().Value;
                        var username = parameter.Config.Where(x => x.Name == "PWMIU").First().Value;
                        var password = parameter.Config.Where(x => x.Name == "PWMIP").First().Value;
                        var machine = parameter.Config.Where(x => x.Name == "PWMIM").First().Value;
                        // PWMIU, PWMIP and PWMIM must all exist alongside PWMIQ, otherwise First()
                        // throws before the query runs.
                        var values = await _parametersCompatibilityService.EvaluateWMIQueryToList(new WfParameterWMIDataSourceDto
                        {
                            Username = username,
                            Password = password,
                            Machine = machine,
                            Query = query
                        });

                        parameter.DefaultValue = string.Join(Constants.DefaultSeparator, values) + Constants.DefaultSeparator;
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("PSSHH")))
                    {
                        var host = parameter.Config.Where(x => x.Name == "PSSHH").First().Value;
                        var username = parameter.Config.Where(x => x.Name == "PSSHU").First().Value;
                        var password = parameter.Config.Where(x => x.Name == "PSSHP").First().Value;
                        var script = parameter.Config.Where(x => x.Name == "PSSHS").First().Value;

                        // The PSSHSC entry must exist, but its value may be empty. An empty or
                        // null value selects the password-only call below.
                        var certPath = parameter.Config.Where(x => x.Name == "PSSHSC").First().Value;
                        var executeWithCert = !string.IsNullOrEmpty(certPath);
                        var valueResponse = String.Empty;
                        if (executeWithCert)
                        {
                            // Both branches call the same service method. The certificate branch
                            // adds the certificate path and reuses the password as the key
                            // passphrase.
                            valueResponse = await _parametersCompatibilityService.ExecuteSSHDTSCertificate(new WfParameterSSHDto
                            {
                                Host = host,
                                Username = username,
                                Password = password,
                                Passphrase = password,
                                Script = script,
                                Certificate = certPath
                            });
                        }
                        else
                        {
                            valueResponse = await _parametersCompatibilityService.ExecuteSSHDTSCertificate(new WfParameterSSHDto
                            {
                                Host = host,
                                Username = username,
                                Password = password,
                                Script = script
                            });
                        }
                        // The SSH output is split on ';' unless an SSHSeparator entry supplies a
                        // different character. Only the first character of that entry is used.
                        char separator = ';';
                        var sep_config = parameter.Config.FirstOrDefault(x => x.Name == "SSHSeparator");
                        if (sep_config != null)
                        {
                            separator = sep_config.Value[0];
                        }
                        // TrimEnd strips every trailing separator so the split yields no empty
                        // last item. For example, "x;y;;" gives ["x","y"]. Empty items in the
                        // middle, as in "x;;y", are kept.
                        string[] parts = valueResponse.TrimEnd(separator).Split(separator);
                        // The split pieces are rejoined with the default separator and a trailing
                        // one, matching the format of the other sources.
                        valueResponse = string.Join(Constants.DefaultSeparator, parts) + Constants.DefaultSeparator;

                        parameter.DefaultValue = valueResponse;
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("PSJavaScript")))
                    {
                        var bash_script = parameter.Config.FirstOrDefault(x => x.Name == "PSJavaScript");
                        if (bash_script != null)
                        {
                            // The script comes straight from the PSJavaScript config value, with
                            // no global-variable substitution.
                            var result = await ExecuteJavaScript(new WfParameterJavaScriptDataSourceDto
                            {
                                Script = bash_script.Value
                            });
                            // A Key of 0 is treated as success. Any other key leaves DefaultValue
                            // as it was.
                            if (result.Key == 0)
                            {
                                char separator = ';';
                                // JavaScript output uses its own separator key, JSSeparator, which
                                // also defaults to ';'.
                                var sep_config = parameter.Config.FirstOrDefault(x => x.Name == "JSSeparator");
                                if (sep_config != null)
                                {
                                    separator = sep_config.Value[0];
                                }
                                var valueResponse = result.Value;
                                string[] parts = valueResponse.TrimEnd(separator).Split(separator);
                                valueResponse = string.Join(Constants.DefaultSeparator, parts) + Constants.DefaultSeparator;
                                parameter.DefaultValue = valueResponse;
                            }
                        }
                    }
                    else if (parameter.Config.Any(x => x.Name.Equals("PSPython")))
                    {
                        var python_script = parameter.Config.FirstOrDefault(x => x.Name == "PSPython");
                        if (python_script != null)
                        {
                            // Same flow as the JavaScript branch, with the script read from
                            // PSPython.
                            var result = await ExecutePythonScript(new WfParameterPythonDataSourceDto
                            {
                                Script = python_script.Value
                            });
                            // As with JavaScript, only a Key of 0 replaces the default. Otherwise
                            // the old value remains.
                            if (result.Key == 0)
                            {
                                char separator = ';';
                                // Python output is split using PYSeparator, or ';' if that key is
                                // absent.
                                var sep_config = parameter.Config.FirstOrDefault(x => x.Name == "PYSeparator");
                                if (sep_config != null)
                                {
                                    separator = sep_config.Value[0];
                                }
                                var valueResponse = result.Value;
                                string[] parts = valueResponse.TrimEnd(separator).Split(separator);
                                valueResponse = string.Join(Constants.DefaultSeparator, parts) + Constants.DefaultSeparator;
                                parameter.DefaultValue = valueResponse;
                            }
                        }
                    }
                }
            }

            // Also reached when no source key matched or the script returned a non-zero key. In
            // those cases the caller gets the original default.
            return parameter.DefaultValue;
        }

        private async Task ConfigureTermsOfUseParameter(List<CVariableDto> globalVars, WorkflowParameterDto parameter)
        {
            try
            {
                // Reads the Message config entry, substitutes global variables into it and writes
                // it back to the same entry, so the displayed text carries the resolved values.
                var message = ParameterHelper.GetValueFromConfig(parameter, "Message");

                message = ParameterHelper.ReplaceGVValues(message, globalVars);
                ParameterHelper.SetValueToConfig(parameter, "Message", message);
            }
            catch (Exception ex)
            {
                // Failures are logged under this method's name and then rethrown, so the caller
                // still sees the exception.
                await _loggingService.LogException("ParametersManagement.ConfigureTermsOfUseParameter()", ex);
                throw ex;
            }
        }

        private async Task ConfigureDateTimePickerScriptDefaultValue(List<CVariableDto> globalVars, WorkflowParameterDto parameter)
        {
            // The script model is fixed to the DateTimePicker control type and the default date
            // format, whatever the parameter says.
            ParameterDefaultValueScriptVM model = new ParameterDefaultValueScriptVM()
            {
                ControlType = ParameterControlType.DateTimePicker,
                Format = Constants.DefaultDateFormat
            };
            string scriptEnabled = ParameterHelper.GetValueFromConfig(parameter, "ScriptEnabled");
            // The check is null-safe and case-insensitive. If the flag is missing or not "true",
            // the method returns without touching DefaultValue.
            if (scriptEnabled?.ToLower() == "true")
            {
                string scriptType = ParameterHelper.GetValueFromConfig(parameter, "ScriptType");
                // Enum.Parse is case-sensitive and throws if ScriptType is missing or is not a
                // name of ParameterDefaultValueScriptType.
                model.ScriptType = (ParameterDefaultValueScriptType)Enum.Parse(typeof(ParameterDefaultValueScriptType), scriptType);
                model.Machine = ParameterHelper.GetValueFromConfig(parameter, "ScriptMachine");
                model.User = ParameterHelper.GetValueFromConfig(parameter, "ScriptUser");
                model.Password = ParameterHelper.GetValueFromConfig(parameter, "ScriptPassword");
                model.Script = ParameterHelper.GetValueFromConfig(parameter, "Script");
            }
            else
            {
                return;
            }
            // Global variables are substituted only after all four values are read, so machine,
            // user, password and script text can all refer to them.
            model.Machine = ParameterHelper.ReplaceGVValues(model.Machine, globalVars);
            model.User = ParameterHelper.ReplaceGVValues(model.User, globalVars);
            model.Password = ParameterHelper.ReplaceGVValues(model.Password, globalVars);
            model.Script = ParameterHelper.ReplaceGVValues(model.Script, globalVars);

            // The script result becomes the default as is. No parsing or format check happens
            // here.
            string defaultValue = await ExecuteParameterDefaultValueScript(model);

            // If the script returns nothing usable, the default becomes DateTime.MinValue (year 1,
            // January 1) formatted with the invariant culture, rather than staying empty.
            if(string.IsNullOrWhiteSpace(defaultValue))
            {
                DateTime date = default(DateTime);
                defaultValue = date.ToString(Constants.DefaultDateFormat, CultureInfo.InvariantCulture);
            }

            parameter.DefaultValue = defaultValue;
        }

        /// <summary>
        /// Only substitutes global variables into the DropDownListContent entry and writes it back.
        /// It runs no script and is synchronous, unlike the other helpers.
        /// </summary>
        private void ConfigureGridScriptDefaultValue(List<CVariableDto> globalVars, WorkflowParameterDto parameter)
        {
            string content = ParameterHelper.ReplaceGVValues(ParameterHelper.GetValueFromConfig(parameter, "DropDownListContent"), globalVars);
            ParameterHelper.SetValueToConfig(parameter, "DropDownListContent", content);
        }
    }
}
