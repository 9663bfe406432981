/*
 * Builds the HTML for workflow parameter input controls and fills each control's selectable values
 * from its configured data source. LoadDynamicModal takes one parameter from the workflow
 * parameter list held in session. It loads that parameter's values through the tasks service
 * according to its data source type, then returns a partial view. CustomGUIAction and
 * CustomGUIGroupAction insert parameter controls into an XML-shaped layout. For each parameter
 * they look up a view name in CustomGUIControl and render it to text with
 * RenderPartialViewToString. HandleRequest reads the query string of an HttpListener callback
 * request and always answers the browser before it returns.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.Razor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using static RALVIDOR.Flowster.Web.Helper.CustomExtensions;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        #region RenderPartialViewToString
        /// <summary>
        /// The id must match a parameter in the session list; otherwise param is null and the first
        /// member access below throws.
        /// </summary>
        public async Task<ActionResult> LoadDynamicModal(int id, string path, bool triggerOnEmpty, bool isFromScheduledStartTask = false)
        {
            var parameters = this.HttpContext.Session.GetSessionWorkflowParameters();
            var param = parameters.FirstOrDefault(x => x.Id == id);

            string shortUserName = HttpContext.Session.GetString("shortUsername");
            string domain = HttpContext.Session.GetString("domain");
            ViewBag.Username = HttpContext.Session.GetString("IsExternalUser") == "true" ? HttpContext.Session.GetString("Username") : domain + "\\" + shortUserName;  // for autopopulating requestor field when external user logs in

            ViewData["triggerOnEmpty"] = triggerOnEmpty;
            // The scheduled default is captured here because ProcessParameterByControlType and
            // GetPreselectedValues can overwrite DefaultValue later; a null default becomes an
            // empty string, which the check near the end treats as absent.
            string scheduledTaskDefaultValue = param.DefaultValue?.ToString() ?? "";
            // Only parameters with no dependencies are processed here; Item1 of the returned tuple
            // is the processed parameter, and the rest of the tuple is ignored.
            if (!param.DependsOn.Any())
            {
                var paramResult = await _tasksService.ProcessParameterByControlType(param, true);
                param = paramResult.Item1;
            }

            // Values are loaded only when there is at least one data source entry, the parameter
            // has no dependencies, and the control type is not in the excluded list. Each data
            // source type below is tested independently, so at most the matching branch changes
            // Value.
            if (param.DataSource?.Any() == true && !param.DependsOn.Any()
                    && param.ControlTypeID != CustomControlTypeEnum.TextBox
                    && param.ControlTypeID != CustomControlTypeEnum.ComboBox
                    && param.ControlTypeID != CustomControlTypeEnum.ADPicker
                    && param.ControlTypeID != CustomControlTypeEnum.VMPicker
                    && param.ControlTypeID != CustomControlTypeEnum.VMwareHostPicker
                    && param.ControlTypeID != CustomControlTypeEnum.ADPicker
                    && param.ControlTypeID != CustomControlTypeEnum.Grid)
            {
                if (param.DataSourceType == DataSourceTypeEnum.SQL)
                {
                    // Only the first data source entry is executed; any further entries are
                    // ignored.
                    param.Value = await _tasksService.ExecuteSQLDTS((param.DataSource as List<object>).FirstOrDefault());
                }

                if (param.DataSourceType == DataSourceTypeEnum.AD)
                {
                    // When both DisplayValueType and SentValueType config entries exist, the
                    // display variant is called with their values; if either is missing, the plain
                    // AD query is used.
                    var dispValue = param.Config.Where(x => x.Name == "DisplayValueType").FirstOrDefault();
                    var sentValue = param.Config.Where(x => x.Name == "SentValueType").FirstOrDefault();
                    if (dispValue == null || sentValue == null)
                    {
                        param.Value = await _tasksService.ExecuteADDTS((param.DataSource as List<object>).FirstOrDefault());
                    }
                    else
                    {
                        param.Value = await _tasksService.ExecuteADDTSDisplay((param.DataSource as List<object>).FirstOrDefault(), dispValue.Value, sentValue.Value);
                    }

                }

                if (param.DataSourceType == DataSourceTypeEnum.PS)
                {
                    param.Value = await _tasksService.ExecutePSDTS((param.DataSource as List<object>).FirstOrDefault());
                }

                //VM Picker
                if (param.DataSourceType == DataSourceTypeEnum.VM)
                {
                    List<VMItemDto> resultVM = new List<VMItemDto>();
                    string VMP_sUrl = "";
                    // The cast inside the predicate requires every entry checked to be a
                    // WfParameterVMPickerDataSourceDto, or it throws InvalidCastException.
                    WfParameterVMPickerDataSourceDto vmDTS = param.DataSource.Cast<object>().FirstOrDefault(a => ((WfParameterVMPickerDataSourceDto)a).IdDataSourceType == (int)DataSourceTypeEnum.VM) as WfParameterVMPickerDataSourceDto;
                    WfParameterVMPickerDataSourceDto vmHV = param.DataSource.Cast<object>().FirstOrDefault(a => ((WfParameterVMPickerDataSourceDto)a).IdDataSourceType == (int)DataSourceTypeEnum.VM) as WfParameterVMPickerDataSourceDto;
                    WfParameterVMPickerDataSourceDto vmXEN = param.DataSource.Cast<object>().FirstOrDefault(a => ((WfParameterVMPickerDataSourceDto)a).IdDataSourceType == (int)DataSourceTypeEnum.VM) as WfParameterVMPickerDataSourceDto; //Xen VM
                    // Branches are tried in order vmDTS, vmHV, vmXEN, and only the first non-null
                    // one runs; if all are null, Value becomes an empty list.
                    if (vmDTS != null)
                    {
                        string sProtocol = "";
                        if (vmDTS.Secure.GetValueOrDefault())
                            sProtocol = "https";
                        else
                            sProtocol = "http";

                        VMP_sUrl = sProtocol + "://" + vmDTS.Server;
                        if (vmDTS.Port != null && vmDTS.Port != 0)
                            VMP_sUrl = VMP_sUrl + ":" + vmDTS.Port.ToString();
                        VMP_sUrl = VMP_sUrl + "/sdk";

                        // A null Recursive or Templates flag counts as false; the ?1:0 != 0 form
                        // gives the same boolean.
                        resultVM = await _tasksService.GetVMList(VMP_sUrl, vmDTS.User, vmDTS.Pass, vmDTS.FolderID, vmDTS.FullPath, (vmDTS.Recursive.GetValueOrDefault() ? 1 : 0) != 0, (vmDTS.Templates.GetValueOrDefault() ? 1 : 0) != 0);
                    }
                    else if (vmHV != null)
                    {
                        // The server is turned into a WMI namespace path of the form
                        // \\server\root\virtualization\v2, and an empty folder id is passed.
                        string sHostName = @"\\" + vmHV.Server + @"\root\virtualization\v2";
                        resultVM = await _tasksService.GetHVVMList(sHostName, vmHV.User, vmHV.Pass, "", vmHV.FullPath, (vmHV.Recursive.GetValueOrDefault() ? 1 : 0) != 0, (vmHV.Templates.GetValueOrDefault() ? 1 : 0) != 0);
                    }
                    else if (vmXEN != null)
                    {
                        // Port.Value throws InvalidOperationException when the port is null, so
                        // this path needs a port; a null FullPath is passed as an empty string.
                        resultVM = await _tasksService.GetXENVMList(vmXEN.Server, vmXEN.User, vmXEN.Pass, vmXEN.Port.Value, vmXEN.FolderID, vmXEN.FullPath ?? "", vmXEN.Recursive.GetValueOrDefault(), vmXEN.Templates.GetValueOrDefault());
                    }

                    param.Value = resultVM;
                }

                //Grid
                if (param.DataSourceType == DataSourceTypeEnum.WMI && param.ControlTypeID == CustomControlTypeEnum.Grid)
                {
                    string gridColumns = ParameterHelper.GetValueFromConfig(param, "GridColumns", false);
                    string gridSeparator = ParameterHelper.GetValueFromConfig(param, "MatrixSeparator", false);
                    // Example: GridColumns "Name;Size;;" with separator ";" yields
                    // ["Name","Size"], because empty entries are dropped.
                    string[] gridColumnsValues = gridColumns.Split(gridSeparator, StringSplitOptions.RemoveEmptyEntries);

                    param.Value = await _tasksService.ExecuteGridWMIDataSource((param.DataSource as List<object>).FirstOrDefault(), gridColumnsValues);
                }
                else if (param.DataSourceType == DataSourceTypeEnum.WMI)
                {
                    // Unlike the grid path, the whole data source list is passed rather than its
                    // first entry.
                    param.Value = await _tasksService.ExecuteWMIDTS(param.DataSource as List<object>);
                }

                if (param.DataSourceType == DataSourceTypeEnum.VMwareHostPicker)
                {
                    // The as-casts give null when the list or its first entry has another type,
                    // and the block is then skipped without changing Value.
                    WfParameterVMwareHostPickerDataSourceDto vmSource = (param.DataSource as List<object>).FirstOrDefault() as WfParameterVMwareHostPickerDataSourceDto;
                    if (vmSource != null)
                    {
                        bool vmwareHostDTS = vmSource.ID_DataSourceType == (int)DataSourceTypeEnum.VMwareHostPicker;
                        if (vmwareHostDTS)
                        {
                            string sProtocol = "";
                            if (vmSource.Secure.GetValueOrDefault())
                                sProtocol = "https";
                            else
                                sProtocol = "http";
                            string VMwareHP_sUrl = sProtocol + "://" + vmSource.Server;

                            // The port is appended whenever its string form is not empty; no zero
                            // check is made here.
                            if (!string.IsNullOrEmpty(vmSource.Port.ToString()))
                                VMwareHP_sUrl = VMwareHP_sUrl + ":" + vmSource.Port.ToString();
                            VMwareHP_sUrl = VMwareHP_sUrl + "/sdk";

                            // Datacenters are fetched only when no datacenter is configured;
                            // otherwise Value is left as it was.
                            if (string.IsNullOrWhiteSpace(vmSource.Datacenter))
                                param.Value = await _tasksService.GetDatacenters(VMwareHP_sUrl, vmSource.User, vmSource.Pass);
                        }
                    }
                }
            }

            // Preselected values are recomputed for every parameter, whether or not a data source
            // branch ran above.
            param.DefaultValue = await _tasksService.GetPreselectedValues(param);
            // For a scheduled start, the saved default replaces the preselection. For a text box
            // bound to a data source, every display/sent pair becomes (saved, saved) and the count
            // is kept: three pairs become three copies.
            if (isFromScheduledStartTask && !string.IsNullOrWhiteSpace(scheduledTaskDefaultValue))
            {
                param.DefaultValue = scheduledTaskDefaultValue;
                if (param.DataSourceType != DataSourceTypeEnum.None && param.ControlTypeID == CustomControlTypeEnum.TextBox)
                {
                    param.DisplaySentValues = param.DisplaySentValues.Select(a => new KeyValuePair<string, string>(scheduledTaskDefaultValue, scheduledTaskDefaultValue)).ToList();
                }
            }

            // path names the partial view, and the updated parameter is its model.
            return PartialView(path, param);
        }

        /// <summary>
        /// With no view name, the current action name from the route is used. The model is written
        /// into the controller's shared ViewData, so each call replaces the previous model; that is
        /// why callers render one view at a time.
        /// </summary>
        public async Task<string> RenderPartialViewToString(string viewName, object model)
        {
            //Getting name of the view
            if (string.IsNullOrEmpty(viewName))
                viewName = ControllerContext.RouteData.Values["action"]?.ToString();
            ViewData.Model = model;

            using (var sw = new StringWriter())
            {
                // The false argument means the view is found as a partial, not a main page. If no
                // view is found, View is null and RenderAsync throws.
                var viewResult = _razorViewEngine.FindView(ControllerContext, viewName, false);

                var viewContext = new ViewContext(
                    ControllerContext,
                    viewResult.View,
                    ViewData,
                    TempData,
                    sw,
                    new HtmlHelperOptions()
                );
                await viewResult.View.RenderAsync(viewContext);

                // The writer holds all of the rendered markup once RenderAsync has completed.
                return sw.GetStringBuilder().ToString();
            }
        }

        #endregion

        /// <summary>
        /// Maps the ToString name of each control type enum value to a partial view file name under
        /// Parameters/. A new dictionary is built on every get, and a control type without an entry
        /// makes the callers' lookups throw KeyNotFoundException.
        /// </summary>
        public Dictionary<string, string> CustomGUIControl
        {
            get
            {
                var ControlViews = new Dictionary<string, string>();
                ControlViews.Add(CustomControlTypeEnum.TextBox.ToString(), "Textbox");
                ControlViews.Add(CustomControlTypeEnum.ComboBox.ToString(), "Combobox");
                ControlViews.Add(CustomControlTypeEnum.Grid.ToString(), "Grid");
                ControlViews.Add(CustomControlTypeEnum.ADPicker.ToString(), "ADPicker");
                ControlViews.Add(CustomControlTypeEnum.ADPicker.ToString(), "ADUS");
                ControlViews.Add(CustomControlTypeEnum.CheckBox.ToString(), "CheckBox");
                ControlViews.Add(CustomControlTypeEnum.CloudParam.ToString(), "CloudParameter");
                ControlViews.Add(CustomControlTypeEnum.DateTimePicker.ToString(), "DatePicker");
                ControlViews.Add(CustomControlTypeEnum.FileBrowser.ToString(), "FileBrowser");
                ControlViews.Add(CustomControlTypeEnum.LoggedUser.ToString(), "LoggedInUser");
                ControlViews.Add(CustomControlTypeEnum.PasswordBox.ToString(), "PasswordBox");
                ControlViews.Add(CustomControlTypeEnum.Slider.ToString(), "Slider");
                ControlViews.Add(CustomControlTypeEnum.SystemInfo.ToString(), "UserSystemInfo");
                ControlViews.Add(CustomControlTypeEnum.VMPicker.ToString(), "VMPicker");
                ControlViews.Add(CustomControlTypeEnum.VMwareHostPicker.ToString(), "VMwareHostPicker");
                ControlViews.Add(CustomControlTypeEnum.TimePicker.ToString(), "TimePicker");
                return ControlViews;
            }
        }

        /// <summary>
        /// The source is wrapped in a single root element so that fragments with several top-level
        /// elements parse; source that is not well-formed once wrapped makes LoadXml throw
        /// XmlException.
        /// </summary>
        public async Task<ActionResult> CustomGUIAction(string source, IEnumerable<WorkflowParameterDto> parameters)
        {
            Dictionary<string, string> tempDic = new Dictionary<string, string>();
            tempDic = this.CustomGUIControl;

            XmlDocument xDoc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities while loading.
            xDoc.XmlResolver = null;
            xDoc.LoadXml("<root>" + source + "</root>");
            // Only a group with id "-1" selects the layout path; when it is found, the output
            // contains just that group's inner XML.
            XmlNode xRootNode = xDoc.SelectSingleNode("//root/group[@id = '" + (-1) + "']");
            if (xRootNode != null)
            {
                source = xRootNode.InnerXml;
                foreach (WorkflowParameterDto param in parameters)
                {
                    // Example: control type TextBox and name "Server" give <div
                    // id="region_textbox_Server"></div>. Only an exact, empty placeholder matches,
                    // and Replace substitutes every occurrence. A parameter with no placeholder is
                    // still rendered, but its output is dropped.
                    string RegionReplace = "<div id=\"region_" + param.ControlTypeID.ToString().ToLower() + "_" + param.Name + "\"></div>";
                    string ControlView = await RenderPartialViewToString("Parameters/" + tempDic[param.ControlTypeID.ToString()], param);
                    source = source.Replace(RegionReplace, ControlView);
                }
            }
            else
            {
                // Without the group, each rendered control is appended after the original source
                // text, in the order of parameters.
                foreach (WorkflowParameterDto param in parameters)
                {
                    string ControlView = await RenderPartialViewToString("Parameters/" + tempDic[param.ControlTypeID.ToString()], param);
                    source += ControlView;
                }
            }

            return Content(source);
        }

        public async Task<ActionResult> CustomGUIGroupAction(string source, int? groupId, IEnumerable<WorkflowParameterDto> parameters)
        {
            Dictionary<string, string> tempDic = new Dictionary<string, string>();
            tempDic = this.CustomGUIControl;

            // Group id -1 maps to null, so parameters with no group are selected, while the XPath
            // below still looks for id "-1"; a null groupId searches for id ''.
            int? gId = groupId == -1 ? null : groupId;

            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.LoadXml("<root>" + source + "</root>");
            XmlNode xRootNode = xDoc.SelectSingleNode("//root/group[@id = '" + (groupId) + "']");
            if (xRootNode != null)
            {
                source = xRootNode.InnerXml;
                // Only parameters whose group id equals gId are rendered; others in the list are
                // ignored.
                foreach (WorkflowParameterDto param in parameters.Where(a => a.IdWfParameterGroup == gId))
                {
                    string RegionReplace = "<div id=\"region_" + param.ControlTypeID.ToString().ToLower() + "_" + param.Name + "\"></div>";
                    string ControlView = await RenderPartialViewToString("Parameters/" + tempDic[param.ControlTypeID.ToString()], param);
                    source = source.Replace(RegionReplace, ControlView);
                }
            }
            else
            {
                // Unlike CustomGUIAction, the original source is discarded here, so the result
                // holds only the rendered controls of the group.
                source = string.Empty;
                foreach (WorkflowParameterDto param in parameters.Where(a => a.IdWfParameterGroup == gId))
                {
                    string ControlView = await RenderPartialViewToString("Parameters/" + tempDic[param.ControlTypeID.ToString()], param);
                    source += ControlView;
                }
            }

            return Content(source);
        }

        /// <summary>
        /// Returns the full request URL when a non-empty "code" query value is present, and null in
        /// every other case, including when an "error" value is present.
        /// </summary>
        private string HandleRequest(HttpListenerContext context)
        {
            try
            {
                var codeParam = context.Request.QueryString["code"];
                if (!string.IsNullOrEmpty(codeParam))
                {
                    return context.Request.Url.ToString();
                }
                else
                {
                    var error = context.Request.QueryString["error"];
                    if (!string.IsNullOrEmpty(error))
                    {
                        return null;
                    }
                    return null;
                }
            }
            finally
            {
                // The finally block runs on every path, including exceptions, so the listener
                // always writes a plain-text reply and closes the response.
                using (var sw = new StreamWriter(context.Response.OutputStream))
                {
                    string responseString;

                    // The message depends only on "error": a request with neither "code" nor
                    // "error" still gets "Authentication succeeded".
                    if (string.IsNullOrEmpty(context.Request.QueryString["error"]))
                        responseString = "Authentication succeeded";
                    else
                        responseString = "Authentication cancelled";

                    sw.WriteLine(responseString);
                    sw.Flush();
                }

                // Disposing the writer has already closed the output stream; these calls then
                // close the response itself and end the request.
                context.Response.OutputStream.Close();
                context.Response.Close();
            }
        }
    }
}
