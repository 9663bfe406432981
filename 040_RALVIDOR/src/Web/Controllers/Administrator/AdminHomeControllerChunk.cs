/*
 * Admin controller actions that either test a connection to a virtual machine host or save how a
 * workflow parameter's input control is configured. Each test action fills a
 * VirtualMachineDetailsVM from the posted modal and builds a connection string for its host type.
 * It then calls the matching _tasksService test method and turns the boolean into "OK" or an empty
 * string. Each save action builds a WorkflowParameterEditVM with the parameter id, a numeric
 * control type and named WfParameterConfigDto entries, then passes it to
 * _tasksService.SaveWorkflowParameterValues. Several password values go through Encrypt.WithAES,
 * each call with the same second argument.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models.EditParametersModals;
using RALVIDOR.Flowster.Web.Controllers;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Models;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        public async Task<JsonResult> TestVmwareVMPickerConnection(VMWareModal modal)
        {
            var detailsVM = new RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.VirtualMachineDetailsVM();
            detailsVM.FolderId = modal.FolderID;
            detailsVM.ConnectionString = await ReplaceGVariables(modal.URL, false);
            detailsVM.FullPath = await ReplaceGVariables(modal.FullPath, false);
            detailsVM.HostName = await ReplaceGVariables(modal.URL, false);
            detailsVM.Port = modal.Port;
            detailsVM.Recursive = modal.HasRecursiveSearch;
            detailsVM.Templates = modal.HasTemplates;
            detailsVM.UserName = await ReplaceGVariables(modal.Username, false);

            // The password is first passed through ReplaceGVariables, then decrypted if possible.
            // Decrypt then encrypt means a posted value that already decrypts is not wrapped
            // twice.
            var password = await ReplaceGVariables(modal.Password, false);
            // If Decrypt.WithAES throws, the substituted text is kept unchanged and encrypted
            // below as it stands.
            try
            {
                var pass = Decrypt.WithAES(password, RALVIDOR.Flowster.Web.Models.Globals.GetString(RALVIDOR.Flowster.Web.Models.Globals.lsb));
                password = pass;
            }
            catch { }

            // Whichever path was taken above, UserPassword ends up as the Encrypt.WithAES form of
            // the password.
            detailsVM.UserPassword = Encrypt.WithAES(password, RALVIDOR.Flowster.Web.Models.Globals.GetString(RALVIDOR.Flowster.Web.Models.Globals.lsb));


            string protocolType = "http://";
            if (modal.HasHttps)
            {
                protocolType = "https://";
            }

            string portValue = "";
            if (modal.Port > 0)
                portValue = ":" + modal.Port.ToString();

            // modal.URL is overwritten in place with the full endpoint, so the host-only value is
            // no longer on the modal after this line.
            modal.URL = await ReplaceGVariables(modal.URL, false);
            modal.URL = protocolType + modal.URL + portValue + "/sdk";
            detailsVM.Url = await ReplaceGVariables(modal.URL, false);
            // ConnectionString is replaced here by the full endpoint URL, so the host-only value
            // assigned near the top does not reach the service.
            detailsVM.ConnectionString = detailsVM.Url;
            var result = await _tasksService.TestVMConnection(detailsVM);

            // The client gets the string "OK" for a passing test and an empty string otherwise;
            // nothing else is reported back.
            if (result)
            {
                return new JsonResult("OK");
            }

            return new JsonResult("");
        }
        
        /// <summary>
        /// Same endpoint pattern and "OK"/"" result as the test above, but the URL is built from
        /// modal.Host as posted. Only HostName, FullPath and UserName go through ReplaceGVariables.
        /// The password is encrypted directly, with no substitution or decrypt attempt first.
        /// </summary>
        public async Task<JsonResult> TestXENServerConnection(XENServerModal modal)
        {
            var detailsVM = new RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.VirtualMachineDetailsVM();

            detailsVM.FullPath = await ReplaceGVariables(modal.FullPath, false);
            detailsVM.HostName = await ReplaceGVariables(modal.Host, false);
            detailsVM.Port = modal.Port;
            detailsVM.UserName = await ReplaceGVariables(modal.Username, false);
            detailsVM.UserPassword = Encrypt.WithAES(modal.Password, RALVIDOR.Flowster.Web.Models.Globals.GetString(RALVIDOR.Flowster.Web.Models.Globals.lsb));

            string protocolType = "http://";
            if (modal.HasHttps)
            {
                protocolType = "https://";
            }

            string portValue = "";
            if (modal.Port > 0)
                portValue = ":" + modal.Port.ToString();

            string cnString = protocolType + modal.Host + portValue + "/sdk";
            detailsVM.ConnectionString = cnString;

            var result = await _tasksService.TestVMXenConnection(detailsVM);

            if (result)
            {
                return new JsonResult("OK");
            }

            return new JsonResult("");
        }

        /// <summary>
        /// Builds a WMI namespace path instead of an HTTP URL; no protocol or port is used.
        /// HostName must be substituted before ConnectionString is built, because the path reads
        /// the substituted value. For example, host "hv01" gives \\hv01\root\virtualization\v2.
        /// </summary>
        public async Task<JsonResult> TestHyperVV2VMPickerConnection(HyperVV2Modal modal)
        {
            var detailsVM = new RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.VirtualMachineDetailsVM();
            detailsVM.HostName = await ReplaceGVariables(modal.Host, false);
            detailsVM.ConnectionString = @"\\" + detailsVM.HostName + @"\root\virtualization\v2";
            detailsVM.UserName = await ReplaceGVariables(modal.Username, false);
            // The password is encrypted as posted, without ReplaceGVariables.
            detailsVM.UserPassword = Encrypt.WithAES(modal.Password, RALVIDOR.Flowster.Web.Models.Globals.GetString(RALVIDOR.Flowster.Web.Models.Globals.lsb));

            var result = await _tasksService.TestVMHVConnection(detailsVM);

            if (result)
            {
                return new JsonResult("OK");
            }

            return new JsonResult("");
        }

        /// <summary>
        /// Saves a time picker parameter as control type 16. The first if/else chain records
        /// exactly one time mode, checked in the order current, blank, then specific time. If none
        /// of the flags is set, no time config is added. A second, independent chain records the
        /// rendering mode.
        /// </summary>
        public async Task<JsonResult> SaveTimePickerParameter(TimePickerModal modal)
        {
            var paramTimepicker = new WorkflowParameterEditVM();
            paramTimepicker.SelectedParameterId = modal.Id;
            paramTimepicker.IdCustomControlType = 16;
            paramTimepicker.Configs = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto>();

            if(modal.HasCurrentTime)
            {
                var currentTime = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                currentTime.IdWfParameter = modal.Id;
                currentTime.Name = "CurrentTime";
                currentTime.Value = "true";
                paramTimepicker.Configs.Add(currentTime);
            }
            else if(modal.HasBlankTime)
            {
                var blankTime = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                blankTime.IdWfParameter = modal.Id;
                blankTime.Name = "BlankTime";
                blankTime.Value = "true";
                paramTimepicker.Configs.Add(blankTime);
            }
            else if (modal.HasSpecificTime && !modal.HasScript)
            {
                var specificTime = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                specificTime.IdWfParameter = modal.Id;
                specificTime.Name = "SpecificTime";
                specificTime.Value = "true";
                paramTimepicker.Configs.Add(specificTime);

                var specificValue = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                specificValue.IdWfParameter = modal.Id;
                specificValue.Name = "SpecificValue";
                specificValue.Value = modal.SpecificValue;
                paramTimepicker.Configs.Add(specificValue);

                paramTimepicker.DefaultValue = modal.SpecificValue;
            }
            else if (modal.HasSpecificTime && modal.HasScript)
            {
                var specificTime = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                specificTime.IdWfParameter = modal.Id;
                specificTime.Name = "SpecificTime";
                specificTime.Value = "true";
                paramTimepicker.Configs.Add(specificTime);

                var specificValue = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                specificValue.IdWfParameter = modal.Id;
                specificValue.Name = "SpecificValue";
                specificValue.Value = modal.SpecificValue;
                paramTimepicker.Configs.Add(specificValue);

                var configScriptEnabled = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configScriptEnabled.IdWfParameter = modal.Id;
                configScriptEnabled.Name = "ScriptEnabled";
                configScriptEnabled.Value = modal.HasScript.ToString().ToLower();
                paramTimepicker.Configs.Add(configScriptEnabled);

                var configHasScript = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configHasScript.IdWfParameter = modal.Id;
                configHasScript.Name = "Script";
                // Null script fields are stored as empty strings. ScriptType falls back to
                // "Powershell" when none is posted.
                configHasScript.Value = modal.ScriptValue ?? "";
                paramTimepicker.Configs.Add(configHasScript);

                var configScriptUser = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configScriptUser.IdWfParameter = modal.Id;
                configScriptUser.Name = "ScriptUser";
                configScriptUser.Value = modal.ScriptUser ?? "";
                paramTimepicker.Configs.Add(configScriptUser);

                var configScriptType = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configScriptType.IdWfParameter = modal.Id;
                configScriptType.Name = "ScriptType";
                configScriptType.Value = modal.ScriptType ?? "Powershell";
                paramTimepicker.Configs.Add(configScriptType);

                var configScriptMachine = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configScriptMachine.IdWfParameter = modal.Id;
                configScriptMachine.Name = "ScriptMachine";
                configScriptMachine.Value = modal.ScriptMachine ?? "";
                paramTimepicker.Configs.Add(configScriptMachine);

                var configScriptPassword = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configScriptPassword.IdWfParameter = modal.Id;
                configScriptPassword.Name = "ScriptPassword";
                // A null ScriptPassword becomes "" before encryption, so the encrypt call always
                // gets a string.
                configScriptPassword.Value = Encrypt.WithAES(modal.ScriptPassword ?? "", RALVIDOR.Flowster.Web.Models.Globals.GetString(RALVIDOR.Flowster.Web.Models.Globals.lsb));
                paramTimepicker.Configs.Add(configScriptPassword);
            }

            // Enabled takes precedence over disabled, and disabled over hidden. If no rendering
            // flag is set, no rendering config is stored.
            if(modal.HasRenderingEnabled)
            {
                var renderingEnabled = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                renderingEnabled.IdWfParameter = modal.Id;
                renderingEnabled.Name = "RenderingEnabled";
                renderingEnabled.Value = "true";
                paramTimepicker.Configs.Add(renderingEnabled);
            }
            else if (modal.HasRenderingDisabled)
            {
                var renderingDisabled = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                renderingDisabled.IdWfParameter = modal.Id;
                renderingDisabled.Name = "RenderingDisabled";
                renderingDisabled.Value = "true";
                paramTimepicker.Configs.Add(renderingDisabled);
            }
            else if (modal.HasRenderingHidden)
            {
                var renderingHidden = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                renderingHidden.IdWfParameter = modal.Id;
                renderingHidden.Name = "RenderingHidden";
                renderingHidden.Value = "true";
                paramTimepicker.Configs.Add(renderingHidden);
            }

            // The service result is not inspected; the action always returns the string "1".
            var result = await _tasksService.SaveWorkflowParameterValues(paramTimepicker);
            return new JsonResult("1");
        }

        /// <summary>
        /// Saves a system info parameter as control type 15. It always stores two configs: the
        /// selected index, with null stored as "", and the hidden flag.
        /// </summary>
        public async Task<JsonResult> SaveSystemInfoParameter(SystemInfoModal modal)
        {
            var paramSystemInfo = new WorkflowParameterEditVM();

            paramSystemInfo.SelectedParameterId = modal.Id;
            paramSystemInfo.IdCustomControlType = 15;
            paramSystemInfo.Configs = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto>();

            var systemInfoIndex = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
            systemInfoIndex.IdWfParameter = modal.Id;
            systemInfoIndex.Name = "SystemInfoIndex";
            systemInfoIndex.Value = modal.SelectedIndex ?? "";
            paramSystemInfo.Configs.Add(systemInfoIndex);

            var isHiddenConfig = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
            isHiddenConfig.IdWfParameter = modal.Id;
            isHiddenConfig.Name = "IsHidden";
            // The flag is stored as the lower-cased string form of IsHidden; a bool gives "true"
            // or "false".
            isHiddenConfig.Value = (modal.IsHidden.ToString() ?? "").ToLower();
            paramSystemInfo.Configs.Add(isHiddenConfig);

            var result = await _tasksService.SaveWorkflowParameterValues(paramSystemInfo);

            // Returns the number 1, not the string "1" that the time picker and checkbox actions
            // return, so the JSON body differs between these actions.
            return new JsonResult(1);
        }

        /// <summary>
        /// Saves a logged-in user parameter as control type 7 with an empty default value. The
        /// hidden argument is compared with the form checkbox value "on": "on" stores IsHidden
        /// "true", and any other value, including null, stores "false".
        /// </summary>
        public async Task<JsonResult> SaveLoggedInuserParameter(int id, string hidden)
        {
            var paramLoggedInUser = new WorkflowParameterEditVM();

            paramLoggedInUser.SelectedParameterId = id;
            paramLoggedInUser.IdCustomControlType = 7;
            paramLoggedInUser.DefaultValue = "";
            paramLoggedInUser.Configs = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto>();

            var isHiddenConfig = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
            isHiddenConfig.IdWfParameter = id;
            isHiddenConfig.Name = "IsHidden";
            isHiddenConfig.Value = (((hidden == "on")).ToString() ?? "").ToLower();
            paramLoggedInUser.Configs.Add(isHiddenConfig);

            var result = await _tasksService.SaveWorkflowParameterValues(paramLoggedInUser);

            return new JsonResult(1);
        }

        /// <summary>
        /// Saves a checkbox parameter as control type 10. The IsHidden and ReadOnly configs are
        /// added only when their flag is set, so when present their value is always "true". A
        /// missing config is the only sign of false.
        /// </summary>
        public async Task<JsonResult> SaveCheckBoxParameter(CheckboxModal modal) // CheckBoxParameter
        {
            var paramCheckbox = new WorkflowParameterEditVM();
            paramCheckbox.SelectedParameterId = modal.Id;
            paramCheckbox.IdCustomControlType = 10;
            paramCheckbox.Configs = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto>();
            if (modal.IsHidden)
            {
                var renderingHidden = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                renderingHidden.IdWfParameter = modal.Id;
                renderingHidden.Name = "IsHidden";
                renderingHidden.Value = (modal.IsHidden.ToString() ?? "").ToLower();
                paramCheckbox.Configs.Add(renderingHidden);
            }

            if (modal.IsReadOnly)
            {
                var renderingIsReadOnly = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                renderingIsReadOnly.IdWfParameter = modal.Id;
                renderingIsReadOnly.Name = "ReadOnly";
                renderingIsReadOnly.Value = (modal.IsReadOnly.ToString() ?? "").ToLower();
                paramCheckbox.Configs.Add(renderingIsReadOnly);
            }

            // If both IsChecked and IsUnchecked are set, the later assignment wins and the default
            // is "false". If neither is set, DefaultValue is left unassigned.
            if (modal.IsChecked)
            {
                paramCheckbox.DefaultValue = "true";
            }
            if (modal.IsUnchecked)
            {
                paramCheckbox.DefaultValue = "false";
            }

            var result = await _tasksService.SaveWorkflowParameterValues(paramCheckbox);
            return new JsonResult("1");
        }

        /// <summary>
        /// Saves a password parameter as control type 8 with IsPassword set. A non-blank posted
        /// value is stored encrypted as the default and marks the parameter IsHidden "true". In
        /// that case the complexity, confirm and hide-length options are not stored. A blank or
        /// whitespace value stores IsHidden "false" and then records each enabled option.
        /// </summary>
        public async Task<JsonResult> SavePasswordParameter(int id, PasswordModal passwordModal)
        {
            var paramPasswordbox = new WorkflowParameterEditVM();
            paramPasswordbox.SelectedParameterId = id;
            paramPasswordbox.IdCustomControlType = 8;
            paramPasswordbox.Configs = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto>();
            paramPasswordbox.IsPassword = true;

            if (!string.IsNullOrWhiteSpace(passwordModal.Value))
            {
                var paramIsHidden = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                paramIsHidden.IdWfParameter = id;
                paramIsHidden.Value = "true";
                paramIsHidden.Name = "IsHidden";
                paramPasswordbox.Configs.Add(paramIsHidden);
                paramPasswordbox.DefaultValue = Encrypt.WithAES(passwordModal.Value, RALVIDOR.Flowster.Web.Models.Globals.GetString(RALVIDOR.Flowster.Web.Models.Globals.lsb));
            }
            else
            {
                var paramIsNoHidden = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                paramIsNoHidden.IdWfParameter = id;
                paramIsNoHidden.Name = "IsHidden";
                paramIsNoHidden.Value = "false";
                paramPasswordbox.Configs.Add(paramIsNoHidden);

                if (passwordModal.HasComplexityCheck)
                {
                    var paramHasComplexity = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                    paramHasComplexity.IdWfParameter = id;
                    paramHasComplexity.Name = "Complexity";
                    // The complexity setting is stored exactly as posted, without validation.
                    paramHasComplexity.Value = passwordModal.Complexity;
                    paramPasswordbox.Configs.Add(paramHasComplexity);
                }

                if (passwordModal.HasPasswordConfirm)
                {
                    var paramHasConfirm = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                    paramHasConfirm.IdWfParameter = id;
                    paramHasConfirm.Name = "Confirm";
                    paramHasConfirm.Value = "true";
                    paramPasswordbox.Configs.Add(paramHasConfirm);
                }

                if (passwordModal.HasPasswordHide)
                {
                    var paramHidePassword = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                    paramHidePassword.IdWfParameter = id;
                    paramHidePassword.Name = "HideLength";
                    paramHidePassword.Value = "true";
                    paramPasswordbox.Configs.Add(paramHidePassword);
                }
            }

            var result = await _tasksService.SaveWorkflowParameterValues(paramPasswordbox);
            return new JsonResult("1");
        }

        /// <summary>
        /// Saves a slider parameter as control type 13. SliderType must equal "number" exactly,
        /// case-sensitive, to get a numeric slider. Any other value, including null, falls through
        /// to a text slider.
        /// </summary>
        public async Task<JsonResult> SaveSliderParameter(SliderModal modal)
        {
            var paramSlider = new WorkflowParameterEditVM();
            paramSlider.SelectedParameterId = modal.Id;
            paramSlider.IdCustomControlType = 13;
            paramSlider.Configs = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto>();

            if (modal.SliderType == "number")
            {
                var configNumeric = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configNumeric.IdWfParameter = modal.Id;
                configNumeric.Name = "IsNumeric";
                configNumeric.Value = "true";
                paramSlider.Configs.Add(configNumeric);

                var configMinVal = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configMinVal.IdWfParameter = modal.Id;
                configMinVal.Name = "MinVal";
                configMinVal.Value = modal.MinVal;
                paramSlider.Configs.Add(configMinVal);

                var configMaxVal = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configMaxVal.IdWfParameter = modal.Id;
                configMaxVal.Name = "MaxVal";
                configMaxVal.Value = modal.MaxVal;
                paramSlider.Configs.Add(configMaxVal);

                var configStepVal = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configStepVal.IdWfParameter = modal.Id;
                configStepVal.Name = "StepVal";
                configStepVal.Value = modal.StepVal;
                paramSlider.Configs.Add(configStepVal);

                var configDisplayNumericValue = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configDisplayNumericValue.IdWfParameter = modal.Id;
                configDisplayNumericValue.Name = "StartValueNumericSlider";
                // A missing numeric start value is stored as "0"; min, max and step are stored as
                // posted.
                configDisplayNumericValue.Value = modal.StartValueNumericSlider == null ? "0" : modal.StartValueNumericSlider;
                paramSlider.Configs.Add(configDisplayNumericValue);
            }
            else
            {
                var configText = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configText.IdWfParameter = modal.Id;
                configText.Name = "IsText";
                configText.Value = "true";
                paramSlider.Configs.Add(configText);

                var configDisplayNumericValue = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto();
                configDisplayNumericValue.IdWfParameter = modal.Id;
                configDisplayNumericValue.Name = "StartValueTextSlider";
                // The text start value is trimmed, and a null value stays null.
                configDisplayNumericValue.Value = modal.StartValueTextSlider?.Trim();
                paramSlider.Configs.Add(configDisplayNumericValue);

                //Add Display Value Configuration
                RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.AddNewConfigFromModalParameter(paramSlider, modal.Id, "DisplayValues", modal.Values, true);

                //Add Values
                paramSlider.Values = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.ToDisplayValues(modal.Values, modal.Id);
            }

            // The service result is not inspected; the action returns 1.
            var result = await _tasksService.SaveWorkflowParameterValues(paramSlider);

            return new JsonResult(1);
        }

        /// <summary>
        /// Saves a combobox whose items come from a script. It starts from EditComboConfigs's
        /// result, which replaces the empty VM created just before. It then adds one PS data source
        /// entry and a DisplaySentValueSeparator config.
        /// </summary>
        public async Task<JsonResult> SaveComboboxFromPowershell(FromPowerShellVM modal)
        {
            var paramVM = new WorkflowParameterEditVM();

            paramVM = EditComboConfigs(modal.Id, paramVM, modal);
            paramVM.SelectedParameterId = modal.Id;
            // Set after EditComboConfigs returns, so control type 2 overrides anything that helper
            // assigned.
            paramVM.IdCustomControlType = 2;
            var dataSourceItem = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterPowershellDto();
            dataSourceItem.Script = modal.Script;
            dataSourceItem.Servername = modal.Machine;
            dataSourceItem.Username = modal.Username;
            // The script password is passed on as posted, with no Encrypt.WithAES call here.
            dataSourceItem.Password = modal.Password;
            dataSourceItem.Custom_Control_Type = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.CustomControlTypeEnum.ComboBox;
            dataSourceItem.DataSource_Type = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.PS;
            paramVM.DataSourceType = (int)RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.PS;

            paramVM.PSDataSource = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterPowershellDto>();
            paramVM.PSDataSource.Add(dataSourceItem);

            // Add New Config of DisplaySentValueSeparator
            RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "DisplaySentValueSeparator", modal.DisplaySentValueSeparator, true);

            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            // Unlike the other save actions, this one reports the outcome. It returns the PS data
            // source type as an int on success and -1 when the save fails.
            int typeId = (int)RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.PS;
            if (!result)
            {
                typeId = -1;
            }
            return new JsonResult(typeId);
        }

        /// <summary>
        /// Builds, but does not save, the common settings for a text box parameter of control type
        /// 1. The configs always appear in the order Hidden, ReadOnly, Rows. The key here is
        /// "Hidden", not the "IsHidden" used by the other control types.
        /// </summary>
        public WorkflowParameterEditVM EditTextBoxCommonConfigs(EditParameterBase parameter)
        {
            WorkflowParameterEditVM workflowParam = new WorkflowParameterEditVM();
            workflowParam.SelectedParameterId = parameter.Id;
            workflowParam.IdCustomControlType = 1;

            var isHiddenConfig = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto() { IdWfParameter = parameter.Id, Name = "Hidden", Value = parameter.IsHidden.ToString().ToLower() };
            var isRadOnlyConfig = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto() { IdWfParameter = parameter.Id, Name = "ReadOnly", Value = parameter.IsReadonly.ToString().ToLower() };
            // Rows defaults to "1" and takes parameter.Rows only when HasMultipleValues is set.
            // For example, Rows 5 with multiple values gives "5", and the same Rows without the
            // flag gives "1".
            string isMultipleValuesRows = "1";
            if (parameter.HasMultipleValues)
            {
                isMultipleValuesRows = parameter.Rows.ToString().ToLower();
            }
            var multipleRowsConfig = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto() { IdWfParameter = parameter.Id, Name = "Rows", Value = isMultipleValuesRows };

            workflowParam.Configs = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto>();
            workflowParam.Configs.Add(isHiddenConfig);
            workflowParam.Configs.Add(isRadOnlyConfig);
            workflowParam.Configs.Add(multipleRowsConfig);

            return workflowParam;
        }
    }
}
