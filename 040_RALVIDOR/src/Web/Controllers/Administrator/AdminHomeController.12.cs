/*
 * Saves a grid workflow parameter from an admin form, in one action per grid source: static
 * values, an SSH command, a WMI query or a JavaScript script. Each action copies the posted model
 * onto a new WorkflowParameterEditVM. Shared grid settings become name/value configs keyed by the
 * parameter id. The SSH, WMI and JavaScript actions also attach a one-item data source list
 * holding the command, query or script, and that same text is kept as the MatrixValue config.
 * Every action makes one call to the task service's save method and answers with a JSON integer: a
 * success code for its source, or -1.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Authorization;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.AspNetCore.Hosting;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Localization;
using RALVIDOR.Flowster.Web.Models.EditParametersModals;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System.Linq.Expressions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Security.Claims;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using Newtonsoft.Json;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {

        /// <summary>
        /// Add/Edit SSH Grid Parameter
        /// </summary>
        /// <param name="modal">Parameter Object</param>
        /// <returns></returns>
        public async Task<JsonResult> SaveGridFromSSH(GridParameterSSH modal)
        {
            // Starts from a comma and takes the posted Separator only when it holds non-whitespace
            // text, e.g. " " keeps the comma while ";" replaces it.
            string separator = ",";

            if (!string.IsNullOrWhiteSpace(modal.Separator))
            {
                separator = modal.Separator;
            }

            // A new view model is built on every request; SelectedParameterId ties it to the
            // parameter being edited, and the control and source types mark it as a grid fed over
            // SSH.
            WorkflowParameterEditVM paramVM = new WorkflowParameterEditVM();
            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.Grid;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.SSH;
            // Configs is created empty before anything is added; the inline Add calls further down
            // would throw on a null list.
            paramVM.Configs = new List<WfParameterConfigDto>();
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "DropDownListContent", modal.DropDownListContent);
            // Checkbox fields are compared with "on", the value a checked HTML checkbox posts,
            // then turned into bool text: "on" gives "True", and a missing or any other value
            // gives "False".
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllGridData", (modal.AllGridData == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowAddButton", (modal.AllowAddButton == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowRemoveButton", (modal.AllowRemoveButton == "on").ToString());
            // HasMultipleRowsInOneCell goes through its own ToString rather than the "on" test
            // used for the checkbox fields above.
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowMultipleRowsInOnCell", modal.HasMultipleRowsInOneCell.ToString());

            // From here on, configs are built inline and added whatever their value, so a null
            // Separator, Columns or Command is still saved as an entry under its name.
            WfParameterConfigDto configValueSep = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MatrixSeparator", Value = modal.Separator };
            paramVM.Configs.Add(configValueSep);

            WfParameterConfigDto configValueReadOnly = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridIsReadonly", Value = (modal.IsReadOnly == "on").ToString() ?? "" };
            paramVM.Configs.Add(configValueReadOnly);

            WfParameterConfigDto configAutoSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridAutoSelect", Value = (modal.AutoSelect == "on").ToString()  };
            paramVM.Configs.Add(configAutoSelect);

            WfParameterConfigDto configMultiSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MultiSelect", Value = (modal.MultiSelect == "on").ToString() };
            paramVM.Configs.Add(configMultiSelect);

            // Maximum and minimum row limits share one value as "max;min": MaxRows "5" and MinRows
            // "1" give "5;1", a missing MinRows gives "5;", and both missing give ";".
            WfParameterConfigDto configGridMaxRowsSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridMaxNumberOfSelectedRows", Value = $"{ modal.MaxRows ?? string.Empty};{modal.MinRows ?? string.Empty}" };
            paramVM.Configs.Add(configGridMaxRowsSelect);

            WfParameterConfigDto configGridColumns = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridColumns", Value = modal.Columns };
            paramVM.Configs.Add(configGridColumns);

            // The SSH command is saved twice: here as the grid's MatrixValue config and below as
            // the data source Script.
            WfParameterConfigDto configGridValue = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MatrixValue", Value = modal.Command };
            paramVM.Configs.Add(configGridValue);

            // Host and Machine both take the posted Machine value; user name and password go only
            // into this data source object, never into Configs.
            var paramSSH = new WfParameterSSHDto() { Script = modal.Command, Password = modal.Password, Host = modal.Machine, Machine = modal.Machine, Username = modal.Username, Custom_Control_Type = CustomControlTypeEnum.Grid, DataSource_Type = DataSourceTypeEnum.SSH };

            paramVM.DataSourceType = (int)DataSourceTypeEnum.SSH;

            // The null-conditional call leaves the name null when no global variable was chosen,
            // which keeps the certificate lookup below from running.
            var globalVariableCertificate = modal.GlobalVariableCertificate?.ToString();

            // Unlike the checkbox configs, Interactivity is lower-cased, so it is stored as "true"
            // or "false" rather than "True" or "False".
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "Interactivity", modal.HasInteractivity.ToString().ToLower() ?? "");
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "GlobalVariableCertificate", globalVariableCertificate);

            // Passphrase and certificate are attached only when interactivity is off; with it on,
            // the data source carries just machine, user name, password and script.
            if (!modal.HasInteractivity)
            {
                paramSSH.Passphrase = modal.Passphrase;

                if (!string.IsNullOrWhiteSpace(globalVariableCertificate))
                {
                    // A chosen global variable overrides any posted certificate file: its name is
                    // wrapped as a token, e.g. Cert becomes "%#Cert#%", and whatever
                    // ReplaceGVariables returns overwrites CertificateFile, so an empty result
                    // leaves no certificate.
                    modal.CertificateFile = await ReplaceGVariables("%#" + globalVariableCertificate + "#%", false);
                }

                // Certificate stays unset when the file text is null, empty or whitespace.
                if (!string.IsNullOrWhiteSpace(modal.CertificateFile))
                {
                    paramSSH.Certificate = modal.CertificateFile;
                }
            }

            // The SSH data source list holds exactly this one entry.
            paramVM.SSHDataSource = new List<WfParameterSSHDto>() { paramSSH };

            // call the service to save paramter values in DB
            bool result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            // The response body is a bare integer: 6 when the service reports the SSH grid saved,
            // -1 when it reports failure.
            if (result)
            {
                return new JsonResult(on_EditParameter_MatrixSSH_Success);
            }
            else
            {
                return new JsonResult(on_EditParameter_Error);
            }
        }

        /// <summary>
        /// Add/Edit Static Grid Parameter
        /// </summary>
        /// <param name="modal">Parameter Object</param>
        /// <returns></returns>
        public async Task<JsonResult> SaveGridFromStatic(GridParameterBase modal)
        {
            // Same separator default as the SSH action: a comma unless non-whitespace text was
            // posted.
            string separator = ",";

            if (!string.IsNullOrWhiteSpace(modal.Separator))
            {
                separator = modal.Separator;
            }

            // Static grids use the None source type and attach no data source list, so the configs
            // are all the service receives for them.
            WorkflowParameterEditVM paramVM = new WorkflowParameterEditVM();
            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.Grid;
            paramVM.DataSourceType = (int)DataSourceTypeEnum.None;
            paramVM.Configs = new List<WfParameterConfigDto>();
            // These shared grid configs are built the same way in all four actions, so a config
            // name changed in one must change in the others to stay consistent.
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "DropDownListContent", modal.DropDownListContent);
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllGridData", (modal.AllGridData == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowAddButton", (modal.AllowAddButton == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowRemoveButton", (modal.AllowRemoveButton == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowMultipleRowsInOnCell", modal.HasMultipleRowsInOneCell.ToString());

            WfParameterConfigDto configValueSep = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MatrixSeparator", Value = modal.Separator };
            paramVM.Configs.Add(configValueSep);

            WfParameterConfigDto configValueReadOnly = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridIsReadonly", Value = (modal.IsReadOnly == "on").ToString() ?? "" };
            paramVM.Configs.Add(configValueReadOnly);

            WfParameterConfigDto configAutoSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridAutoSelect", Value = (modal.AutoSelect == "on").ToString() };
            paramVM.Configs.Add(configAutoSelect);

            WfParameterConfigDto configMultiSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MultiSelect", Value = (modal.MultiSelect == "on").ToString() };
            paramVM.Configs.Add(configMultiSelect);

            // Same "max;min" packing as in the SSH action, e.g. "10;2".
            WfParameterConfigDto configGridMaxRowsSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridMaxNumberOfSelectedRows", Value = $"{ modal.MaxRows ?? string.Empty};{modal.MinRows ?? string.Empty}" };
            paramVM.Configs.Add(configGridMaxRowsSelect);

            WfParameterConfigDto configGridColumns = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridColumns", Value = modal.Columns };
            paramVM.Configs.Add(configGridColumns);

            // MatrixValue takes the posted Command text, the only place that text is kept for a
            // static grid.
            WfParameterConfigDto configGridValue = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MatrixValue", Value = modal.Command };
            paramVM.Configs.Add(configGridValue);

            // call the service to save paramter values in DB
            bool result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            // Returns 1 for a saved static grid, -1 otherwise.
            if (result)
            {
                return new JsonResult(on_EditParameter_MatrixStatic_Success);
            }
            else
            {
                return new JsonResult(on_EditParameter_Error);
            }

        }

        /// <summary>
        /// Add/Edit WMI Grid Parameter
        /// </summary>
        /// <param name="modal">Parameter Object</param>
        /// <returns></returns>
        public async Task<JsonResult> SaveGridFromWMI(GridParameterWMI modal)
        {
            string separator = ",";

            if (!string.IsNullOrWhiteSpace(modal.Separator))
            {
                separator = modal.Separator;
            }

            WorkflowParameterEditVM paramVM = new WorkflowParameterEditVM();
            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.Grid;
            // WMI grids record the WMI source type; the query and credentials travel separately in
            // WMIDataSource.
            paramVM.DataSourceType = (int)DataSourceTypeEnum.WMI;
            paramVM.Configs = new List<WfParameterConfigDto>();
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "DropDownListContent", modal.DropDownListContent);
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllGridData", (modal.AllGridData == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowAddButton", (modal.AllowAddButton == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowRemoveButton", (modal.AllowRemoveButton == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowMultipleRowsInOnCell", modal.HasMultipleRowsInOneCell.ToString());

            // Separator, read-only, selection, row-limit and column configs follow the same rules
            // as in the SSH action.
            WfParameterConfigDto configValueSep = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MatrixSeparator", Value = modal.Separator };
            paramVM.Configs.Add(configValueSep);

            WfParameterConfigDto configValueReadOnly = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridIsReadonly", Value = (modal.IsReadOnly == "on").ToString() ?? "" };
            paramVM.Configs.Add(configValueReadOnly);

            WfParameterConfigDto configAutoSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridAutoSelect", Value = (modal.AutoSelect == "on").ToString() };
            paramVM.Configs.Add(configAutoSelect);

            WfParameterConfigDto configMultiSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MultiSelect", Value = (modal.MultiSelect == "on").ToString() };
            paramVM.Configs.Add(configMultiSelect);

            WfParameterConfigDto configGridMaxRowsSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridMaxNumberOfSelectedRows", Value = $"{ modal.MaxRows ?? string.Empty};{modal.MinRows ?? string.Empty}" };
            paramVM.Configs.Add(configGridMaxRowsSelect);

            WfParameterConfigDto configGridColumns = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridColumns", Value = modal.Columns };
            paramVM.Configs.Add(configGridColumns);

            // The WMI query is stored both as MatrixValue and as the data source Query.
            WfParameterConfigDto configGridValue = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MatrixValue", Value = modal.Query };
            paramVM.Configs.Add(configGridValue);

            // Compared with SSH there is no Host, passphrase or certificate; only machine, user
            // name and password accompany the query.
            var paramWMI = new WfParameterWMIDataSourceDto() { Query = modal.Query, Password = modal.Password, Machine = modal.Machine, Username = modal.Username, Custom_Control_Type = CustomControlTypeEnum.Grid, DataSource_Type = DataSourceTypeEnum.WMI };

            paramVM.DataSourceType = (int)DataSourceTypeEnum.WMI;

            // The WMI data source list holds exactly this one entry.
            paramVM.WMIDataSource = new List<WfParameterWMIDataSourceDto>() { paramWMI };
            // call the service to save paramter values in DB
            bool result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            // Returns 5 for a saved WMI grid, -1 otherwise.
            if (result)
            {
                return new JsonResult(on_EditParameter_MatrixWMI_Success);
            }
            else
            {
                return new JsonResult(on_EditParameter_Error);
            }

        }

        /// <summary>
        /// Add/Edit JavaScript Grid Parameter
        /// </summary>
        /// <param name="modal">Parameter Object</param>
        /// <returns></returns>
        public async Task<JsonResult> SaveGridFromJavaScript(GridParameterJavaScript modal)
        {
            string separator = ",";

            if (!string.IsNullOrWhiteSpace(modal.Separator))
            {
                separator = modal.Separator;
            }

            WorkflowParameterEditVM paramVM = new WorkflowParameterEditVM();
            paramVM.SelectedParameterId = modal.Id;
            paramVM.IdCustomControlType = (int)CustomControlTypeEnum.Grid;
            // JavaScript grids carry no machine or credentials; only the script is sent with the
            // data source.
            paramVM.DataSourceType = (int)DataSourceTypeEnum.JavaScript;
            paramVM.Configs = new List<WfParameterConfigDto>();
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "DropDownListContent", modal.DropDownListContent);
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllGridData", (modal.AllGridData == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowAddButton", (modal.AllowAddButton == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowRemoveButton", (modal.AllowRemoveButton == "on").ToString());
            ParameterHelper.AddNewConfigFromModalParameter(paramVM, modal.Id, "AllowMultipleRowsInOnCell", modal.HasMultipleRowsInOneCell.ToString());

            WfParameterConfigDto configValueSep = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MatrixSeparator", Value = modal.Separator };
            paramVM.Configs.Add(configValueSep);

            WfParameterConfigDto configValueReadOnly = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridIsReadonly", Value = (modal.IsReadOnly == "on").ToString() ?? "" };
            paramVM.Configs.Add(configValueReadOnly);

            WfParameterConfigDto configAutoSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridAutoSelect", Value = (modal.AutoSelect == "on").ToString() };
            paramVM.Configs.Add(configAutoSelect);

            WfParameterConfigDto configMultiSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MultiSelect", Value = (modal.MultiSelect == "on").ToString() };
            paramVM.Configs.Add(configMultiSelect);

            WfParameterConfigDto configGridMaxRowsSelect = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridMaxNumberOfSelectedRows", Value = $"{ modal.MaxRows ?? string.Empty};{modal.MinRows ?? string.Empty}" };
            paramVM.Configs.Add(configGridMaxRowsSelect);

            WfParameterConfigDto configGridColumns = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "GridColumns", Value = modal.Columns };
            paramVM.Configs.Add(configGridColumns);


            // The script is stored both as MatrixValue and in the JavaScript data source below.
            WfParameterConfigDto configGridValue = new WfParameterConfigDto() { IdWfParameter = modal.Id, Name = "MatrixValue", Value = modal.Script };
            paramVM.Configs.Add(configGridValue);

            var paramJavaScript = new WfParameterJavaScriptDataSourceDto() { Custom_Control_Type = CustomControlTypeEnum.Grid, DataSource_Type = DataSourceTypeEnum.JavaScript, Script = modal.Script };

            paramVM.DataSourceType = (int)DataSourceTypeEnum.JavaScript;

            // The JavaScript data source list holds exactly this one entry.
            paramVM.JavaScriptDataSource = new List<WfParameterJavaScriptDataSourceDto>() { paramJavaScript };

            bool result = await _tasksService.SaveWorkflowParameterValues(paramVM);

            // Returns 7 for a saved JavaScript grid, -1 otherwise.
            if (result)
            {
                return new JsonResult(on_EditParameter_JavaScriptDynamic_Success);
            }
            else
            {
                return new JsonResult(on_EditParameter_Error);
            }

        }
        #region Json Results
        //-1 is Error
        private const int on_EditParameter_Error = -1;
        /// <summary>
        /// Each source has its own success code, sent as the whole JSON body; these four values and
        /// -1 are the only results the actions return, so changing one changes what the caller
        /// receives.
        /// </summary>
        private const int on_EditParameter_MatrixStatic_Success = 1;
        private const int on_EditParameter_MatrixWMI_Success = 5;
        private const int on_EditParameter_MatrixSSH_Success = 6;
        private const int on_EditParameter_JavaScriptDynamic_Success = 7;
        #endregion
    }
}
