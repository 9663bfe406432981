/*
 * Configures workflow parameters for an admin: a date-time picker, and dropdown object selectors
 * fed by Active Directory, PowerShell, SQL, SSH, JavaScript or Python. Each Save action builds a
 * WorkflowParameterEditVM from the posted modal, adds named config entries and one data-source
 * DTO, and passes it to _tasksService.SaveWorkflowParameterValues. It answers with a numeric code
 * or a DataSourceDropDownType value. Each Execute action runs its source once through
 * _tasksService to preview values and saves nothing, passing its inputs through ReplaceGVariables
 * first. Every selector Save starts from AddObjectSelectorCommonConfigs, which supplies the shared
 * part of the model.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.EditParametersModals;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        #region datepicker
        /// <summary>
        /// Returns 1 on a successful save. Returns -1 when the specific value is outside the
        /// min/max range or the save fails. Returns -2 when a past date is given while past dates
        /// are disallowed. Each ticked option becomes a config entry under its own name, usually
        /// with the value "true", all tied to modal.Id.
        /// </summary>
        public async Task<JsonResult> SaveDateTimePicker(DatePickerModal modal)
        {
            WorkflowParameterEditVM paramDatePicker = new WorkflowParameterEditVM();
            paramDatePicker.Values = new List<WfParameterValueDto>();
            paramDatePicker.SelectedParameterId = modal.Id;
            paramDatePicker.IdCustomControlType = (int)CustomControlTypeEnum.DateTimePicker;
            paramDatePicker.DataSourceType = (int)DataSourceTypeEnum.None;
            paramDatePicker.Configs = new List<WfParameterConfigDto>();

            if (modal.HasCurrentDate)
            {
                WfParameterConfigDto configCurrentValue = new WfParameterConfigDto();
                configCurrentValue.IdWfParameter = modal.Id;
                configCurrentValue.Name = "CurrentValue";
                configCurrentValue.Value = "true";
                paramDatePicker.Configs.Add(configCurrentValue);
            }

            if (modal.IsBlank)
            {
                WfParameterConfigDto configBlankValue = new WfParameterConfigDto();
                configBlankValue.IdWfParameter = modal.Id;
                configBlankValue.Name = "BlankValue";
                configBlankValue.Value = "true";
                paramDatePicker.Configs.Add(configBlankValue);
            }

            // The disallow-past option is stored as the Today flag, not as a config entry. It also
            // switches on the past-date check further down.
            if (modal.HasDontAllow)
            {
                paramDatePicker.Today = modal.HasDontAllow;
            }

            if (modal.IsRenderingEnabled)
            {
                WfParameterConfigDto configRenderingEnabled = new WfParameterConfigDto();
                configRenderingEnabled.IdWfParameter = modal.Id;
                configRenderingEnabled.Name = "RenderingEnabled";
                configRenderingEnabled.Value = "true";
                paramDatePicker.Configs.Add(configRenderingEnabled);
            }

            if (modal.IsRenderingDisabled)
            {
                WfParameterConfigDto configRenderingDisabled = new WfParameterConfigDto();
                configRenderingDisabled.IdWfParameter = modal.Id;
                configRenderingDisabled.Name = "RenderingDisabled";
                configRenderingDisabled.Value = "true";
                paramDatePicker.Configs.Add(configRenderingDisabled);
            }

            if (modal.IsRenderingHidden)
            {
                WfParameterConfigDto configRenderingHidden = new WfParameterConfigDto();
                configRenderingHidden.IdWfParameter = modal.Id;
                configRenderingHidden.Name = "RenderingHidden";
                configRenderingHidden.Value = "true";
                paramDatePicker.Configs.Add(configRenderingHidden);
            }

            if (modal.HasAllowTimeSelection)
            {
                WfParameterConfigDto configIsTime = new WfParameterConfigDto();
                configIsTime.IdWfParameter = modal.Id;
                configIsTime.Name = "IsTime";
                configIsTime.Value = "true";
                paramDatePicker.Configs.Add(configIsTime);
            }

            // ParseExact throws unless both strings match Constants.DefaultDateFormat exactly. The
            // two bounds are always set together, so no parameter gets only a minimum or only a
            // maximum.
            if (modal.HasSpecificMinMaxValue)
            {
                DateTime dtMin = DateTime.ParseExact(modal.SpecificMinValue, Constants.DefaultDateFormat, CultureInfo.InvariantCulture);
                // The DateTime copy is kept for the range comparison below, and the string copy
                // goes into MinDate.
                paramDatePicker.MinDateValue = dtMin;
                // No culture is passed here, so the "/" in the pattern becomes the current
                // culture's date separator.
                paramDatePicker.MinDate = dtMin.ToString("dd/MM/yyyy");

                DateTime dtMax = DateTime.ParseExact(modal.SpecificMaxValue, Constants.DefaultDateFormat, CultureInfo.InvariantCulture);
                paramDatePicker.MaxDateValue = dtMax;
                paramDatePicker.MaxDate = dtMax.ToString("dd/MM/yyyy");
            }

            // In script mode, ScriptEnabled always ends up "true" because this block only runs
            // when HasScript is set. Missing script fields are stored as empty strings, and the
            // script type falls back to "Powershell".
            if (modal.HasScript)
            {
                WfParameterConfigDto configScriptEnabled = new WfParameterConfigDto();
                configScriptEnabled.IdWfParameter = modal.Id;
                configScriptEnabled.Name = "ScriptEnabled";
                configScriptEnabled.Value = modal.HasScript.ToString().ToLower();
                paramDatePicker.Configs.Add(configScriptEnabled);


                WfParameterConfigDto configHasScript = new WfParameterConfigDto();
                configHasScript.IdWfParameter = modal.Id;
                configHasScript.Name = "Script";
                configHasScript.Value = modal.ScriptValue ?? "";
                paramDatePicker.Configs.Add(configHasScript);

                WfParameterConfigDto configScriptUser = new WfParameterConfigDto();
                configScriptUser.IdWfParameter = modal.Id;
                configScriptUser.Name = "ScriptUser";
                configScriptUser.Value = modal.ScriptUser ?? "";
                paramDatePicker.Configs.Add(configScriptUser);

                WfParameterConfigDto configScriptType = new WfParameterConfigDto();
                configScriptType.IdWfParameter = modal.Id;
                configScriptType.Name = "ScriptType";
                configScriptType.Value = modal.ScriptType ?? "Powershell";
                paramDatePicker.Configs.Add(configScriptType);

                WfParameterConfigDto configScriptMachine = new WfParameterConfigDto();
                configScriptMachine.IdWfParameter = modal.Id;
                configScriptMachine.Name = "ScriptMachine";
                configScriptMachine.Value = modal.ScriptMachine ?? "";
                paramDatePicker.Configs.Add(configScriptMachine);

                WfParameterConfigDto configScriptPassword = new WfParameterConfigDto();
                configScriptPassword.IdWfParameter = modal.Id;
                configScriptPassword.Name = "ScriptPassword";
                // The script password is not stored as typed. It is stored after Encrypt.WithAES
                // with a key obtained through Globals.GetString.
                configScriptPassword.Value = Encrypt.WithAES(modal.ScriptPassword ?? "", Globals.GetString(Globals.lsb));
                paramDatePicker.Configs.Add(configScriptPassword);

                WfParameterConfigDto configSpecifyValue = new WfParameterConfigDto();
                configSpecifyValue.IdWfParameter = modal.Id;
                configSpecifyValue.Name = "SpecificValue";
                configSpecifyValue.Value = "true";
                paramDatePicker.Configs.Add(configSpecifyValue);

                // In script mode the default value is the moment of saving, formatted with
                // DefaultDateFormat. No user-entered date is parsed.
                paramDatePicker.DefaultValue = DateTime.Now.ToString(Constants.DefaultDateFormat, CultureInfo.InvariantCulture);
            }

            // This branch is skipped whenever HasScript is set, so the SpecificValue config entry
            // is added at most once per save.
            if (modal.HasSpecifyValue && !modal.HasScript)
            {
                DateTime dt = DateTime.ParseExact(modal.SpecifyValue, Constants.DefaultDateFormat, CultureInfo.InvariantCulture);

                // The range check runs only when both bounds were parsed above, and both bounds
                // are inclusive. For example, with a range of the 1st to the 31st of one month, a
                // date on the 1st of the next month returns -1 before anything is saved.
                if (paramDatePicker.MinDateValue != null && paramDatePicker.MaxDateValue != null)
                {
                    if (paramDatePicker.MinDateValue > dt || dt > paramDatePicker.MaxDateValue)
                    {
                        return Json(-1);
                    }
                }

                // The comparison uses year, month and day only, so the time of day is ignored. If
                // today is the 15th, the 14th of the same month returns -2, while the 15th itself
                // passes.
                if (modal.HasDontAllow)
                {
                    bool isok = true;

                    if (dt.Year < DateTime.Now.Year)
                    {
                        isok = false;
                    }
                    else if (dt.Year == DateTime.Now.Year && dt.Month < DateTime.Now.Month)
                    {
                        isok = false;
                    }
                    else if (dt.Year == DateTime.Now.Year && dt.Month == DateTime.Now.Month && dt.Day < DateTime.Now.Day)
                    {
                        isok = false;
                    }

                    if (!isok)
                    {
                        return Json(-2);
                    }
                }

                // Both branches format with the invariant culture, so the stored default always
                // uses slashes, unlike MinDate and MaxDate.
                paramDatePicker.DefaultValue = modal.HasDontAllow ? dt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : dt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

                WfParameterConfigDto configSpecifyValue = new WfParameterConfigDto();
                configSpecifyValue.IdWfParameter = modal.Id;
                configSpecifyValue.Name = "SpecificValue";
                configSpecifyValue.Value = "true";
                paramDatePicker.Configs.Add(configSpecifyValue);
            }

            // This method persists nothing before this call, so the early -1 and -2 returns leave
            // the stored parameter as it was.
            bool result = await _tasksService.SaveWorkflowParameterValues(paramDatePicker);

            if (result)
            {
                return Json(1);
            }

            return Json(-1);
        }
        #endregion

        #region ActiveDirectory
        /// <summary>
        /// Builds the preview list for an AD selector by querying each LDAP entry in turn and
        /// appending all results into one flat list. A null or empty LDAP list returns an empty
        /// array.
        /// </summary>
        public async Task<JsonResult> ExecuteObjectSelectorAD(ADObjectSelectorModal modal)
        {
            var adDataSource = new WfParameterADDatasourceDto();
            adDataSource.Filter = await ReplaceGVariables(modal.ADFilter, false);

            List<string> resultContent = new List<string>();
            if (modal.LDAP != null && modal.LDAP.Count() > 0)
            {
                foreach (var ldapItem in modal.LDAP)
                {
                    adDataSource.LDAP = await ReplaceGVariables(String.Join(";", new string[] { ldapItem }), false);
                    adDataSource.ADObjectType = await ReplaceGVariables(modal.ADProperty, false);

                    // A blank display property falls back to ADProperty, so the shown and sent
                    // values then come from the same attribute.
                    var displayProperty = !string.IsNullOrWhiteSpace(modal.DisplayADProperty) ? modal.DisplayADProperty : modal.ADProperty;

                    // The preview call gets the raw LDAP entry and filter, not the values passed
                    // through ReplaceGVariables above.
                    var result = await _tasksService.PreviewADValuesWithDisplay(ldapItem, modal.ADFilter, "", displayProperty, modal.ADProperty);
                    // Each tuple becomes "sent value + separator + display value". For example,
                    // Item1 "x1", separator "|" and Item2 "X One" give "x1|X One".
                    resultContent.AddRange(result.Select(a => a.Item1 + modal.DisplaySentValueSeparator + a.Item2));
                }
            }

            return Json(resultContent);
        }

        /// <summary>
        /// Saves an AD-backed combo box and returns DataSourceDropDownType.ActiveDirectory on
        /// success, or Unknown otherwise. The filter and LDAP paths are stored as posted, with
        /// placeholders unresolved.
        /// </summary>
        public async Task<JsonResult> SaveObjectSelectorAD(ADObjectSelectorModal modal)
        {
            var paramADUS = AddObjectSelectorCommonConfigs(modal);

            var ldaps = modal.LDAP;
            var ldapJoin = "";
            // The loop enumerates modal.LDAP without a check, so this action relies on a non-null
            // list. Every path is prefixed with ";", so ["A","B"] becomes ";A;B", with a leading
            // separator.
            foreach (var ldap in ldaps)
            {
                ldapJoin += ";" + ldap;
            }


            WfParameterADDatasourceDto dataSourceItem = new WfParameterADDatasourceDto();
            dataSourceItem.Filter = modal.ADFilter;
            dataSourceItem.LDAP = ldapJoin;
            dataSourceItem.ADObjectType = modal.ADProperty;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.AD;

            paramADUS.ADDataSource = new List<WfParameterADDatasourceDto>();
            paramADUS.ADDataSource.Add(dataSourceItem);

            paramADUS.IdCustomControlType = (int)CustomControlTypeEnum.ComboBox;
            paramADUS.DataSourceType = (int)DataSourceTypeEnum.AD;

            // The display property is recorded under the name "DisplayADProperty" through
            // ParameterHelper, next to the data source.
            ParameterHelper.AddNewConfigFromModalParameter(paramADUS, modal.Id, "DisplayADProperty", modal.DisplayADProperty, true);

            bool result = await _tasksService.SaveWorkflowParameterValues(paramADUS);

            if (result)
            {
                return Json(DataSourceDropDownType.ActiveDirectory);
            }

            return Json(DataSourceDropDownType.Unknown);
        }
        #endregion

        #region PowerShell
        /// <summary>
        /// Saves a PowerShell-backed selector. The script, machine and credentials are stored as
        /// posted, including the password, and placeholders are left unresolved. Returns Powershell
        /// on success, or Unknown otherwise.
        /// </summary>
        public async Task<JsonResult> SaveObjectSelectorPowershell(PowerShellObjectSelector modal)
        {
            var paramADUS = AddObjectSelectorCommonConfigs(modal);

            var powershellDto = new WfParameterPowershellDto();
            powershellDto.Script = modal.PSScript;
            powershellDto.Password = modal.PSPassword;
            powershellDto.Servername = modal.PSMachine;
            powershellDto.Username = modal.PSUsername;
            powershellDto.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            powershellDto.DataSource_Type = DataSourceTypeEnum.PS;

            paramADUS.DataSourceType = (int)DataSourceTypeEnum.PS;
            paramADUS.PSDataSource = new List<WfParameterPowershellDto>() { powershellDto };

            bool result = await _tasksService.SaveWorkflowParameterValues(paramADUS);

            if (result)
            {
                return Json(DataSourceDropDownType.Powershell);
            }

            return Json(DataSourceDropDownType.Unknown);
        }

        /// <summary>
        /// Previews a PowerShell source after resolving global variables in the machine, script and
        /// credentials. Whatever ExecutePSDTS returns goes back to the client unchanged.
        /// </summary>
        public async Task<JsonResult> ExecuteObjectSelectorPowershell(PowerShellObjectSelector modal)
        {
            WfParameterPowershellDto psDataSource = new WfParameterPowershellDto();
            psDataSource.Servername = await ReplaceGVariables(modal.PSMachine, false);
            psDataSource.Script = await ReplaceGVariables(modal.PSScript, false);
            psDataSource.Password = await ReplaceGVariables(modal.PSPassword, false);
            psDataSource.Username = await ReplaceGVariables(modal.PSUsername, false);

            var result = await _tasksService.ExecutePSDTS(psDataSource);

            return Json(result);
        }
        #endregion

        #region Database
        /// <summary>
        /// Previews a SQL source. The command and connection string are passed through
        /// ReplaceGVariables first, and the ExecuteSQLDTS result is returned as is.
        /// </summary>
        public async Task<JsonResult> ExecuteObjectSelectorDatabase(SQLObjectSelector modal)
        {
            var paramSQL = new WfParameterSQLDataSourceDto();
            paramSQL.Command = await ReplaceGVariables(modal.SQLScript, false);
            paramSQL.ConnectionString = await ReplaceGVariables(modal.ConnectionString, false);

            var result = await _tasksService.ExecuteSQLDTS(paramSQL);
            return Json(result);
        }

        /// <summary>
        /// Saves a SQL-backed selector with the command and connection string as posted. Returns
        /// Database on success, or Unknown otherwise.
        /// </summary>
        public async Task<JsonResult> SaveObjectSelectorDatabase(SQLObjectSelector modal)
        {
            var paramADUS = AddObjectSelectorCommonConfigs(modal);

            var paramSQL = new WfParameterSQLDataSourceDto();
            paramSQL.Command = modal.SQLScript;
            paramSQL.ConnectionString = modal.ConnectionString;
            paramSQL.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            paramSQL.DataSource_Type = DataSourceTypeEnum.SQL;

            paramADUS.DataSourceType = (int)DataSourceTypeEnum.SQL;
            paramADUS.SQLDataSource = new List<WfParameterSQLDataSourceDto>() { paramSQL };


            bool result = await _tasksService.SaveWorkflowParameterValues(paramADUS);

            if (result)
            {
                return Json(DataSourceDropDownType.Database);
            }

            return Json(DataSourceDropDownType.Unknown);
        }
        #endregion

        #region SSH
        /// <summary>
        /// Saves an SSH-backed selector and returns SSH on success, or Unknown otherwise. The
        /// separator, interactivity flag and certificate variable name are recorded as named config
        /// entries alongside the SSH data source.
        /// </summary>
        public async Task<JsonResult> SaveObjectSelectorSSH(SSHObjectSelector modal)
        {
            var paramADUS = AddObjectSelectorCommonConfigs(modal);

            var paramSSH = new WfParameterSSHDto();
            paramSSH.Script = modal.SSHScript;
            paramSSH.Machine = modal.SSHMachine;
            // Host and Machine both take SSHMachine.
            paramSSH.Host = modal.SSHMachine;
            paramSSH.Username = modal.SSHUsername;
            paramSSH.Password = modal.SSHPassword;
            paramSSH.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            paramSSH.DataSource_Type = DataSourceTypeEnum.SSH;

            paramADUS.DataSourceType = (int)DataSourceTypeEnum.SSH;
            paramADUS.SSHDataSource = new List<WfParameterSSHDto>() { paramSSH };

            ParameterHelper.AddNewConfigFromModalParameter(paramADUS, modal.Id, "SSHSeparator", modal.SSHSeparator, true);

            // A missing certificate variable gives null here, and that null is what gets recorded
            // under "GlobalVariableCertificate".
            var globalVariableCertificate = modal.GlobalVariableCertificate?.ToString();

            ParameterHelper.AddNewConfigFromModalParameter(paramADUS, modal.Id, "Interactivity", modal.HasInteractivity.ToString().ToLower() ?? "", true);
            ParameterHelper.AddNewConfigFromModalParameter(paramADUS, modal.Id, "GlobalVariableCertificate", globalVariableCertificate, true);

            // Passphrase and certificate are attached only for non-interactive sessions. Here the
            // certificate global variable wins over an uploaded file, because its resolved value
            // overwrites modal.CertificateFile before the check below.
            if (!modal.HasInteractivity)
            {
                paramSSH.Passphrase = modal.Passphrase;
                if (!String.IsNullOrWhiteSpace(globalVariableCertificate))
                {
                    // The variable name is wrapped in "%#" and "#%" before it is handed to
                    // ReplaceGVariables.
                    modal.CertificateFile = await ReplaceGVariables("%#" + globalVariableCertificate + "#%", false);
                }

                if (!string.IsNullOrWhiteSpace(modal.CertificateFile))
                {
                    paramSSH.Certificate = modal.CertificateFile;
                }
            }


            bool result = await _tasksService.SaveWorkflowParameterValues(paramADUS);

            if (result)
            {
                return Json(DataSourceDropDownType.SSH);
            }

            return Json(DataSourceDropDownType.Unknown);
        }
        /// <summary>
        /// Previews an SSH source with global variables resolved in the machine, script and
        /// credentials, and returns the first output line split into values.
        /// </summary>
        public async Task<JsonResult> ExecuteObjectSelectorSSH(SSHObjectSelector modal)
        {
            var sshDataSource = new WfParameterSSHDto();
            sshDataSource.Machine = await ReplaceGVariables(modal.SSHMachine, false);
            sshDataSource.Script = await ReplaceGVariables(modal.SSHScript, false);
            sshDataSource.Password = await ReplaceGVariables(modal.SSHPassword, false);
            sshDataSource.Host = await ReplaceGVariables(modal.SSHMachine, false);
            sshDataSource.Username = await ReplaceGVariables(modal.SSHUsername, false);


            // In the preview, the order is reversed compared with saving: an uploaded
            // CertificateFile is used first, and the global variable only when no file is given.
            if (!modal.HasInteractivity)
            {
                sshDataSource.Passphrase = modal.Passphrase;
                if (!string.IsNullOrWhiteSpace(modal.CertificateFile))
                {
                    sshDataSource.Certificate = modal.CertificateFile;
                }
                else if (!string.IsNullOrWhiteSpace(modal.GlobalVariableCertificate))
                {
                    sshDataSource.Certificate = await ReplaceGVariables("%#" + modal.GlobalVariableCertificate + "#%", false);
                }
            }
            else
            {
                // The Interactivity flag is set only on this branch. Non-interactive previews
                // leave it at the DTO's default.
                sshDataSource.Interactivity = modal.HasInteractivity;
            }

            var result = await _tasksService.ExecuteSSHDTS(sshDataSource);

            // Only the first output string is split, with empty pieces dropped. For example,
            // "a;b;;c" with separator ";" yields ["a","b","c"]. When there is no output, the
            // client receives null.
            return Json(result.FirstOrDefault()?.Split(modal.SSHSeparator, StringSplitOptions.RemoveEmptyEntries));
        }

        #endregion

        #region JavaScript
        /// <summary>
        /// Saves a JavaScript-backed selector with the script as posted and its separator as a
        /// "JSSeparator" config entry. Returns JavaScript on success, or Unknown otherwise.
        /// </summary>
        public async Task<JsonResult> SaveObjectSelectorJavaScript(JavaScriptObjectSelector modal)
        {
            var paramADUS = AddObjectSelectorCommonConfigs(modal);

            WfParameterJavaScriptDataSourceDto paramJS = new WfParameterJavaScriptDataSourceDto();
            paramJS.Script = modal.JavaScript;
            paramJS.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            paramJS.DataSource_Type = DataSourceTypeEnum.JavaScript;

            paramADUS.DataSourceType = (int)DataSourceTypeEnum.JavaScript;

            ParameterHelper.AddNewConfigFromModalParameter(paramADUS, modal.Id, "JSSeparator", modal.JSSeparator, true);

            paramADUS.JavaScriptDataSource = new List<WfParameterJavaScriptDataSourceDto>() { paramJS };


            bool result = await _tasksService.SaveWorkflowParameterValues(paramADUS);

            if (result)
            {
                return Json(DataSourceDropDownType.JavaScript);
            }

            return Json(DataSourceDropDownType.Unknown);
        }

        /// <summary>
        /// Runs the script after resolving global variables. It splits result.Value on JSSeparator
        /// and drops empty entries, so "x,,y" with "," gives ["x","y"].
        /// </summary>
        public async Task<JsonResult> ExecuteObjectSelectorJavaScript(JavaScriptObjectSelector modal)
        {
            var javaScriptDataSource = new WfParameterJavaScriptDataSourceDto();
            javaScriptDataSource.Script = await ReplaceGVariables(modal.JavaScript, false);

            var result = await _tasksService.ExecuteJavaScript(javaScriptDataSource);

            return Json(result.Value.Split(modal.JSSeparator, StringSplitOptions.RemoveEmptyEntries));
        }

        #endregion

        #region PythonScript
        /// <summary>
        /// Saves a Python-backed selector with the script as posted and its separator recorded as
        /// "PYSeparator". Returns Python on success, or Unknown otherwise.
        /// </summary>
        public async Task<JsonResult> SaveObjectSelectorPython(PythonScriptObjectSelector modal)
        {
            var paramADUS = AddObjectSelectorCommonConfigs(modal);

            WfParameterPythonDataSourceDto paramPython = new WfParameterPythonDataSourceDto();
            paramPython.Script = modal.PythonScript;
            paramPython.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            paramPython.DataSource_Type = DataSourceTypeEnum.Python;

            paramADUS.DataSourceType = (int)DataSourceTypeEnum.Python;

            ParameterHelper.AddNewConfigFromModalParameter(paramADUS, modal.Id, "PYSeparator", modal.PYSeparator, true);

            paramADUS.PythonDataSource = new List<WfParameterPythonDataSourceDto>() { paramPython };


            bool result = await _tasksService.SaveWorkflowParameterValues(paramADUS);

            if (result)
            {
                return Json(DataSourceDropDownType.Python);
            }

            return Json(DataSourceDropDownType.Unknown);
        }
        #endregion

    }
}
