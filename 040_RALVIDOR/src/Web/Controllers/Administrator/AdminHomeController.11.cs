/*
 * Admin endpoints that test connections to external data sources and save workflow parameter
 * settings, all returning JSON for asynchronous calls from the page. The Test methods resolve
 * global-variable placeholders in the submitted values with ReplaceGVariables, run a small fixed
 * probe through _tasksService, and turn the rows that come back into "OK" or an empty string. The
 * Save methods build a WorkflowParameterEditVM of named config entries plus a single data-source
 * DTO, then persist it with SaveWorkflowParameterValues. Each save returns a fixed positive code
 * on success and -1 on failure, so the caller only has to check the number.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.EditParametersModals;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {

        /// <summary>
        /// Runs the harmless script "echo 'OK'" on the target machine through PowerShell. The
        /// result is the first line of output, or "" when there is none, so a working connection
        /// shows up as "OK" in the JSON.
        /// </summary>
        public async Task<JsonResult> TestPSConnect(string machine, string username, string password, string type, string dataSource)
        {
            var psDataSource = new WfParameterPowershellDto();
            // Every connection field goes through ReplaceGVariables, so placeholders typed into
            // the form are resolved before the probe runs.
            psDataSource.Servername = await ReplaceGVariables(machine, false);
            psDataSource.Script = await ReplaceGVariables("echo 'OK'", false);
            psDataSource.Password = await ReplaceGVariables(password, false);
            psDataSource.Username = await ReplaceGVariables(username, false);
            var result = await _tasksService.ExecutePSDTS(psDataSource);
            return new JsonResult(result.FirstOrDefault() ?? "");
        }

        /// <summary>
        /// Same probe as the PowerShell test, but over SSH, with optional key-based login. The
        /// machine value fills both Machine and Host.
        /// </summary>
        public async Task<JsonResult> TestSSHConnect(string machine, string username, string password, string type, string dataSource, string certificate, string gvCertificate, string passphrase)
        {
            var sshDataSource = new WfParameterSSHDto();
            sshDataSource.Machine = await ReplaceGVariables(machine, false);
            sshDataSource.Script = await ReplaceGVariables("echo 'OK'", false);
            // A certificate pasted directly into the form is used together with the passphrase.
            if (!string.IsNullOrWhiteSpace(certificate))
            {
                sshDataSource.Certificate = certificate;
                sshDataSource.Passphrase = passphrase;
            }
            // A global-variable certificate name is wrapped in the %#...#% placeholder syntax and
            // resolved into the certificate content. Because this block runs after the
            // direct-certificate block, the resolved variable replaces a pasted certificate when
            // both are given.
            if (!string.IsNullOrWhiteSpace(gvCertificate))
            {
                sshDataSource.Passphrase = passphrase;
                sshDataSource.Certificate = await ReplaceGVariables($"%#{gvCertificate}#%", false);
                sshDataSource.Passphrase = passphrase;
            }
            sshDataSource.Password = await ReplaceGVariables(password, false);
            sshDataSource.Host = await ReplaceGVariables(machine, false);
            sshDataSource.Username = await ReplaceGVariables(username, false);
            var result = await _tasksService.ExecuteSSHDTS(sshDataSource);
            return new JsonResult(result.FirstOrDefault() ?? "");
        }

        /// <summary>
        /// Tests WMI access with a query over the process list. More than two returned entries
        /// counts as success, so an empty or near-empty result reports "".
        /// </summary>
        public async Task<JsonResult> TestWMIConnect(string machine, string username, string password, string type, string dataSource)
        {
            var wmiConnect = new WfParameterWMIDataSourceDto();
            wmiConnect.Machine = await ReplaceGVariables(machine, false);
            wmiConnect.Password = await ReplaceGVariables(password, false);
            wmiConnect.Query = "select * from win32_process";
            wmiConnect.Username = await ReplaceGVariables(username, false);
            var result = await _tasksService.ExecuteWMIDTS(wmiConnect);
            return new JsonResult(result.Count > 2 ? "OK" : "");
        }

        /// <summary>
        /// Tests a SQL connection string with "SELECT 1". Success requires exactly one result row,
        /// so any other count, including zero, returns "".
        /// </summary>
        public async Task<JsonResult> TestSQLConnect(string connectionString, string type, string dataSource)
        {
            var paramSQL = new WfParameterSQLDataSourceDto();
            paramSQL.Command = "SELECT 1";
            paramSQL.ConnectionString = await ReplaceGVariables(connectionString, false);
            // The password in the stored connection string is held encrypted and must be decrypted
            // before use. Everything after the first "PWD=" up to any later occurrence is treated
            // as the ciphertext. For example, "Server=a;PWD=XYZ" sends "XYZ" to Decrypt.WithAES
            // and puts the decrypted text back after "PWD=".
            var arrayUpperCase = paramSQL.ConnectionString.Split("PWD=");
            if (arrayUpperCase.Length > 1)
            {
                // Replace swaps the whole "PWD=" plus ciphertext text for "PWD=" plus the
                // decrypted value. The key comes from Globals.GetString(Globals.lsb).
                paramSQL.ConnectionString = paramSQL.ConnectionString.Replace("PWD=" + arrayUpperCase[1], "PWD="
                                                                              + RALVIDOR.Helpers.Cryptography.Decrypt
    .WithAES(arrayUpperCase[1],
             Globals.GetString(Globals.lsb)));
            }
            else
            {
                // The lower-case "pwd=" spelling is checked only when no upper-case marker was
                // found. Any other casing leaves the string unchanged.
                var arrayLowerCase = paramSQL.ConnectionString.Split("pwd=");

                if (arrayLowerCase.Length > 1)
                {
                    paramSQL.ConnectionString = paramSQL.ConnectionString.Replace("pwd=" + arrayLowerCase[1], "pwd="
                                                                                  + RALVIDOR.Helpers.Cryptography.Decrypt
        .WithAES(arrayLowerCase[1],
                 Globals.GetString(Globals.lsb)));
                }
            }

            var result = await _tasksService.ExecuteSQLDTS(paramSQL);
            return new JsonResult(result.Count == 1 ? "OK" : "");
        }

        /// <summary>
        /// Saves a multiple-textbox parameter whose values come from a PowerShell script. It starts
        /// from the shared settings built by EditTextBoxCommonConfigs, whose Configs list must
        /// already exist for the Add calls below, and adds two PS-prefixed config entries.
        /// </summary>
        public async Task<JsonResult> SaveTextBoxFromPowershell(FromPowerShellVM modal)
        {
            var paramVM = EditTextBoxCommonConfigs(modal);

            // Boolean and count settings are stored as lower-cased strings, so a true flag is
            // saved as "true", not "True".
            var configRows = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "PSRows",
                Value = modal.Rows.ToString().ToLower()
            };
            var configMultipleValues = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "PSMultipleValues",
                Value = modal.HasMultipleValues.ToString().ToLower()
            };

            paramVM.Configs.Add(configRows);
            paramVM.Configs.Add(configMultipleValues);


            // The connection fields are stored as submitted, without resolving global variables;
            // resolving happens only in the Test methods.
            var dataSourceItem = new WfParameterPowershellDto();
            dataSourceItem.Script = modal.Script;
            dataSourceItem.Servername = modal.Machine;
            dataSourceItem.Username = modal.Username;
            dataSourceItem.Password = modal.Password;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.MultipleTextbox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.PS;

            // DataSourceType on the view model and DataSource_Type on the item both say PS, and
            // the PS item goes in its own list.
            paramVM.DataSourceType = (int)DataSourceTypeEnum.PS;
            paramVM.PSDataSource = new List<WfParameterPowershellDto>();
            paramVM.PSDataSource.Add(dataSourceItem);
            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);
            // 4 is returned on success and -1 when SaveWorkflowParameterValues reports failure.
            int typeId = 4;
            if (!result)
            {
                typeId = -1;
            }
            return new JsonResult(typeId);
        }

        /// <summary>
        /// Saves an SSH-backed multiple-textbox parameter. Besides the row and multiple-value
        /// settings, it also records interactivity and the certificate variable name as config
        /// entries. It returns 6 on success and -1 on failure.
        /// </summary>
        public async Task<JsonResult> SaveTextBoxFromSSH(FromSSHVM modal)
        {
            var paramVM = EditTextBoxCommonConfigs(modal);

            var configRows = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "SSHRows",
                Value = modal.Rows.ToString().ToLower()
            };
            var configMultipleValues = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "SSHMultipleValues",
                Value = modal.HasMultipleValues.ToString().ToLower()
            };

            paramVM.Configs.Add(configRows);
            paramVM.Configs.Add(configMultipleValues);


            var dataSourceItem = new WfParameterSSHDto();
            dataSourceItem.Script = modal.Script;
            dataSourceItem.Host = modal.Machine;
            // Host and Machine both receive the submitted machine, matching how TestSSHConnect
            // fills the DTO.
            dataSourceItem.Machine = modal.Machine;
            dataSourceItem.Username = modal.Username;
            dataSourceItem.Password = modal.Password;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.MultipleTextbox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.SSH;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.SSH;
            paramVM.SSHDataSource = new List<WfParameterSSHDto>();
            var sshInteractivity = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "Interactivity",
                Value = modal.HasInteractivity.ToString().ToLower() ?? ""
            };
            paramVM.Configs.Add(sshInteractivity);

            var sshGlobalVariable = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "GlobalVariableCertificate",
                Value = modal.GlobalVariableCertificate?.ToString(),
            };
            paramVM.Configs.Add(sshGlobalVariable);
            // Credentials for key-based login are stored only in non-interactive mode. In
            // interactive mode only the Interactivity flag is set on the item, and any passphrase
            // or certificate in the form is dropped.
            if (!modal.HasInteractivity)
            {
                dataSourceItem.Passphrase = modal.Passphrase;
                // Unlike TestSSHConnect, a directly supplied certificate file takes priority here.
                // The global variable is resolved only when no file was given.
                if (!string.IsNullOrWhiteSpace(modal.CertificateFile))
                {
                    dataSourceItem.Certificate = modal.CertificateFile;
                }
                else if (!string.IsNullOrWhiteSpace(modal.GlobalVariableCertificate))
                {
                    dataSourceItem.Certificate = await ReplaceGVariables($"%#{modal.GlobalVariableCertificate}#%", false);

                }
            }
            else
            {
                dataSourceItem.Interactivity = modal.HasInteractivity;
            }
            paramVM.SSHDataSource.Add(dataSourceItem);
            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);
            int typeId = 6;
            if (!result)
            {
                typeId = -1;
            }
            return new JsonResult(typeId);
        }

        /// <summary>
        /// Saves a parameter whose values come from an Active Directory query. The filter, LDAP
        /// path and attribute name are copied into an AD data-source item with no credentials. It
        /// returns 3 on success and -1 on failure.
        /// </summary>
        public async Task<JsonResult> SaveTextBoxFromActiveDirectory(FromActiveDirectory modal)
        {
            var paramVM = EditTextBoxCommonConfigs(modal);

            var configRows = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "ADRows",
                Value = modal.Rows.ToString().ToLower()
            };
            var configMultipleValues = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "ADMultipleValues",
                Value = modal.HasMultipleValues.ToString().ToLower()
            };

            paramVM.Configs.Add(configRows);
            paramVM.Configs.Add(configMultipleValues);


            var dataSourceItem = new WfParameterADDatasourceDto();
            dataSourceItem.Filter = modal.AdFilter;
            dataSourceItem.LDAP = modal.LDAP;
            // The AttributeName field from the form is stored in ADObjectType.
            dataSourceItem.ADObjectType = modal.AttributeName;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.MultipleTextbox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.AD;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.AD;
            paramVM.ADDataSource = new List<WfParameterADDatasourceDto>();
            paramVM.ADDataSource.Add(dataSourceItem);
            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);
            int typeId = 3;
            if (!result)
            {
                typeId = -1;
            }
            return new JsonResult(typeId);
        }

        /// <summary>
        /// Saves a WMI-backed multiple-textbox parameter. The form's Script field holds the WMI
        /// query and is stored as Query. It returns 5 on success and -1 on failure.
        /// </summary>
        public async Task<JsonResult> SaveTextBoxFromWMI(FromWMIVM modal)
        {
            var paramVM = EditTextBoxCommonConfigs(modal);

            var configRows = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "WMIRows",
                Value = modal.Rows.ToString().ToLower()
            };
            var configMultipleValues = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "WMIMultipleValues",
                Value = modal.HasMultipleValues.ToString().ToLower()
            };

            paramVM.Configs.Add(configRows);
            paramVM.Configs.Add(configMultipleValues);


            var dataSourceItem = new WfParameterWMIDataSourceDto();
            dataSourceItem.Query = modal.Script;
            dataSourceItem.Machine = modal.Machine;
            dataSourceItem.Username = modal.Username;
            dataSourceItem.Password = modal.Password;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.MultipleTextbox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.WMI;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.WMI;
            paramVM.WMIDataSource = new List<WfParameterWMIDataSourceDto>();
            paramVM.WMIDataSource.Add(dataSourceItem);
            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);
            int typeId = 5;
            if (!result)
            {
                typeId = -1;
            }
            return new JsonResult(typeId);
        }

        /// <summary>
        /// Saves a JavaScript-backed parameter. Its config entries are added through
        /// ParameterHelper rather than built by hand. The item carries the parameter id in ID
        /// instead of connection fields. It returns 7 on success and -1 on failure.
        /// </summary>
        public async Task<JsonResult> SaveTextBoxFromJavaScript(FromJavaScriptVM modal)
        {
            var paramVM = EditTextBoxCommonConfigs(modal);


            var jsDataSourceItem = new WfParameterJavaScriptDataSourceDto();
            jsDataSourceItem.Script = modal.Script;
            jsDataSourceItem.ID = modal.Id;
            jsDataSourceItem.Custom_Control_Type = CustomControlTypeEnum.MultipleTextbox;
            jsDataSourceItem.DataSource_Type = DataSourceTypeEnum.JavaScript;

            // Config names here use the JS prefix, while the other sources use PS, SSH, AD or WMI,
            // so each source keeps its own row and multiple-value settings.
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "JSMultipleValues", modal.HasMultipleValues
                                                               .ToString().ToLower());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "JSRows", modal.Rows.ToString().ToLower());

            paramVM.DataSourceType = (int)DataSourceTypeEnum.JavaScript;
            paramVM.JavaScriptDataSource = new List<WfParameterJavaScriptDataSourceDto>();
            paramVM.JavaScriptDataSource.Add(jsDataSourceItem);
            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);
            if (result)
            {
                return new JsonResult(7);
            }
            return new JsonResult(-1);
        }

        /// <summary>
        /// Mirrors the JavaScript save with a Python data-source item and PY-prefixed config names.
        /// It returns 8 on success and -1 on failure.
        /// </summary>
        public async Task<JsonResult> SaveTextBoxFromPythonScript(FromPythonScriptVM modal)
        {
            var paramVM = EditTextBoxCommonConfigs(modal);


            var pyDataSourceItem = new WfParameterPythonDataSourceDto();
            pyDataSourceItem.Script = modal.Script;
            pyDataSourceItem.ID = modal.Id;
            pyDataSourceItem.Custom_Control_Type = CustomControlTypeEnum.MultipleTextbox;
            pyDataSourceItem.DataSource_Type = DataSourceTypeEnum.Python;

            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "PYMultipleValues", modal.HasMultipleValues
                                                               .ToString().ToLower());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "PYRows", modal.Rows.ToString().ToLower());

            paramVM.DataSourceType = (int)DataSourceTypeEnum.Python;
            paramVM.PythonDataSource = new List<WfParameterPythonDataSourceDto>();
            paramVM.PythonDataSource.Add(pyDataSourceItem);
            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);
            if (result)
            {
                return new JsonResult(8);
            }
            return new JsonResult(-1);
        }

        /// <summary>
        /// Saves a grid parameter fed by PowerShell. It builds a fresh view model instead of using
        /// the textbox common configs, then adds grid behaviour flags, column and separator
        /// settings, and a single PowerShell item. It returns 4 on success and -1 on failure.
        /// </summary>
        public async Task<JsonResult> SaveGridFromPS(GridParameterPS modal)
        {
            var separator = ",";
            if (!string.IsNullOrWhiteSpace(modal.Separator))
            {
                separator = modal.Separator;
            }
            var paramVM = new WorkflowParameterEditVM();

            // Configs is created here because no shared builder supplies it, and every
            // AddNewConfigFromModalParameter and Add call below relies on it.
            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.Grid;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.PS;
            paramVM.Configs = new List<WfParameterConfigDto>();

            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "DropDownListContent", modal.DropDownListContent);
            // These form fields arrive as checkbox values, where "on" means checked. Comparing
            // with "on" and calling bool.ToString stores "True" or "False" in capitalised form.
            // This differs from the lower-case values the textbox saves use.
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllGridData", (modal.AllGridData == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowAddButton", (modal.AllowAddButton == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowRemoveButton", (modal.AllowRemoveButton == "on").ToString());
            // HasMultipleRowsInOneCell is already a bool and is saved under the config name
            // "AllowMultipleRowsInOnCell" exactly as written.
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowMultipleRowsInOnCell", modal.HasMultipleRowsInOneCell.ToString());


            var configValueSep = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "MatrixSeparator",
                Value = modal.Separator
            };
            paramVM.Configs.Add(configValueSep);

            var configValueReadOnly = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "GridIsReadonly",
                Value = (modal.IsReadOnly == "on").ToString() ?? "",
            };
            paramVM.Configs.Add(configValueReadOnly);

            var configAutoSelect = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "GridAutoSelect",
                Value = (modal.AutoSelect == "on").ToString() ?? "",
            };
            paramVM.Configs.Add(configAutoSelect);

            var configMultiSelect = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "MultiSelect",
                Value = (modal.MultiSelect == "on").ToString() ?? "",
            };
            paramVM.Configs.Add(configMultiSelect);

            var configGridMaxRowsSelect = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "GridMaxNumberOfSelectedRows",
                Value = (modal.MaxRows ?? string.Empty) + ';' + (modal.MinRows ?? string.Empty),
            };
            paramVM.Configs.Add(configGridMaxRowsSelect);


            var configGridColumns = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "GridColumns",
                Value = modal.Columns
            };
            paramVM.Configs.Add(configGridColumns);

            var configGridValue = new WfParameterConfigDto
            {
                IdWfParameter = modal.Id,
                Name = "MatrixValue",
                Value = modal.Command
            };
            paramVM.Configs.Add(configGridValue);

            // Null connection fields are replaced with empty strings, so the stored item never
            // holds null text.
            var powershellDto = new WfParameterPowershellDto
            {
                Script = modal.Command ?? "",
                Password = modal.Password ?? "",
                Servername = modal.Machine ?? "",
                Username = modal.Username ?? "",
                Custom_Control_Type = CustomControlTypeEnum.Grid,
                DataSource_Type = DataSourceTypeEnum.PS
            };

            paramVM.DataSourceType = (int)DataSourceTypeEnum.PS;
            paramVM.PSDataSource = new List<WfParameterPowershellDto> { powershellDto };

            bool result = await _tasksService.SaveWorkflowParameterValues(paramVM);
            if (result)
            {
                return new JsonResult(4);
            }
            return new JsonResult(-1);
        }
    }
}
