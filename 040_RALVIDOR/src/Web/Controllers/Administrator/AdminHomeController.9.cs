/*
 * Admin controller actions that turn posts from the parameter-edit modals into a
 * WorkflowParameterEditVM and save it through _tasksService.SaveWorkflowParameterValues, plus
 * helpers for grids, AD browsing and certificate upload. Each save action fills the model's
 * Configs with name/value WfParameterConfigDto entries and attaches one data-source DTO (SQL, SSH,
 * JavaScript, Python, WMI, AD or VM picker). It then saves and returns a JSON code: a positive
 * number per kind of data source on success, or -1 (the string "-2" for the VM picker) on failure.
 * The combobox actions start from EditComboConfigs and the database textbox from
 * EditTextBoxCommonConfigs, so those must supply a non-null Configs list before the Add calls
 * here. GetGridData splits separated text into per-column value lists, and the AD actions escape
 * or resolve their inputs before querying through the services.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.EditParametersModals;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.IO;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Splits a separated header string and a flat, separated cell string into a column-major
        /// grid. Cells are read row by row, so a cell's index is row * columnCount + column.
        /// Example with separator ";": columns "A;B" and content "1;2;3" give 2 columns, 3 cells
        /// and rows = ceil(3/2) = 2. A gets cells 0 and 2 ("1", "3") and B gets only cell 1 ("2"),
        /// because index 3 does not exist. Blank or whitespace columns yield an empty GridData.
        /// </summary>
        private GridData GetGridData(string columns, string content, string separator, bool allowMultipleRowsForCell = false, bool fromSql = false)
        {
            GridData modal = default(GridData);

            if (string.IsNullOrWhiteSpace(columns))
            {
                modal = new GridData();
            }
            else
            {
                // RemoveEmptyEntries drops empty pieces, so doubled separators do not create
                // unnamed columns.
                string[] arrColumns = columns.Split(separator, StringSplitOptions.RemoveEmptyEntries);


                // Unless a cell may span several lines, line breaks are turned into separators so
                // each line break also ends a cell; any empty pieces this creates are dropped by
                // the split below.
                if (!allowMultipleRowsForCell)
                {
                    content = content.Replace(Environment.NewLine, separator);
                }
                string[] arrContentSplit = content.Split(separator, StringSplitOptions.RemoveEmptyEntries);

                if (fromSql)
                {
                    // Only leading spaces are trimmed; trailing spaces and tabs stay.
                    arrContentSplit = arrContentSplit.Select(a => a.TrimStart(' ')).ToArray();
                }

                // Rounds up so a last, partly filled row is still read.
                int rows = (int)Math.Ceiling((double)arrContentSplit.Length / arrColumns.Length);
                int columnCount = arrColumns.Count();
                List<KeyValuePair<string, List<string>>> dataset = new List<KeyValuePair<string, List<string>>>();

                int maxValues = 0;

                for (int i = 0; i < arrColumns.Length; i++)
                {

                    List<string> values = new List<string>();

                    for (int z = 0; z < rows; z++)
                    {
                        try
                        {
                            // For the last row this index can run past the end of the cell array;
                            // the exception is swallowed below, so that column just ends one value
                            // short.
                            values.Add(arrContentSplit[columnCount * z + i]);
                        }
                        catch (Exception ex)
                        {
                            // the last row of the grid may have fewer cells
                        }

                    }

                    // Tracks the longest column, which with a partial last row equals the number
                    // of rows.
                    if (maxValues < values.Count)
                    {
                        maxValues = values.Count;
                    }

                    KeyValuePair<string, List<string>> dataField = new KeyValuePair<string, List<string>>(arrColumns[i], new List<string>(values));

                    dataset.Add(dataField);
                }

                // MaxRows receives the column count, not the row count; RawList keeps the split,
                // trimmed cells in their original order.
                modal = new GridData()
                {
                    DataSet = dataset,
                    MaxRows = columnCount,
                    MaxValues = maxValues,
                    RawList = arrContentSplit.ToList()
                };
            }

            return modal;
        }

        /// <summary>
        /// Saves a plain textbox parameter from the standard modal. Boolean flags are stored as
        /// lowercase "true"/"false" strings through ToString().ToLower(). Returns 1 on success and
        /// -1 when the save reports failure.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveWorkflowParameterModalStandardTextbox(StandardTextboxVM modal)
        {
            var paramVM = new WorkflowParameterEditVM();
            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.TextBox;
            var paramconfigRows = new WfParameterConfigDto();
            paramVM.Configs = new List<WfParameterConfigDto>();

            // NumberOfRows is stored as its string form.
            paramconfigRows.Value = modal.NumberOfRows.ToString() ?? "";
            paramconfigRows.Name = "Rows";

            paramVM.DefaultValue = modal.DefaultValue;

            paramVM.Configs.Add(paramconfigRows);

            var paramconfigAdValidation = new WfParameterConfigDto();
            paramconfigAdValidation.Name = "AdValidation";
            paramconfigAdValidation.Value = (modal.HasAdValidation.ToString() ?? "").ToLower();

            var paramconfigAdAutocomplete = new WfParameterConfigDto();
            paramconfigAdAutocomplete.Name = "AdAutocomplete";
            paramconfigAdAutocomplete.Value = (modal.HasAdAutocomplete.ToString() ?? "").ToLower();


            var paramconfigHidden = new WfParameterConfigDto();
            paramconfigHidden.Name = "Hidden";
            paramconfigHidden.Value = (modal.HasReadOnlyHiddenValue.ToString().ToLower() ?? "");


            var paramconfigReadOnly = new WfParameterConfigDto();
            paramconfigReadOnly.Name = "ReadOnly";
            paramconfigReadOnly.Value = (modal.HasReadOnlyDefaultValue.ToString().ToLower() ?? "");



            var paramconfigAdDomain = new WfParameterConfigDto();
            paramconfigAdDomain.Name = "ADValDomain";
            // ADValDomain only receives the AD domain when no default value is given; otherwise it
            // is still added below with its Value left unset.
            if (string.IsNullOrWhiteSpace(modal.DefaultValue))
            {
                paramconfigAdDomain.Value = modal.AdDomain ?? "";
            }

            var paramconfigTextLength = new WfParameterConfigDto();
            paramconfigTextLength.Name = "TextLength";
            // TextLength is copied as given, without parsing.
            paramconfigTextLength.Value = modal.TextLength;

            paramVM.Configs.Add(paramconfigAdDomain);
            paramVM.Configs.Add(paramconfigReadOnly);
            paramVM.Configs.Add(paramconfigHidden);
            paramVM.Configs.Add(paramconfigRows);
            paramVM.Configs.Add(paramconfigAdAutocomplete);
            paramVM.Configs.Add(paramconfigAdValidation);
            paramVM.Configs.Add(paramconfigTextLength);


            paramVM.ControlType = CustomControlTypeEnum.TextBox;

            // The service returns a bool; only false maps to -1.
            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            int typeId = 1;
            if (!result) typeId = -1;

            return new JsonResult(typeId);

        }

        /// <summary>
        /// Saves a textbox whose value comes from a SQL query. On top of the common textbox
        /// settings it adds SQLRows and SQLMultipleValues configs, each tagged with the parameter
        /// id, and one SQL data source holding the script and connection string. Returns 2 on
        /// success, -1 on failure.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveTextBoxFromDatabase(FromDatabaseVM modal)
        {
            WorkflowParameterEditVM paramVM = EditTextBoxCommonConfigs(modal);

            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.TextBox;

            //parameter config
            WfParameterConfigDto configRows = new WfParameterConfigDto();
            configRows.IdWfParameter = modal.Id;
            configRows.Name = "SQLRows";
            configRows.Value = modal.Rows.ToString().ToLower();

            WfParameterConfigDto configMultipleValues = new WfParameterConfigDto();
            configMultipleValues.IdWfParameter = modal.Id;
            configMultipleValues.Name = "SQLMultipleValues";
            // Lowercasing turns True/False into "true"/"false".
            configMultipleValues.Value = modal.HasMultipleValues.ToString().ToLower();

            //datasource
            WfParameterSQLDataSourceDto dataSourceItem = new WfParameterSQLDataSourceDto();

            dataSourceItem.Command = modal.Script;
            dataSourceItem.ConnectionString = modal.ConnectionString;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.TextBox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.SQL;

            paramVM.DataSourceType = (int)DataSourceTypeEnum.SQL;

            // A new list holds exactly one SQL data source.
            paramVM.SQLDataSource = new List<WfParameterSQLDataSourceDto>();
            paramVM.SQLDataSource.Add(dataSourceItem);
            paramVM.Configs.Add(configRows);
            paramVM.Configs.Add(configMultipleValues);

            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            int typeId = 2;
            if (!result) typeId = -1;

            return new JsonResult(typeId);

        }

        /// <summary>
        /// Reads the whole uploaded file into memory and returns its content decoded as a UTF-8
        /// string; nothing is stored by this action.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveSSHCertificate(IFormFile certificate)
        {
            using (var ms = new MemoryStream())
            {
                await certificate.CopyToAsync(ms);

                return new JsonResult(System.Text.Encoding.UTF8.GetString(ms.ToArray()));
            }
        }

        /// <summary>
        /// Saves a combobox filled from a SQL query: the common combo configs plus a single SQL
        /// data source. Returns 2 on success, the same code as the SQL textbox, or -1 on failure.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveComboboxFromDatabase(FromDatabaseVM modal)
        {
            WorkflowParameterEditVM paramVM = new WorkflowParameterEditVM();
            // The returned model replaces the fresh one, so every later change applies to what
            // EditComboConfigs produced.
            paramVM = EditComboConfigs(modal.Id, paramVM, modal);

            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.ComboBox;

            WfParameterSQLDataSourceDto dataSourceItem = new WfParameterSQLDataSourceDto();
            dataSourceItem.Command = modal.Script;
            dataSourceItem.ConnectionString = modal.ConnectionString;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.SQL;

            paramVM.DataSourceType = (int)DataSourceTypeEnum.SQL;

            paramVM.SQLDataSource = new List<WfParameterSQLDataSourceDto>();
            paramVM.SQLDataSource.Add(dataSourceItem);

            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            int typeId = 2;
            if (!result) typeId = -1;

            return new JsonResult(typeId);

        }

        /// <summary>
        /// Saves a combobox filled by an SSH script. It adds SSHSeparator (";" when none is given),
        /// DisplaySentValueSeparator, Interactivity and GlobalVariableCertificate configs, then one
        /// SSH data source. Returns 6 on success, -1 on failure.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveComboboxFromSSH(FromSSHVM modal)
        {
            WorkflowParameterEditVM paramVM = new WorkflowParameterEditVM();
            paramVM = EditComboConfigs(modal.Id, paramVM, modal);

            var sshSeparatorConfig = new WfParameterConfigDto();
            sshSeparatorConfig.IdWfParameter = modal.Id;
            sshSeparatorConfig.Name = "SSHSeparator";
            sshSeparatorConfig.Value = modal.Separator ?? ";";
            paramVM.Configs.Add(sshSeparatorConfig);

            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "DisplaySentValueSeparator", modal.DisplaySentValueSeparator, true);

            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.ComboBox;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.SSH;

            WfParameterSSHDto dataSourceItem = new WfParameterSSHDto();
            dataSourceItem.Script = modal.Script;
            dataSourceItem.Machine = modal.Machine;
            // Host and Machine both take the machine field.
            dataSourceItem.Host = modal.Machine;
            dataSourceItem.Username = modal.Username;

            
            var sshInteractivity = new WfParameterConfigDto();
            sshInteractivity.IdWfParameter = modal.Id;
            sshInteractivity.Name = "Interactivity";
            sshInteractivity.Value = (modal.HasInteractivity.ToString().ToLower() ?? "");
            paramVM.Configs.Add(sshInteractivity);

            var sshGlobalVariable = new WfParameterConfigDto();
            sshGlobalVariable.IdWfParameter = modal.Id;
            sshGlobalVariable.Name = "GlobalVariableCertificate";
            // The null-conditional keeps the value null when no global variable was chosen.
            sshGlobalVariable.Value = modal.GlobalVariableCertificate?.ToString();
            paramVM.Configs.Add(sshGlobalVariable);

            // Without interactivity the passphrase and a certificate are stored. The uploaded
            // certificate's text wins; only when it is blank is the named global variable
            // resolved. With interactivity neither is copied, and only the Interactivity flag is
            // set.
            if (!modal.HasInteractivity)
            {
                dataSourceItem.Passphrase = modal.Passphrase;
                if (!String.IsNullOrWhiteSpace(modal.CertificateFile))
                {
                    dataSourceItem.Certificate = modal.CertificateFile;
                }
                else if (!String.IsNullOrWhiteSpace(modal.GlobalVariableCertificate))
                {
                    // The name is wrapped before ReplaceGVariables, so a name like CERT becomes
                    // %#CERT#% and the value saved is whatever that call returns, not the name.
                    dataSourceItem.Certificate = await ReplaceGVariables("%#" + modal.GlobalVariableCertificate + "#%", false);
                }
            }
            else
            {
                dataSourceItem.Interactivity = modal.HasInteractivity;
            }

            // The password is copied whether or not interactivity is on.
            dataSourceItem.Password = modal.Password;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.SSH;

            paramVM.DataSourceType = (int)DataSourceTypeEnum.SSH;

            paramVM.SSHDataSource = new List<WfParameterSSHDto>();
            paramVM.SSHDataSource.Add(dataSourceItem);

            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            int typeId = 6;
            if (!result) typeId = -1;

            return new JsonResult(typeId);
        }

        /// <summary>
        /// Saves a combobox filled by a JavaScript script, with a JSSeparator config defaulting to
        /// ";", a DisplaySentValueSeparator config and one JavaScript data source holding the
        /// script. Returns 7 on success, -1 on failure.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveComboboxFromJavaScript(FromJavaScriptVM modal)
        {
            WorkflowParameterEditVM paramVM = new WorkflowParameterEditVM();
            paramVM = EditComboConfigs(modal.Id, paramVM, modal);

            var jsSeparatorConfig = new WfParameterConfigDto();
            jsSeparatorConfig.IdWfParameter = modal.Id;
            jsSeparatorConfig.Name = "JSSeparator";
            jsSeparatorConfig.Value = modal.Separator ?? ";";
            paramVM.Configs.Add(jsSeparatorConfig);

            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "DisplaySentValueSeparator", modal.DisplaySentValueSeparator, true);

            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.ComboBox;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.JavaScript;

            WfParameterJavaScriptDataSourceDto dataSourceItem = new WfParameterJavaScriptDataSourceDto();
            dataSourceItem.Script = modal.Script;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.JavaScript;

            paramVM.DataSourceType = (int)DataSourceTypeEnum.JavaScript;

            paramVM.JavaScriptDataSource = new List<WfParameterJavaScriptDataSourceDto>();
            paramVM.JavaScriptDataSource.Add(dataSourceItem);

            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            int typeId = 7;
            if (!result) typeId = -1;

            return new JsonResult(typeId);
        }

        /// <summary>
        /// Saves a combobox filled by a Python script, built the same way as the JavaScript one but
        /// with a PYSeparator config and a Python data source. Returns 8 on success, -1 on failure.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveComboboxFromPythonScript(FromPythonScriptVM modal)
        {
            WorkflowParameterEditVM paramVM = new WorkflowParameterEditVM();
            paramVM = EditComboConfigs(modal.Id, paramVM, modal);

            var pySeparatorConfig = new WfParameterConfigDto();
            pySeparatorConfig.IdWfParameter = modal.Id;
            pySeparatorConfig.Name = "PYSeparator";
            pySeparatorConfig.Value = modal.Separator ?? ";";
            paramVM.Configs.Add(pySeparatorConfig);

            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "DisplaySentValueSeparator", modal.DisplaySentValueSeparator, true);

            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.ComboBox;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.Python;

            WfParameterPythonDataSourceDto dataSourceItem = new WfParameterPythonDataSourceDto();
            dataSourceItem.Script = modal.Script;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.Python;

            paramVM.DataSourceType = (int)DataSourceTypeEnum.Python;

            paramVM.PythonDataSource = new List<WfParameterPythonDataSourceDto>();
            paramVM.PythonDataSource.Add(dataSourceItem);

            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            int typeId = 8;
            if (!result) typeId = -1;

            return new JsonResult(typeId);
        }

        /// <summary>
        /// Saves a combobox filled by WMI. The modal's script text is stored as the WMI query,
        /// together with the machine and credentials; no separator config is added. Returns 5 on
        /// success, -1 on failure.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveComboboxFromWMI(FromWMIVM modal)
        {
            WorkflowParameterEditVM paramVM = new WorkflowParameterEditVM();
            paramVM = EditComboConfigs(modal.Id, paramVM, modal);

            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.ComboBox;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.WMI;

            WfParameterWMIDataSourceDto dataSourceItem = new WfParameterWMIDataSourceDto();
            dataSourceItem.Query = modal.Script;
            dataSourceItem.Machine = modal.Machine;
            dataSourceItem.Username = modal.Username;
            dataSourceItem.Password = modal.Password;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.WMI;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.WMI;

            paramVM.WMIDataSource = new List<WfParameterWMIDataSourceDto>();
            paramVM.WMIDataSource.Add(dataSourceItem);
            
            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            int typeId = 5;
            if (!result) typeId = -1;

            return new JsonResult(typeId);
        }

        /// <summary>
        /// Saves a combobox filled from Active Directory. It records which directory properties are
        /// displayed and sent as DisplayValueType and SentValueType configs, and one AD data source
        /// with the filter, LDAP path and an object type taken from AttributeName. Returns 3 on
        /// success, -1 on failure.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveComboboxFromActiveDirectory(FromActiveDirectory modal)
        {
            WorkflowParameterEditVM paramVM = new WorkflowParameterEditVM();
            paramVM = EditComboConfigs(modal.Id, paramVM, modal);

            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.ComboBox;
            // This SSH value is overwritten with AD further down before saving, so AD is what gets
            // stored.
            paramVM.DataSourceType = (int)DataSourceTypeEnum.SSH;

            var displayValue = new WfParameterConfigDto();
            displayValue.IdWfParameter = modal.Id;
            displayValue.Name = "DisplayValueType";
            displayValue.Value = modal.DisplayProperty;

            var sentValue = new WfParameterConfigDto();
            sentValue.IdWfParameter = modal.Id;
            sentValue.Name = "SentValueType";
            sentValue.Value = modal.SentProperty;

            paramVM.Configs.Add(displayValue);
            paramVM.Configs.Add(sentValue);


            WfParameterADDatasourceDto dataSourceItem = new WfParameterADDatasourceDto();
            dataSourceItem.Filter = modal.AdFilter;
            dataSourceItem.LDAP = modal.LDAP;
            dataSourceItem.ADObjectType = modal.AttributeName;
            dataSourceItem.Custom_Control_Type = CustomControlTypeEnum.ComboBox;
            dataSourceItem.DataSource_Type = DataSourceTypeEnum.AD;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.AD;

            paramVM.ADDataSource = new List<WfParameterADDatasourceDto>();
            paramVM.ADDataSource.Add(dataSourceItem);

            var result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            int typeId = 3;
            if (!result) typeId = -1;

            return new JsonResult(typeId);
        }

        /// <summary>
        /// Saves a VM picker parameter with one VM data source. Host and username go through
        /// ReplaceGVariables before they are stored, and the password goes through Encrypt.WithAES
        /// with a key read from Globals. Unlike the other save actions, it builds its own empty
        /// Configs list and returns the strings "2" or "-2".
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveHyperVV2VMPicker(HyperVV2Modal modal)
        {
            //this HyperV V2 creates an "Virtual Machine Picker" parameter, which we handle here.
            WorkflowParameterEditVM paramVMPicker = new WorkflowParameterEditVM();

            paramVMPicker.SelectedParameterId = modal.Id;
            paramVMPicker.IdCustomControlType = (int)CustomControlTypeEnum.VMPicker;
            paramVMPicker.DataSourceType = (int)DataSourceTypeEnum.VM;

            paramVMPicker.Configs = new List<WfParameterConfigDto>();
            paramVMPicker.VMPickerDataSource = new List<WfParameterVMPickerDataSourceDto>();

            //data source for vm picker
            WfParameterVMPickerDataSourceDto vmPickerParameterDataSource = new WfParameterVMPickerDataSourceDto();
            vmPickerParameterDataSource.ID_Control_Type = (int)CustomControlTypeEnum.VMPicker;
            vmPickerParameterDataSource.ID_DataSourceType = (int)DataSourceTypeEnum.VM;
            // The VM type is written to both ID_DataSourceType and IdDataSourceType.
            vmPickerParameterDataSource.IdDataSourceType = (int)DataSourceTypeEnum.VM;
            vmPickerParameterDataSource.ID_WF_Parameter = modal.Id;
            vmPickerParameterDataSource.Server = await ReplaceGVariables(modal.Host, false);
            vmPickerParameterDataSource.User = await ReplaceGVariables(modal.Username, false);
            vmPickerParameterDataSource.Pass = Encrypt.WithAES(modal.Password, Globals.GetString(Globals.lsb));

            paramVMPicker.VMPickerDataSource.Add(vmPickerParameterDataSource);

            var result = await _tasksService.SaveWorkflowParameterValues(paramVMPicker);

            // we return "2" for Virtual Machine Picker
            if (result)
            {
                return new JsonResult("2");
            }
            else
            {
                return new JsonResult("-2");
            }
        }

        /// <summary>
        /// Lists the AD values of one object class under a location, for a preview. objectType is
        /// escaped into an "(objectClass=...)" filter, and location is resolved through
        /// ReplaceGVariables before PreviewADValues runs.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> PreviewADPicker(string objectType, string location)
        {
            string sFilter = string.Format("(objectClass={0})", EscapeLdapFilterValue(objectType));
            var adLocation = await ReplaceGVariables(location, false);
            List<string> results = await _tasksService.PreviewADValues(new ADValuesVM()
            {
                LDP = adLocation,
                Filter = sFilter
            });

            return new JsonResult(results);
        }

        /// <summary>
        /// Escapes LDAP filter special characters as a backslash plus two hex digits, so they match
        /// literally instead of acting as wildcards or grouping. Example: "user*" becomes
        /// "user\2a", giving the filter "(objectClass=user\2a)". Null or empty input is returned
        /// unchanged, giving "(objectClass=)".
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // The backslash must be replaced first; done later, it would re-escape the backslashes
            // the other replacements insert, so "*" would end up as "\5c2a".
            return value
                .Replace("\\", "\\5c")
                .Replace("*", "\\2a")
                .Replace("(", "\\28")
                .Replace(")", "\\29")
                .Replace("\0", "\\00");
        }

        /// <summary>
        /// Builds tree items for a domain's directory entries. The connection settings (LDAP path,
        /// user, password, SSL) are looked up by domain name through _userService; the entries are
        /// then fetched and mapped so each node is keyed by SAMAccountName and marked as already
        /// loaded.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> GetADDirectories(string domain)
        {
            AdDomainDto adDomain = await _userService.GetLDAPValue(domain);
            DirectoryEntryVM entryVM = new DirectoryEntryVM()
            {
                Path = adDomain.LDAP,
                Username = adDomain.Username,
                UseSSL = adDomain.UseSSL,
                Password = adDomain.Password
            };
            List<CustomDirectoryEntryDto> entries = await _userService.GetDirectoryEntries(entryVM);
            // Select is lazy, so entries are projected when JsonResult serializes them.
            var items = entries.Select(a => new GroupChildTreeItemViewModel
            {
                Identifier = a.SAMAccountName,
                Domain = domain,
                DisplayName = a.DisplayName,
                Text = a.SAMAccountName + "(" + a.DisplayName + ")",
                NodeType = a.SchemaClassName,
                State = new JSAttribute()
                {
                    Loaded = true
                }
            });

            return new JsonResult(items);
        }

    }
}
