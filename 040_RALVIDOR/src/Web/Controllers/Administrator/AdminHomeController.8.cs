/*
 * Looks up what the administrator pages need for one workflow parameter. GetParameterDataSource
 * takes a parameter id, a data-source type, a control name and an optional selected source. It
 * loads the parameter, and the typed data source where the branch needs it, from _tasksService and
 * returns them together as JSON. A single else-if chain picks the branch, and its order decides
 * precedence: type-and-control pairs for the grid and adusersselector controls come first, then
 * branches keyed on control alone, then branches keyed on type alone. Some branches change the
 * loaded objects before sending them, by decrypting stored password values, HTML-decoding a
 * message or filling blank AD settings from the parameter. When no branch matches, the
 * empty-string JsonResult created at the start is wrapped and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Infrastructure;
using System.Text;
using System.Data;
using System.Web;
using System.Security.Claims;
using System.Security.Cryptography;
using RALVIDOR.Flowster.DAL;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.Web.Models;
using Web.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Returns a JsonResult whose value is an anonymous object with a result field plus data,
        /// param, config or extra fields, depending on the branch. type is matched
        /// case-insensitively by lowercasing it, but control is compared with exact, case-sensitive
        /// strings, so control "Grid" matches none of the grid branches. Each service call is
        /// awaited in turn, and no two lookups run in parallel.
        /// </summary>
        public async Task<JsonResult> GetParameterDataSource(int parameterId, string type, string control = null, string selectedDataSource = "")
        {
            // This default stays in place when no branch assigns a value. That includes an
            // adpicker request whose selectedDataSource is neither standard nor advanced.
            JsonResult result = new JsonResult("");

            // A null type becomes empty so that the repeated type.ToLower() calls below cannot
            // throw. An empty type can then only match the branches keyed on control alone.
            if (type == null)
            {
                type = "";
            }

            // In the grid branches the result field is the data source's Custom_Control_Type, the
            // whole data source goes in data, and only the parameter's Config list is sent, not
            // the full parameter. These pairs sit ahead of the type-only branches further down. So
            // type "ps" with control "grid" lands here and never reaches the later ps branch that
            // sends the full parameter.
            if (type.ToLower() == "ps" && !string.IsNullOrWhiteSpace(control) && control == "grid")
            {
                // The data source and the parameter are loaded by the same id, and both lookups
                // are needed because the response combines a field from each.
                var resultPS = await _tasksService.GetPSDataSource(parameterId);
                var resultPSParam = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultPS.Custom_Control_Type,
                    data = resultPS,
                    config = resultPSParam.Config
                });
            }
            else if (type.ToLower() == "ssh" && !string.IsNullOrWhiteSpace(control) && control == "grid")
            {
                var resultSSH = await _tasksService.GetSSHDataSource(parameterId);
                var resultSSHParam = await _tasksService.GetParameterValues(parameterId);

                // Interactivity is rewritten from the parameter's config instead of keeping the
                // stored data-source value. The config text is lowercased and compared with
                // "true", so "True" or "TRUE" gives true and any other text, such as "yes" or "1",
                // gives false. The ternary always hands Convert.ToBoolean a literal it can parse.
                resultSSH.Interactivity = Convert.ToBoolean(ParameterHelper.GetValueFromConfig(resultSSHParam, "Interactivity").ToLower() == "true" ? "true" : "false");

                result = new JsonResult(new
                {
                    result = resultSSH.Custom_Control_Type,
                    data = resultSSH,
                    config = resultSSHParam.Config
                });
            }
            else if (type.ToLower() == "wmi" && !string.IsNullOrWhiteSpace(control) && control == "grid")
            {
                // WMI grid requests have the same shape as the ps grid branch, with no change made
                // to the loaded WMI data source.
                var resultWMI = await _tasksService.GetWMIDataSource(parameterId);
                var resultWMIParam = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultWMI.Custom_Control_Type,
                    data = resultWMI,
                    config = resultWMIParam.Config
                });
            }
            else if (type.ToLower() == "sql" && !string.IsNullOrWhiteSpace(control) && control == "grid")
            {
                // SQL grid requests load the SQL data source and return it unchanged beside the
                // parameter's Config.
                var resultSQL = await _tasksService.GetSQLDataSource(parameterId);
                var resultSQLParam = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultSQL.Custom_Control_Type,
                    data = resultSQL,
                    config = resultSQLParam.Config
                });
            }
            else if (type.ToLower() == "javascript" && !string.IsNullOrWhiteSpace(control) && control == "grid")
            {
                // The JavaScript and Python grid branches follow the same pattern, each with its
                // own data source and no changes.
                var resultJavaScript = await _tasksService.GetJavaScriptDataSource(parameterId);
                var resultJavaScriptParam = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultJavaScript.Custom_Control_Type,
                    data = resultJavaScript,
                    config = resultJavaScriptParam.Config
                });
            }
            else if (type.ToLower() == "python" && !string.IsNullOrWhiteSpace(control) && control == "grid")
            {
                var resultPythonScript = await _tasksService.GetPythonDataSource(parameterId);
                var resultPythonScriptParam = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultPythonScript.Custom_Control_Type,
                    data = resultPythonScript,
                    config = resultPythonScriptParam.Config
                });
            }
            else if (type.ToLower() == "static" && !string.IsNullOrWhiteSpace(control) && control == "adusersselector")
            {
                // A static selector fetches no data source. The result field is the parameter's
                // ControlTypeID and the full parameter is sent as param. All adusersselector
                // branches use ControlTypeID here rather than a data source's Custom_Control_Type.
                var resultStaticObjSelectorParam = await _tasksService.GetParameterValues(parameterId);                

                result = new JsonResult(new
                {
                    result = resultStaticObjSelectorParam.ControlTypeID,
                    param = resultStaticObjSelectorParam
                });
            }
            else if (type.ToLower() == "ad" && !string.IsNullOrWhiteSpace(control) && control == "adusersselector")
            {
                // The parameter is loaded first because its Ldap, Adusprop and Adfilter values are
                // the fallbacks for blank settings on the AD data source.
                var resultADObjSelectorParam = await _tasksService.GetParameterValues(parameterId);
                #region get parameters from ad data source
                WfParameterADDatasourceDto resultAD = await _tasksService.GetADDataSource(parameterId);
                // DataSource_Type is forced to AD on the returned object, whatever value was
                // stored.
                resultAD.DataSource_Type = DataSourceTypeEnum.AD;

                // Each blank setting (null, empty or whitespace) is filled on its own. A data
                // source with its own filter keeps it even while its LDAP path is taken from the
                // parameter. A null Ldap on the parameter becomes an empty string, while Adusprop
                // and Adfilter are copied as they are, null included.
                if (string.IsNullOrWhiteSpace(resultAD.LDAP))
                {
                    resultAD.LDAP = resultADObjSelectorParam.Ldap ?? "";
                }

                if (string.IsNullOrWhiteSpace(resultAD.ADObjectType))
                {
                    resultAD.ADObjectType = resultADObjSelectorParam.Adusprop;
                }

                if (string.IsNullOrWhiteSpace(resultAD.Filter))
                {
                    resultAD.Filter = resultADObjSelectorParam.Adfilter;
                }
                #endregion
                // Both the patched AD data source and the parameter go into the response, with the
                // parameter's ControlTypeID as the result field.
                result = new JsonResult(new
                {
                    result = resultADObjSelectorParam.ControlTypeID,
                    data = resultAD,
                    param = resultADObjSelectorParam
                });

            }
            else if (type.ToLower() == "ps" && !string.IsNullOrWhiteSpace(control) && control == "adusersselector")
            {
                // The remaining adusersselector pairs differ only in which data source they load.
                // Unlike the AD pair above, none of them change the loaded objects.
                var resultPSObjSelectorParam = await _tasksService.GetParameterValues(parameterId);
                var resultPS = await _tasksService.GetPSDataSource(parameterId);

                result = new JsonResult(new
                {
                    result = resultPSObjSelectorParam.ControlTypeID,
                    data = resultPS,
                    param = resultPSObjSelectorParam
                });
            }
            else if (type.ToLower() == "sql" && !string.IsNullOrWhiteSpace(control) && control == "adusersselector")
            {
                // The SQL selector sends the parameter first in param and the SQL data source in
                // data, the same shape as the ps selector.
                var resultSQLObjSelectorParam = await _tasksService.GetParameterValues(parameterId);
                var resultSQL = await _tasksService.GetSQLDataSource(parameterId);

                result = new JsonResult(new
                {
                    result = resultSQLObjSelectorParam.ControlTypeID,
                    data = resultSQL,
                    param = resultSQLObjSelectorParam
                });
            }
            else if (type.ToLower() == "wmi" && !string.IsNullOrWhiteSpace(control) && control == "adusersselector")
            {
                var resultWMIObjSelectorParam = await _tasksService.GetParameterValues(parameterId);
                var resultWMI = await _tasksService.GetWMIDataSource(parameterId);

                result = new JsonResult(new
                {
                    result = resultWMIObjSelectorParam.ControlTypeID,
                    data = resultWMI,
                    param = resultWMIObjSelectorParam
                });
            }
            else if (type.ToLower() == "ssh" && !string.IsNullOrWhiteSpace(control) && control == "adusersselector")
            {
                var resultSSHObjSelectorParam = await _tasksService.GetParameterValues(parameterId);
                var resultSSH = await _tasksService.GetSSHDataSource(parameterId);

                result = new JsonResult(new
                {
                    result = resultSSHObjSelectorParam.ControlTypeID,
                    data = resultSSH,
                    param = resultSSHObjSelectorParam
                });
            }
            else if (type.ToLower() == "javascript" && !string.IsNullOrWhiteSpace(control) && control == "adusersselector")
            {
                var resultJSObjSelectorParam = await _tasksService.GetParameterValues(parameterId);
                var resultJS = await _tasksService.GetJavaScriptDataSource(parameterId);

                result = new JsonResult(new
                {
                    result = resultJSObjSelectorParam.ControlTypeID,
                    data = resultJS,
                    param = resultJSObjSelectorParam
                });
            }
            else if (type.ToLower() == "python" && !string.IsNullOrWhiteSpace(control) && control == "adusersselector")
            {
                var resultPYObjSelectorParam = await _tasksService.GetParameterValues(parameterId);
                var resultPY = await _tasksService.GetPythonDataSource(parameterId);

                result = new JsonResult(new
                {
                    result = resultPYObjSelectorParam.ControlTypeID,
                    data = resultPY,
                    param = resultPYObjSelectorParam
                });
            }
            else if (!string.IsNullOrWhiteSpace(control) && control == "adpicker")
            {
                // Control-only branches start here and take precedence over the type-only branches
                // below. For example, type "sql" with control "checkbox" reaches the checkbox
                // branch, not the sql one.
                var resultADPickerSelectorParam = await _tasksService.GetParameterValues(parameterId);

                // isStandard only records whether type was "standard". It is echoed back in both
                // responses but does not by itself choose between the inner branches.
                var isStandard = type.ToLower() == "standard";

                // A single AD data source is returned only when type and selectedDataSource are
                // both "standard". Type "ad" with selectedDataSource "standard" matches neither
                // inner branch and leaves result as the empty default.
                if (isStandard && !string.IsNullOrWhiteSpace(selectedDataSource) && selectedDataSource.ToLower() == "standard")
                {
                    WfParameterADDatasourceDto resultADPicker = await _tasksService.GetADDataSource(parameterId);
                    result = new JsonResult(new
                    {
                        result = resultADPickerSelectorParam.ControlTypeID,
                        data = resultADPicker,
                        param = resultADPickerSelectorParam,
                        isStandard = isStandard
                    });
                }
                else if (!string.IsNullOrWhiteSpace(selectedDataSource) && selectedDataSource.ToLower() == "advanced")
                {
                    // The advanced case loads a list through GetADDataSources and ignores type. So
                    // type "standard" with selectedDataSource "advanced" returns the list with
                    // isStandard set to true.
                    List<WfParameterADDatasourceDto> resultADPickerAdvanced = await _tasksService.GetADDataSources(parameterId);
                    result = new JsonResult(new
                    {
                        result = resultADPickerSelectorParam.ControlTypeID,
                        data = resultADPickerAdvanced,
                        param = resultADPickerSelectorParam,
                        isStandard = isStandard
                    });
                }           
            }
            else if (!string.IsNullOrWhiteSpace(control) && (control == "datetimepicker" || control == "datepicker"))
            {
                // datetimepicker and datepicker controls share this branch and get identical
                // handling.
                WorkflowParameterDto datetimepickerParamValue = await _tasksService.GetParameterValues(parameterId);

                // Only the first config entry named exactly ScriptPassword is decrypted, in place
                // on the loaded parameter, so the param sent back carries the decrypted value. The
                // key text comes from Globals.GetString(Globals.lsb), the same call every
                // decrypting branch here uses.
                WfParameterConfigDto passwordScript = datetimepickerParamValue.Config.FirstOrDefault(a => a.Name == "ScriptPassword");
                if (passwordScript != null)
                {
                    passwordScript.Value = Decrypt.WithAES(passwordScript.Value, Globals.GetString(Globals.lsb));
                }

                // MinDateValue and MaxDateValue are also lifted out as top-level mindatestring and
                // maxdatestring fields beside the full param.
                result = new JsonResult(new
                {
                    result = datetimepickerParamValue.ControlTypeID,
                    param = datetimepickerParamValue,
                    mindatestring = datetimepickerParamValue.MinDateValue,
                    maxdatestring = datetimepickerParamValue.MaxDateValue
                });
            }

            else if (!string.IsNullOrWhiteSpace(control) && control == "slider")
            {
                WorkflowParameterDto sliderParamValue = await _tasksService.GetParameterValues(parameterId);
                // DisplayValues is read as text from the parameter's config. When it is blank,
                // DisplaySentValues keeps whatever value the service loaded.
                string displayValuesConfig = ParameterHelper.GetValueFromConfig(sliderParamValue, "DisplayValues");
                if (!string.IsNullOrWhiteSpace(displayValuesConfig))
                {
                    // ParameterHelper.ToDisplayValuesPair turns the config text into the pairs
                    // placed on DisplaySentValues, which are then serialised with the rest of
                    // param.
                    sliderParamValue.DisplaySentValues = ParameterHelper.ToDisplayValuesPair(displayValuesConfig);
                }

                result = new JsonResult(new
                {
                    result = sliderParamValue.ControlTypeID,
                    param = sliderParamValue
                });
            }
            else if (!string.IsNullOrWhiteSpace(control) && control == "termsofuse")
            {
                WorkflowParameterDto termsOfUseParamValue = await _tasksService.GetParameterValues(parameterId);

                // The stored Message is HTML-decoded and written back into the same config entry.
                // Text saved as "&lt;b&gt;Accept&lt;/b&gt;" is therefore sent as "<b>Accept</b>".
                var messageValue = HttpUtility.HtmlDecode(ParameterHelper.GetValueFromConfig(termsOfUseParamValue, "Message"));
                ParameterHelper.SetValueToConfig(termsOfUseParamValue, "Message", messageValue);

                result = new JsonResult(new
                {
                    result = termsOfUseParamValue.ControlTypeID,
                    param = termsOfUseParamValue
                });
            }
            else if (!string.IsNullOrWhiteSpace(control) && control == "filebrowser")
            {
                // The file browser, checkbox, system info and logged-user controls all send the
                // parameter untouched, with its ControlTypeID as the result field.
                WorkflowParameterDto fileBrowserParameter = await _tasksService.GetParameterValues(parameterId);
                result = new JsonResult(new
                {
                    result = fileBrowserParameter.ControlTypeID,
                    param = fileBrowserParameter
                });
            }
            else if (!string.IsNullOrWhiteSpace(control) && control == "timepicker")
            {
                // Time pickers decrypt a ScriptPassword config entry the same way as the date
                // pickers but add no min or max date fields.
                WorkflowParameterDto timepickerParamValue = await _tasksService.GetParameterValues(parameterId);

                WfParameterConfigDto passwordScript = timepickerParamValue.Config.FirstOrDefault(a => a.Name == "ScriptPassword");
                if (passwordScript != null)
                {
                    passwordScript.Value = Decrypt.WithAES(passwordScript.Value, Globals.GetString(Globals.lsb));
                }

                result = new JsonResult(new
                {
                    result = timepickerParamValue.ControlTypeID,
                    param = timepickerParamValue
                });
            }
            else if (!string.IsNullOrWhiteSpace(control) && control == "checkbox")
            {
                WorkflowParameterDto checkboxParam = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = checkboxParam.ControlTypeID,
                    param = checkboxParam
                });
            }
            else if (!string.IsNullOrWhiteSpace(control) && control == "systeminfo")
            {
                // The system info control needs no data source, only the parameter itself.
                WorkflowParameterDto systeminfoParam = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = systeminfoParam.ControlTypeID,
                    param = systeminfoParam
                });
            }
            else if (!string.IsNullOrWhiteSpace(control) && control == "passwordbox")
            {
                WorkflowParameterDto passwordBoxParam = await _tasksService.GetParameterValues(parameterId);
                // The parameter's DefaultValue is converted to text and replaced with its
                // decrypted form. Because of the ?. operator, a null DefaultValue reaches
                // Decrypt.WithAES as null.
                passwordBoxParam.DefaultValue = Decrypt.WithAES(passwordBoxParam.DefaultValue?.ToString(), Globals.GetString(Globals.lsb));
                result = new JsonResult(new
                {
                    result = passwordBoxParam.ControlTypeID,
                    param = passwordBoxParam
                });
            }
            else if (!string.IsNullOrWhiteSpace(control) && control == "loggeduser")
            {
                WorkflowParameterDto loggedinUserParameter = await _tasksService.GetParameterValues(parameterId);
                result = new JsonResult(new
                {
                    result = loggedinUserParameter.ControlTypeID,
                    param = loggedinUserParameter
                });
            }
            else if (!string.IsNullOrWhiteSpace(control) && control == "vmpicker" &&
                selectedDataSource.ToLower() == "vmware")
            {
                // The three vmpicker branches are identical apart from the selectedDataSource text
                // they match: "vmware", "hyperv v2" or "xenserver". Any other text falls through
                // the chain to the type-only branches.
                WorkflowParameterDto vmwarePicker = await _tasksService.GetParameterValues(parameterId);

                // A vmpicker parameter whose DataSourceType is not VM ends the request early. The
                // bare empty JsonResult is returned directly rather than being wrapped like the
                // final return.
                if (vmwarePicker.DataSourceType != DataSourceTypeEnum.VM)
                    return new JsonResult("");

                // The VM data source is loaded only after the type check passes, and its Pass is
                // decrypted before it is sent back under the vm_data key.
                WfParameterVMPickerDataSourceDto resultVMWare = await _tasksService.GetVMDataSource(parameterId);

                #region Decrypt
                resultVMWare.Pass = Decrypt.WithAES(resultVMWare.Pass, Globals.GetString(Globals.lsb));
                #endregion

                result = new JsonResult(new
                {
                    result = vmwarePicker.ControlTypeID,
                    param = vmwarePicker,
                    vm_data = resultVMWare
                });
            }

            else if (!string.IsNullOrWhiteSpace(control) && control == "vmpicker" &&
                selectedDataSource.ToLower() == "hyperv v2")
            {
                WorkflowParameterDto hyperVv2Picker = await _tasksService.GetParameterValues(parameterId);

                if (hyperVv2Picker.DataSourceType != DataSourceTypeEnum.VM)
                    return new JsonResult("");

                // The Hyper-V branch uses the same GetVMDataSource lookup as the VMware one; only
                // the matched selectedDataSource text differs.
                WfParameterVMPickerDataSourceDto resultVHyperV2 = await _tasksService.GetVMDataSource(parameterId);

                #region Decrypt
                resultVHyperV2.Pass = Decrypt.WithAES(resultVHyperV2.Pass, Globals.GetString(Globals.lsb));
                #endregion

                result = new JsonResult(new
                {
                    result = hyperVv2Picker.ControlTypeID,
                    param = hyperVv2Picker,
                    vm_data = resultVHyperV2
                });
            }

            else if (!string.IsNullOrWhiteSpace(control) && control == "vmpicker" &&
                selectedDataSource.ToLower() == "xenserver")
            {
                WorkflowParameterDto xenServerPicker = await _tasksService.GetParameterValues(parameterId);

                if (xenServerPicker.DataSourceType != DataSourceTypeEnum.VM)
                    return new JsonResult("");

                // The XenServer branch also decrypts Pass and returns the data source as vm_data.
                WfParameterVMPickerDataSourceDto resultVXEN = await _tasksService.GetVMDataSource(parameterId);

                #region Decrypt
                resultVXEN.Pass = Decrypt.WithAES(resultVXEN.Pass, Globals.GetString(Globals.lsb));
                #endregion

                result = new JsonResult(new
                {
                    result = xenServerPicker.ControlTypeID,
                    param = xenServerPicker,
                    vm_data = resultVXEN
                });
            }
            else if (!string.IsNullOrWhiteSpace(control) && control == "vmwarehostpicker")
            {
                // The host picker has no DataSourceType check. It always loads the host data
                // source, decrypts its Pass and returns it as host_data.
                WorkflowParameterDto hostPicker = await _tasksService.GetParameterValues(parameterId);

                WfParameterVMwareHostPickerDataSourceDto resultHostPicker = await _tasksService.GetVmwareHostPickerDataSource(parameterId);

                #region Decrypt
                resultHostPicker.Pass = Decrypt.WithAES(resultHostPicker.Pass, Globals.GetString(Globals.lsb));
                #endregion

                result = new JsonResult(new
                {
                    result = hostPicker.ControlTypeID,
                    param = hostPicker,
                    host_data = resultHostPicker
                });
            }
            else if (type.ToLower() == "sql")
            {
                // Type-only fallbacks start here. They are reached only when no earlier branch
                // matched, for instance type "sql" with no control or with an unlisted one.
                var resultSQLParameter = await _tasksService.GetParameterValues(parameterId);
                var resultSQL = await _tasksService.GetSQLDataSource(parameterId);

                result = new JsonResult(new
                {
                    result = resultSQLParameter.ControlTypeID,
                    data = resultSQL,
                    param = resultSQLParameter
                });
            }
            else if (type.ToLower() == "ps")
            {
                // The sql, ps and wmi fallbacks take the result field from the parameter's
                // ControlTypeID. The ssh, javascript, python and ad fallbacks below take it from
                // the data source's Custom_Control_Type instead.
                var resultPS = await _tasksService.GetPSDataSource(parameterId);
                var resultPSParameter = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultPSParameter.ControlTypeID,
                    data = resultPS,
                    param = resultPSParameter
                });
            }
            else if (type.ToLower() == "wmi")
            {
                var resultWMIParameter = await _tasksService.GetParameterValues(parameterId);
                var resultWMI = await _tasksService.GetWMIDataSource(parameterId);

                result = new JsonResult(new
                {
                    result = resultWMIParameter.ControlTypeID,
                    data = resultWMI,
                    param = resultWMIParameter
                });
            }
            else if (type.ToLower() == "ssh")
            {
                // Unlike the ssh grid branch, this one sends the stored Interactivity value
                // without reading the parameter config, and it sends the full parameter rather
                // than just its Config.
                var resultSSH = await _tasksService.GetSSHDataSource(parameterId);
                var resultSSHParameter = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultSSH.Custom_Control_Type,
                    data = resultSSH,
                    param = resultSSHParameter
                });
            }
            else if (type.ToLower() == "javascript")
            {
                // The JavaScript fallback loads the data source before the parameter, but both are
                // awaited before the response is built, so the order does not change the output.
                var resultJS = await _tasksService.GetJavaScriptDataSource(parameterId);
                var resultJSParameter = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultJS.Custom_Control_Type,
                    data = resultJS,
                    param = resultJSParameter
                });
            }
            else if (type.ToLower() == "python")
            {
                var resultPython = await _tasksService.GetPythonDataSource(parameterId);
                var resultPythonParameter = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                    {
                        result = resultPython.Custom_Control_Type,
                        data = resultPython,
                        param = resultPythonParameter
                  });
            }
            else if (type.ToLower() == "standard")
            {
                // The standard, custom values and static types need no data source, so the full
                // parameter is sent on its own. The "custom values" match includes the space.
                var resultStandardText = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultStandardText.ControlTypeID,
                    param = resultStandardText
                });
            }
            else if (type.ToLower() == "custom values")
            {
                var resultCustomValues = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultCustomValues.ControlTypeID,
                    param = resultCustomValues
                });
            }
            else if (type.ToLower() == "ad")
            {
                // For type "ad" without an adusersselector or adpicker control, the AD data source
                // goes out unpatched. This differs from the adusersselector branch, which fills
                // its blanks from the parameter.
                var resultAD = await _tasksService.GetADDataSource(parameterId);
                var resultADParameter = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultAD.Custom_Control_Type,
                    data = resultAD,
                    param = resultADParameter
                });
            }
            else if (type.ToLower() == "static")
            {
                // A static type with any control not handled above reaches this branch, which
                // sends the same shape as the standard one.
                var resultStaticValues = await _tasksService.GetParameterValues(parameterId);

                result = new JsonResult(new
                {
                    result = resultStaticValues.ControlTypeID,
                    param = resultStaticValues
                });
            }
            // The response is a new JsonResult whose value is result, itself a JsonResult. Every
            // branch, including the empty default, therefore goes out wrapped one level. Only the
            // vmpicker early returns skip this wrapping.
            return new JsonResult(result);
        }
    }
}
