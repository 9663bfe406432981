/*
 * Serves the dashboard pages: users list, create, edit, share, copy and delete dashboards, and
 * add, place and configure the gadgets (widgets) on them. Each Configure* action reads posted form
 * fields into name/value configuration entries. It stores them through ConfigureGenericGadget and
 * re-renders the widget through LoadWidgetAfterConfiguration. The Execute* actions run SQL,
 * PowerShell, Python, WMI or SSH sources through ITasksService, and ParseDataRepresentationResult
 * turns the text lines they return into JSON for chart, counter, table or data-point display. The
 * Get*Info actions render workflow statistics from IReportingService. The current user always
 * comes from the "userID" session value, and -1 is used when the session has none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard;
using Dashboard = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Dashboard;

namespace Web.Controllers
{
    /// <summary>
    /// Every action in the controller requires an authenticated user. The user id passed to the
    /// services is still read from session, not from the authentication identity.
    /// </summary>
    [Authorize]
    public class DashboardController : Controller
    {
        /// <summary>
        /// All dashboard and gadget persistence goes through this service: listing,
        /// current-dashboard selection, gadget create, update and remove, configuration, sharing
        /// and copying.
        /// </summary>
        private readonly IDashboardService _dashboardService;
        /// <summary>
        /// Used for session activity tracking in Index and for the statistics behind the Get*Info
        /// actions.
        /// </summary>
        private readonly IReportingService _reportingService;
        private readonly IUserService _userService;
        /// <summary>
        /// Runs the widget data sources for the Execute* actions and returns their output as a list
        /// of text lines, which ParseDataRepresentationResult then interprets.
        /// </summary>
        private ITasksService _tasksService;
        private IHostingEnvironment _env;
        /// <summary>
        /// Used only by RenderPartialViewToString, which needs to find views itself so it can
        /// render several widgets to strings in one response.
        /// </summary>
        private readonly IRazorViewEngine _razorViewEngine;

        protected readonly LinkGenerator _linkGenerator;

        public DashboardController(
            IDashboardService dashboardService, 
            IReportingService reportingService,
            IUserService userService,
            ITasksService tasksService,
            LinkGenerator linkGenerator,
            IHostingEnvironment env,
            IRazorViewEngine razorViewEngine)
        {
            _razorViewEngine = razorViewEngine;
            _dashboardService = dashboardService;
            _reportingService = reportingService;
            _userService = userService;
            _tasksService = tasksService;
            _env = env;
        }

        #region View actions

        /// <summary>
        /// Marks the portal session as active, records which navigation entry is selected, and
        /// fills ViewData with the user's dashboards and, when there are any, the current dashboard
        /// and its gadgets.
        /// </summary>
        public async Task<IActionResult> Index()
        {
            int? sessId = HttpContext.Session.GetInt32("PortalSessionId");
            // A missing PortalSessionId is sent as -1 instead of skipping the call, so
            // UpdateLastActive runs on every visit.
            await _reportingService.UpdateLastActive(sessId ?? -1);

            // With no user id in session, -1 is used, and every service call below receives -1.
            int userId = HttpContext.Session.GetInt32("userID") ?? -1;

            // These five session strings record which navigation entry is active. Dashboard is set
            // to "active" and the other four to "inactive" on every visit.
            HttpContext.Session.SetString("DashboardNav", "active");
            HttpContext.Session.SetString("InboxNav", "inactive");
            HttpContext.Session.SetString("TasksNav", "inactive");
            HttpContext.Session.SetString("HistoryNav", "inactive");
            HttpContext.Session.SetString("Scheduled", "inactive");

            List<Dashboard> dashboards = await _dashboardService.GetDashboardsForUser(userId);

            ViewData["dashboards"] = dashboards;
            // The current dashboard is queried only when the user has at least one dashboard.
            // Otherwise currentDash is set to null explicitly so the view can test for it, and
            // currentGadgets is never set.
            if (dashboards.Count > 0)
            {
                Dashboard currentDash = await _dashboardService.GetCurrentDashboardForUser(userId);
                ViewData["currentDash"] = currentDash;
                // Even when dashboards exist, the service may return no current dashboard. In that
                // case currentGadgets is left out of ViewData.
                if (currentDash != null)
                {
                    ViewData["currentGadgets"] = await GetDashboardGadgetsForUser(currentDash.Id);
                }
            }
            else
            {
                ViewData["currentDash"] = null;
            }

            return View();
        }

        /// <summary>
        /// Makes dashboardId the user's current dashboard, then returns only the widget container
        /// partial so the client can swap the gadget area in place. If the service reports failure,
        /// the Index view is rendered directly, without the data loading done by the Index action.
        /// </summary>
        public async Task<IActionResult> GetDashboard(int dashboardId)
        {
            bool result = await _dashboardService.SetCurrentDashboardForUser(HttpContext.Session.GetInt32("userID") ?? -1, dashboardId);

            if (result)
            {
                List<DashboardGadgetVM> gadgets = await GetDashboardGadgetsForUser(dashboardId);

                // The model is a value tuple (int, List<DashboardGadgetVM>), so the partial has to
                // declare that exact tuple type.
                return PartialView("WidgetsContainerPartial", (dashboardId, gadgets));
            }
            else
            {
                return View("Index");
            }
        }

        [HttpGet]
        public async Task<JsonResult> SetDefault(int idDash)
        {
            var result = await _dashboardService.SetCurrentDashboardForUser(HttpContext.Session.GetInt32("userID") ?? -1, idDash);

            return Json(new { redirectToUrl = "Dashboard/Index", succesed = result });
        }

        [HttpGet]
        public async Task<JsonResult> RemoveGadget(int idDash, int idGadget, string gadgetName)
        {
            var result = await _dashboardService.RemoveGadget(idDash, idGadget, gadgetName);

            return Json(new { redirectToUrl = "Dashboard/Index", succesed = result });
        }

        [HttpPost]
        public async Task<int> AddGadget(int dashboardId, [FromBody]AddGadgetViewModel data)
        {
            int result = await _dashboardService.AddGadget(dashboardId, data);

            return result;
        }

        [HttpPut]
        public async Task<bool> UpdateGadget(int gadgetId, [FromBody]AddGadgetViewModel data)
        {
            bool result = await _dashboardService.UpdateGadget(gadgetId, data);

            return result;
        }

        [HttpPut]
        public async Task<IEnumerable<AddGadgetViewModel>> UpdateDashboardGadgets(int dashboardId, [FromBody]IEnumerable<AddGadgetViewModel> data)
        {
            IEnumerable<AddGadgetViewModel> result = await _dashboardService.UpdateGadgets(dashboardId, data);

            return result;
        }

        [HttpPost]
        public async Task<IActionResult> AddDashboard(IFormCollection form)
        {
            var name = form["title"][0];
            var description = form["description"][0];

            var dashboard = new DashboardVM(0, name, description);
            await _dashboardService.CreateDashboard(dashboard, HttpContext.Session.GetInt32("userID") ?? -1);

            return RedirectToAction("Index");
        }

        [HttpPost]
        public async Task<IActionResult> EditDashboard(IFormCollection form)
        {
            var name = form["title"][0];
            var description = form["description"][0];
            var id = Int32.Parse(form["dashid"][0]);

            var dash = new DashboardVM(id, name, description);
            await _dashboardService.UpdateDashboard(dash);

            return RedirectToAction("Index");
        }

        [HttpGet]
        public async Task<JsonResult> DeleteDashboard(int dashboardId)
        {
            if (dashboardId != 0)
            {
                var result = await _dashboardService.DeleteDashboard(dashboardId);
                return Json(new { redirectToUrl = "Dashboard/Index", succesed = result });
            }
            else
            {
                return Json(new { redirectToUrl = "Dashboard/Index", succesed = false });
            }
        }

        [HttpGet]
        public async Task<IActionResult> ShareDashboard(int dashboardId)
        {
            DashboardShareVM objToSend = new DashboardShareVM();
            objToSend.DashboardId = dashboardId;
            objToSend.UserId = HttpContext.Session.GetInt32("userID") ?? -1;

            DashboardShareVM response = await _dashboardService.GetShareDashboard(objToSend);

            var model = new DashboardShareVM();
            model.DashboardId = dashboardId;
            // The label is DisplayName, or Identifier when DisplayName is empty. When two or more
            // entries share an Identifier, the Domain is appended so they can be told apart: two
            // "admin" entries in domains EU and US become "admin( EU )" and "admin( US )". The
            // Select is deferred, so the labels are built each time the view enumerates them.
            model.UsersValues = response.Users.Select(o =>
                {
                    string d = string.IsNullOrEmpty(o.DisplayName) ? o.Identifier : o.DisplayName;
                    if (response.Users.Where(u => u.Identifier == o.Identifier).Count() > 1)
                    {
                        d = d + "( " + o.Domain + " )";
                    }
                    return new SelectListItem
                    {
                        Text = d,
                        Value = o.Id.ToString(),
                        Selected = o.IsSelected
                    };
                }
            );
            // Groups are labelled by the same rule as users, including the domain suffix for
            // duplicate Identifiers.
            model.UserGroupsValues = response.UserGroups.Select(o =>
                {
                    string d = string.IsNullOrEmpty(o.DisplayName) ? o.Identifier : o.DisplayName;
                    if (response.UserGroups.Where(u => u.Identifier == o.Identifier).Count() > 1)
                    {
                        d = d + "( " + o.Domain + " )";
                    }
                    return new SelectListItem
                    {
                        Text = d,
                        Value = o.Id.ToString(),
                        Selected = o.IsSelected
                    };
                }
            );

            return PartialView("ShareDashboard", model);
        }

        [HttpPost]
        public async Task<bool> ShareDashboard(DashboardShareVM model)
        {
            bool response = false;
            response = await _dashboardService.SetShareDashboard(model);
            return response;
        }

        [HttpPost]
        public async Task<JsonResult> CopyDashboard(int dashboardId)
        {
            if (dashboardId != 0)
            {
                DashboardCopyVM model = new DashboardCopyVM();
                model.DashboardId = dashboardId;
                model.UserId = HttpContext.Session.GetInt32("userID") ?? -1;

                var result = await _dashboardService.CopyDashboard(model);
                return Json(new { redirectToUrl = "Dashboard/Index", succesed = result });
            }
            else
            {
                return Json(new { redirectToUrl = "Dashboard/Index", succesed = false });
            }
        }

        [HttpPost]
        public async Task<List<string>> RefreshDashboard(int dashboardId)
        {
            List<string> result = new List<string>();

            List<DashboardGadgetVM> gadgets = await GetDashboardGadgetsForUser(dashboardId);

            foreach (DashboardGadgetVM gadget in gadgets)
            {
                WidgetViewModel widgetVM = new WidgetViewModel(gadget, gadget.Configurations, 0, false);
                if (gadget.IsConfigured)
                {
                    // Each render is awaited before the next one starts. RenderPartialViewToString
                    // replaces the controller's shared ViewData.Model, so renders must not
                    // overlap.
                    result.Add(await RenderPartialViewToString("Widgets/WidgetPartial", widgetVM));
                }
                else
                {
                    result.Add(await RenderPartialViewToString("Widgets/WidgetConfigPartial", widgetVM));
                }
            }

            return result;
        }

        public async Task<IActionResult> LoadWidget(int gadgetId, bool requestConfiguration = false)
        {
            DashboardGadgetVM gadget = await _dashboardService.GetGadget(gadgetId);
            WidgetViewModel widgetVM = new WidgetViewModel(gadget, gadget.Configurations, 0, requestConfiguration);
            if (requestConfiguration)
            {
                return PartialView("Widgets/WidgetConfigPartial", widgetVM);
            }
            return PartialView("Widgets/WidgetPartial", widgetVM);
        }

        /// <summary>
        /// Shared storage step for all Configure* actions. It saves configList together with the
        /// overwriteConfig flag, then re-saves the gadget's grid position, col and row unchanged.
        /// Only the size may change. It returns the saved position with Id set, or null when the
        /// gadget does not exist.
        /// </summary>
        private async Task<AddGadgetViewModel> ConfigureGenericGadget(int gadgetId, List<DashboardGadgetConfigurationVM> configList, int defaultSizeX, int defaultSizeY, bool overwriteConfig)
        {
            // The gadget is read before ConfigureGadget runs, so g.IsConfigured reflects the state
            // before this configuration. That decides whether the default size is applied.
            DashboardGadgetVM g = await _dashboardService.GetGadget(gadgetId);

            if (g != null)
            {
                DashboardGadgetConfigurationObjVM configObj = new DashboardGadgetConfigurationObjVM();
                configObj.Id = gadgetId;
                configObj.Configurations = configList;
                configObj.OverWriteConfig = overwriteConfig;
                await _dashboardService.ConfigureGadget(configObj);

                // Update grid position
                AddGadgetViewModel update = new AddGadgetViewModel()
                {
                    Col = g.Col,
                    Row = g.Row,
                    SizeX = g.SizeX,
                    SizeY = g.SizeY,
                    Type = g.Type
                };
                // Every caller in this controller passes 10 and 6. A gadget that was not yet
                // configured therefore becomes 10 by 6 at its existing column and row, while a
                // gadget that was already configured keeps its stored size.
                if (!g.IsConfigured)
                {
                    update.SizeX = defaultSizeX;
                    update.SizeY = defaultSizeY;
                }
                await _dashboardService.UpdateGadget(gadgetId, update);
                // Id is assigned after the update call, so at that call the object carries its
                // default Id and the gadget is identified by gadgetId alone.
                update.Id = gadgetId;
                return update;
            }
            return null;
        }

        public IActionResult CreateGenericWidget(int dashboardId, int type)
        {
            DashboardGadgetVM widget = new DashboardGadgetVM();
            widget.Type = type;
            WidgetViewModel widgetVM = new WidgetViewModel(widget, new List<DashboardGadgetConfigurationVM>(), 0, false);
            return PartialView("Widgets/WidgetConfigPartial", widgetVM);
        }

        public IActionResult ShowGenericModal(string widgetId, string viewName)
        {
            return PartialView(viewName, widgetId);
        }

        public IActionResult DataError([FromBody]ErrorVM error)
        {
            return PartialView("DataConfig/DataError", error?.Message);
        }

        public IActionResult GetChartPartial([FromBody]ChartViewModel model)
        {
            return PartialView("DataConfig/ChartPartial", model);
        }

        public IActionResult GetCounterPartial([FromBody]CounterViewModel model)
        {
            return PartialView("DataConfig/CounterPartial", model);
        }

        public IActionResult GetTablePartial([FromBody]TableViewModel model)
        {
            return PartialView("DataConfig/TablePartial", model);
        }

        public IActionResult GetDataPointsPartial([FromBody]DataPointsViewModel model)
        {
            return PartialView("DataConfig/DataPointsPartial", model);
        }

        public IActionResult GetDataConfigView(int type)
        {
            switch (type)
            {
                case 0:
                    return PartialView("DataConfig/ChartConfigPartial");
                case 1:
                    return PartialView("DataConfig/CounterConfigPartial");
                case 2:
                    return PartialView("DataConfig/TableConfigPartial");
                case 3:
                    return PartialView("DataConfig/DataPointsConfigPartial");
                default:
                    return View("Index");
            }
        }

        #endregion

        #region Data Representation

        /// <summary>
        /// Turns the display-specific fields of a widget form into configuration entries, according
        /// to displayType as the string "0" to "3". An unknown displayType gives an empty list.
        /// Each entry is created with id 0 and no binary content, and the callers append these
        /// entries after their source-specific ones.
        /// </summary>
        private List<DashboardGadgetConfigurationVM> ParseDataRepresentationForm(IFormCollection form, string displayType)
        {
            List<DashboardGadgetConfigurationVM> configList = new List<DashboardGadgetConfigurationVM>();
            switch (displayType)
            {
                case "0":
                    var chartType = form["chartType"][0];
                    var chartLabel = form["chartLabel"][0];
                    bool chartDisplayLegend = false;
                    StringValues sv;
                    // An HTML checkbox posts "on" only when it is checked and posts nothing
                    // otherwise. TryGetValue then leaves sv empty, FirstOrDefault returns null,
                    // and the flag stays false.
                    form.TryGetValue("chartDisplayLegend", out sv);
                    if (sv.FirstOrDefault() != null)
                    {
                        // Booleans are stored through bool.ToString(), so the stored values are
                        // "True" or "False".
                        chartDisplayLegend = (sv.FirstOrDefault() == "on") ? true : false;
                    }

                    configList.Add(new DashboardGadgetConfigurationVM(0, "ChartType", chartType, null));
                    configList.Add(new DashboardGadgetConfigurationVM(0, "ChartLabel", chartLabel, null));
                    configList.Add(new DashboardGadgetConfigurationVM(0, "ChartDisplayLegend", chartDisplayLegend.ToString(), null));
                    break;
                case "1":
                    var counterLabel = form["counterLabel"][0];
                    var measurementLabel = form["measurementLabel"][0];
                    var backgroundColor = form["backgroundColor"][0];
                    bool counterProgressBar = false;
                    StringValues sv2;
                    form.TryGetValue("counterProgressBar", out sv2);
                    if (sv2.FirstOrDefault() != null)
                    {
                        counterProgressBar = (sv2.FirstOrDefault() == "on") ? true : false;
                    }

                    configList.Add(new DashboardGadgetConfigurationVM(0, "CounterLabel", counterLabel, null));
                    configList.Add(new DashboardGadgetConfigurationVM(0, "MeasurementLabel", measurementLabel, null));
                    configList.Add(new DashboardGadgetConfigurationVM(0, "CounterProgressBar", counterProgressBar.ToString(), null));
                    configList.Add(new DashboardGadgetConfigurationVM(0, "BackgroundColor", backgroundColor, null));
                    // Min and max are read only when the progress bar is on. With it off those
                    // inputs may be absent without the [0] index throwing, and no MinValue or
                    // MaxValue entries are stored.
                    if (counterProgressBar)
                    {
                        var minValue = form["minValue"][0];
                        var maxValue = form["maxValue"][0];

                        configList.Add(new DashboardGadgetConfigurationVM(0, "MinValue", minValue, null));
                        configList.Add(new DashboardGadgetConfigurationVM(0, "MaxValue", maxValue, null));
                    }
                    break;
                case "2":
                    // The columns field is stored as one raw string. It is not split here.
                    var tableLabel = form["tableLabel"][0];
                    var columns = form["columns"][0];

                    configList.Add(new DashboardGadgetConfigurationVM(0, "TableLabel", tableLabel, null));
                    configList.Add(new DashboardGadgetConfigurationVM(0, "Columns", columns, null));
                    break;
                case "3":
                    var dataPointsLabel = form["dataPointsLabel"][0];
                    bool dataPointsDisplayLegend = false;
                    StringValues dataPointsDisplayLegendStringValues;
                    form.TryGetValue("dataPointsDisplayLegend", out dataPointsDisplayLegendStringValues);
                    if (dataPointsDisplayLegendStringValues.FirstOrDefault() != null)
                    {
                        dataPointsDisplayLegend = (dataPointsDisplayLegendStringValues.FirstOrDefault() == "on") ? true : false;
                    }

                    configList.Add(new DashboardGadgetConfigurationVM(0, "DataPointsLabel", dataPointsLabel, null));
                    configList.Add(new DashboardGadgetConfigurationVM(0, "DataPointsDisplayLegend", dataPointsDisplayLegend.ToString(), null));
                    break;
                default:
                    break;
            }
            return configList;
        }

        #endregion

        #region Data Processing Functionality

        /// <summary>
        /// Converts data source output into JSON according to data.DataType. A first line
        /// containing "Error" is reported with that line as message and the last line as
        /// description. Everything that produces nothing usable falls through to the generic "Bad
        /// data format." answer: an empty list, an exception, a non-integer counter or an unknown
        /// DataType. Error answers are 200 OK objects, so callers must check the error flag.
        /// </summary>
        private IActionResult ParseDataRepresentationResult(List<string> result, BaseConnect data)
        {
            try
            {
                string firstRow = result.FirstOrDefault();
                if (firstRow != null)
                {
                    // The check is case-sensitive and matches anywhere in the line, so any first
                    // line containing "Error" is treated as a failure. A line with only "error" in
                    // lower case is not.
                    if (firstRow.Contains("Error"))
                        return new OkObjectResult(new { error = true, message = firstRow, description = result.LastOrDefault() });

                    if (!string.IsNullOrEmpty(data.RowSeparator))
                    {
                        // When a row separator is set, only the first line is split and it
                        // replaces the whole list; any later lines are dropped. Example with
                        // separator "|": "a;1|b;2|" becomes the rows "a;1" and "b;2", and the
                        // trailing empty piece is removed.
                        var splittedResult = firstRow.Split(data.RowSeparator, StringSplitOptions.RemoveEmptyEntries).ToList();
                        result = splittedResult;
                    }
                    switch (data.DataType)
                    {
                        // Column 0 is the label and column 1 is parsed as a double using the
                        // current culture. For example "Mon,4.5" gives label Mon and value 4.5. A
                        // row with fewer than two columns, or a non-numeric value, throws and ends
                        // in the generic error.
                        case (int)DataType.Chart:
                            List<string> labels = new List<string>();
                            List<double> dataValues = new List<double>();
                            foreach (string row in result)
                            {
                                var rowData = row.Split(data.ColumnSeparator);
                                labels.Add(rowData[0]);
                                dataValues.Add(Convert.ToDouble(rowData[1]));
                            }
                            return new JsonResult(new { error = false, labels = labels, data = dataValues });
                        case (int)DataType.Counter:
                            // Only the first row is used, and it is sent back as the original
                            // string. It must parse as an int: "42" and " 42" pass, while "4.2"
                            // breaks out of the switch to the generic error.
                            string value = firstRow;
                            var morninConsType = int.TryParse(value, out _);
                            if (morninConsType)
                                return new JsonResult(new { error = false, value = value });
                            break;
                        case (int)DataType.Table:
                            // Every row becomes a list of its columns, and rows may have different
                            // column counts. Unlike the other cases, success here returns a bare
                            // JSON array with no error flag.
                            List<List<string>> tableEntryList = new List<List<string>>();
                            foreach (string row in result)
                            {
                                List<string> tableColumnEntryList = new List<string>();
                                var rowData = row.Split(data.ColumnSeparator);
                                foreach (string column in rowData)
                                {
                                    tableColumnEntryList.Add(column);
                                }
                                tableEntryList.Add(tableColumnEntryList);
                            }
                            return Json(tableEntryList);
                        case (int)DataType.DataPoints:
                            // Each row needs four columns: category, X, Y and R, with the last
                            // three parsed as Int32. For example "A,1,2,3" gives category A and
                            // point (1, 2, 3). A decimal such as "1.5" throws and ends in the
                            // generic error.
                            List<string> categories = new List<string>();
                            List<DataPoint> dataPointsList = new List<DataPoint>();
                            foreach (string row in result)
                            {
                                var rowData = row.Split(data.ColumnSeparator);
                                categories.Add(rowData[0]);
                                DataPoint dataPoint = new DataPoint();
                                dataPoint.X = Convert.ToInt32(rowData[1]);
                                dataPoint.Y = Convert.ToInt32(rowData[2]);
                                dataPoint.R = Convert.ToInt32(rowData[3]);
                                dataPointsList.Add(dataPoint);
                            }
                            return new JsonResult(new { error = false, categories = categories, data = dataPointsList });
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return new OkObjectResult(new { error = true, message = "Bad data format.", description = "Bad execution script or command configured for the widget!" });
        }

        public async Task<byte[]> GetCounterImage(int gadgetId)
        {
            byte[] result = await _dashboardService.GetCounterImage(gadgetId);
            return result;
        }

        public async Task<bool> UploadCounterIcon(IFormFile file, int gadgetId)
        {
            using (var ms = new MemoryStream())
            {
                if (file != null)
                {
                    await file.CopyToAsync(ms);
                }

                var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "CounterIcon", file?.FileName, ms.ToArray())
                };

                DashboardGadgetConfigurationObjVM configObj = new DashboardGadgetConfigurationObjVM();
                configObj.Id = gadgetId;
                configObj.Configurations = configList;
                configObj.OverWriteConfig = false;
                bool result = await _dashboardService.ConfigureGadget(configObj);

                return result;
            }
        }

        /// <summary>
        /// Builds the rendered widget from the saved position and the configuration list just
        /// posted, not from a fresh read of the gadget. The returned partial therefore shows
        /// exactly the submitted values.
        /// </summary>
        private async Task<IActionResult> LoadWidgetAfterConfiguration(AddGadgetViewModel updated, int dashboardId, List<DashboardGadgetConfigurationVM> configList)
        {
            // Update content
            DashboardGadgetVM gadgetVM = new DashboardGadgetVM();
            gadgetVM.Id = updated.Id;
            gadgetVM.Type = updated.Type;
            gadgetVM.Row = updated.Row;
            gadgetVM.Col = updated.Col;
            gadgetVM.SizeX = updated.SizeX;
            gadgetVM.SizeY = updated.SizeY;
            WidgetViewModel widgetVM = new WidgetViewModel(gadgetVM, configList, dashboardId, false);
            return PartialView("Widgets/WidgetPartial", widgetVM);
        }

        [HttpPost]
        public async Task<IActionResult> ConfigureWfTopGadget(IFormCollection form)
        {
            // Each Configure* action reads gadgetId and dashboardId with Convert.ToInt32, builds
            // its entries, stores them through ConfigureGenericGadget with the 10 by 6 default
            // size, and returns the rendered widget. This one stores only RefreshTime, as the
            // posted string.
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            var refreshTime = form["refreshTime"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null)
                };
            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        [HttpPost]
        public async Task<IActionResult> ConfigureWfExecutionUsageGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            var refreshTime = form["refreshTime"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null)
                };
            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        [HttpPost]
        public async Task<IActionResult> ConfigureIFrameGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            var ulr = form["url"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "Url", ulr, null)
                };
            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        [HttpPost]
        public async Task<IActionResult> ConfigureWfCounterGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            var refreshTime = form["refreshTime"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null)
                };
            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        [HttpPost]
        public async Task<IActionResult> ConfigureWfStatusGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            var refreshTime = form["refreshTime"][0];
            var intervalDays = form["intervalDays"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null),
                    new DashboardGadgetConfigurationVM(0, "IntervalDays", intervalDays, null)
                };
            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        [HttpPost]
        public async Task<IActionResult> ConfigureWfApprovalRequestsGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            var refreshTime = form["refreshTime"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null)
                };
            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        [HttpPost]
        public async Task<IActionResult> ConfigureUsersCounterGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            var refreshTime = form["refreshTime"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null)
                };
            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        [HttpPost]
        public async Task<IActionResult> ConfigureWfExecutionsGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            var refreshTime = form["refreshTime"][0];
            var displayName = form["chartDisplayName"][0];
            var displayType = form["displayType"][0];
            int reportOnlyActiveTimestamps = 0;
            // Any non-empty posted value counts as checked. The flag is stored as "1" or "0",
            // unlike the "True" or "False" used by ParseDataRepresentationForm.
            if (!string.IsNullOrEmpty(form["reportOnlyActiveTimestamps"])) 
            {
                reportOnlyActiveTimestamps = 1;
            }
            var selectedWfVersionIdsString = form["selectedNodeIds"][0];
            // A comma-separated list such as "12,15" gives two entries. An empty string gives a
            // single empty entry, because splitting "" returns one empty element.
            var selectedWfVersionIds = selectedWfVersionIdsString.Split(",").ToList();
            
            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null),
                    new DashboardGadgetConfigurationVM(0, "ChartDisplayName", displayName.ToString(), null),
                    new DashboardGadgetConfigurationVM(0, "DisplayType", displayType, null),
                    new DashboardGadgetConfigurationVM(0, "ReportOnlyActiveTimestamps", reportOnlyActiveTimestamps.ToString(), null)
            };
            foreach (var selectedWfVersionId in selectedWfVersionIds)
            {
                configList.Add(new DashboardGadgetConfigurationVM(0, "SelectedWfVersionId", selectedWfVersionId, null));
            }

            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, true);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        #region SQL Widget

        [HttpPost]
        public async Task<IActionResult> ConfigureSqlGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            // Backslashes are doubled before storing, so "Server=HOST\SQLEXPRESS" is stored as
            // "Server=HOST\\SQLEXPRESS". The command and MongoDB field list are HTML-decoded, so
            // "&lt;" is stored as "<".
            var connectionString = form["connectionStringValue"][0].Replace("\\", "\\\\");
            var command = HttpUtility.HtmlDecode(form["commandValue"][0]);
            var mongoDbFields = HttpUtility.HtmlDecode(form["mongoDbFields"][0]);
            var displayType = form["displayType"][0];
            var refreshTime = form["refreshTime"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "ConnectionString", connectionString, null),
                    new DashboardGadgetConfigurationVM(0, "Command", command, null),
                    new DashboardGadgetConfigurationVM(0, "MongoDbFields", mongoDbFields, null),
                    new DashboardGadgetConfigurationVM(0, "DisplayType", displayType, null),
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null)
                };
            // The display-specific entries are appended after the source entries, so one gadget's
            // configuration holds both where the data comes from and how it is shown.
            configList.AddRange(ParseDataRepresentationForm(form, displayType));

            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        #endregion

        #region Powershell Widget

        [HttpPost]
        public async Task<IActionResult> ConfigurePsGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            string username = string.Empty;
            string password = string.Empty;
            string machine = string.Empty;
            try
            {
                username = form["usernameValue"][0];
                password = form["passwordValue"][0];
                machine = form["machineValue"][0];
            }
            catch { }
            // Backslashes are doubled before HTML decoding. A backslash that arrives encoded, such
            // as "&#92;", is therefore decoded after the doubling and stays single.
            var script = HttpUtility.HtmlDecode(form["scriptValue"][0].Replace("\\", "\\\\"));
            var displayType = form["displayType"][0];
            var refreshTime = form["refreshTime"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "Username", username, null),
                    new DashboardGadgetConfigurationVM(0, "Password", password, null),
                    new DashboardGadgetConfigurationVM(0, "Machine", machine, null),
                    new DashboardGadgetConfigurationVM(0, "Script", script, null),
                    new DashboardGadgetConfigurationVM(0, "DisplayType", displayType, null),
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null)
                };
            configList.AddRange(ParseDataRepresentationForm(form, displayType));

            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        #endregion

        #region Python Widget

        [HttpPost]
        public async Task<IActionResult> ConfigurePythonGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            var script = HttpUtility.HtmlDecode(form["scriptValue"][0].Replace("\\", "\\\\"));
            var displayType = form["displayType"][0];
            var refreshTime = form["refreshTime"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "Script", script, null),
                    new DashboardGadgetConfigurationVM(0, "DisplayType", displayType, null),
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null)
                };
            configList.AddRange(ParseDataRepresentationForm(form, displayType));

            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        #endregion

        #region WMI Widget

        [HttpPost]
        public async Task<IActionResult> ConfigureWMIGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            string username = string.Empty;
            string password = string.Empty;
            string machine = string.Empty;
            try
            {
                username = form["usernameValue"][0];
                password = form["passwordValue"][0];
                machine = form["machineValue"][0];
            }
            catch { }
            var script = HttpUtility.HtmlDecode(form["scriptValue"][0].Replace("\\", "\\\\"));
            var displayType = form["displayType"][0];
            var refreshTime = form["refreshTime"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "Username", username, null),
                    new DashboardGadgetConfigurationVM(0, "Password", password, null),
                    new DashboardGadgetConfigurationVM(0, "Machine", machine, null),
                    new DashboardGadgetConfigurationVM(0, "Script", script, null),
                    new DashboardGadgetConfigurationVM(0, "DisplayType", displayType, null),
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null)
                };
            configList.AddRange(ParseDataRepresentationForm(form, displayType));

            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        #endregion

        #region SSH Widget

        [HttpPost]
        public async Task<IActionResult> ConfigureSshGadget(IFormCollection form)
        {
            var gadgetId = Convert.ToInt32(form["gadgetId"][0]);
            var dashboardId = Convert.ToInt32(form["dashboardId"][0]);
            var username = form["usernameValue"][0];
            var password = form["passwordValue"][0];
            var machine = form["machineValue"][0];
            var script = HttpUtility.HtmlDecode(form["scriptValue"][0].Replace("\\", "\\\\"));
            var displayType = form["displayType"][0];
            var refreshTime = form["refreshTime"][0];
            var separator = HttpUtility.HtmlDecode(form["separatorValue"][0].Replace("\\", "\\\\"));
            var certificate = form["certificateValue"][0];
            var passphrase = form["passphraseValue"][0];

            var configList = new List<DashboardGadgetConfigurationVM>(){
                    new DashboardGadgetConfigurationVM(0, "Username", username, null),
                    new DashboardGadgetConfigurationVM(0, "Password", password, null),
                    new DashboardGadgetConfigurationVM(0, "Machine", machine, null),
                    new DashboardGadgetConfigurationVM(0, "Script", script, null),
                    new DashboardGadgetConfigurationVM(0, "DisplayType", displayType, null),
                    new DashboardGadgetConfigurationVM(0, "RefreshTime", refreshTime, null),
                    new DashboardGadgetConfigurationVM(0, "Separator", separator, null),
                    new DashboardGadgetConfigurationVM(0, "Certificate", certificate, null),
                    new DashboardGadgetConfigurationVM(0, "Passphrase", passphrase, null)
                };
            configList.AddRange(ParseDataRepresentationForm(form, displayType));

            AddGadgetViewModel updated = await ConfigureGenericGadget(gadgetId, configList, 10, 6, false);

            return await LoadWidgetAfterConfiguration(updated, dashboardId, configList);
        }

        #endregion

        #endregion

        #region Model Building For Real-Time Data

        [HttpPost]
        public async Task<IActionResult> GetWfTopInfo([FromBody]DashboardWfTopInfoDto model)
        {
            model.UserId = HttpContext.Session.GetInt32("userID") ?? -1;
            model.Top = 5;
            DashboardWfTopVM result = await _reportingService.GetDashboardWfTopInfoForUser(model);
            return PartialView("DataConfig/WfTopInfoPartial", result);
        }

        [HttpPost]
        public async Task<IActionResult> GetWfExecutionUsageInfo([FromBody]DashboardWfExecutionUsageInfoDto model)
        {
            model.UserId = HttpContext.Session.GetInt32("userID") ?? -1;
            model.StartDate = DateTime.Now.AddDays(-30);
            model.EndDate = DateTime.Now;
            DashboardWfExecutionUsageVM result = await _reportingService.GetDashboardWfExecutionUsageInfoForUser(model);
            return PartialView("DataConfig/WfExecutionUsageInfoPartial", result);
        }

        [HttpPost]
        public async Task<IActionResult> GetWfCounterInfo([FromBody]DashboardWfCounterInfoDto model)
        {
            DashboardWfCounterVM result = await _reportingService.GetDashboardWfCounterInfoForUser(model);
            return PartialView("DataConfig/WfCounterInfoPartial", result);
        }

        [HttpPost]
        public async Task<IActionResult> GetWfStatusInfo([FromBody]DashboardWfStatusInfoDto model)
        {
            DashboardWfStatusVM result = await _reportingService.GetDashboardWfStatusInfoForUser(model);
            return PartialView("DataConfig/WfStatusInfoPartial", result);
        }

        [HttpPost]
        public async Task<IActionResult> GetWfApprovalRequestsInfo([FromBody]DashboardWfApprovalRequestsInfoDto model)
        {
            model.UserId = HttpContext.Session.GetInt32("userID") ?? -1;
            DashboardWfApprovalRequestsVM result = await _reportingService.GetDashboardWfApprovalRequestsInfoForUser(model);
            return PartialView("DataConfig/WfApprovalRequestsInfoPartial", result);
        }

        [HttpPost]
        public async Task<IActionResult> GetUsersCounterInfo([FromBody]DashboardUsersCounterInfoDto model)
        {
            DashboardUsersCounterVM result = await _reportingService.GetDashboardUsersCounterInfoForUser(model);
            return PartialView("DataConfig/UsersCounterInfoPartial", result);
        }

        [HttpPost]
        public async Task<IActionResult> GetWfExecutionsInfo([FromBody]DashboardWfExecutionsInfoDto model)
        {
            model.UserId = HttpContext.Session.GetInt32("userID") ?? -1;
            DashboardWfExecutionsVM result = await _reportingService.GetDashboardWfExecutionsInfoForUser(model);
            result.DisplayName = model.DisplayName;
            switch (model.DisplayType)
            {
                case 0:
                    return PartialView("DataConfig/WfExecutionsInfoPartialChart", result);
                case 1:
                    return PartialView("DataConfig/WfExecutionsInfoPartialTable", result);
                default:
                    return PartialView("DataConfig/WfExecutionsInfoPartialChart", result);
            }
        }

        #region SQL Widget

        [HttpPost]
        public async Task<IActionResult> ExecuteSqlScript([FromBody]ConnectSQL data)
        {
            WfParameterSQLDataSourceDto sqlDataSource = new WfParameterSQLDataSourceDto();
            sqlDataSource.ConnectionString = data.ConnectionString;
            sqlDataSource.Command = data.Command;
            List<string> result = await _tasksService.ExecuteSQLDTS(sqlDataSource);
            if (!string.IsNullOrEmpty(data.MongoDbFields) || data.ConnectionString.ToLower().Contains("mongodb://"))
            {
                result = await FormatMongoDbData(result, data.MongoDbFields);
            }
            data.ColumnSeparator = ",";
            return ParseDataRepresentationResult(result, data);
        }

        #endregion

        #region Powershell Widget

        [HttpPost]
        public async Task<IActionResult> ExecutePsScript([FromBody]ConnectPS data)
        {
            WfParameterPowershellDto psDataSource = new WfParameterPowershellDto();
            psDataSource.Servername = data.Machine;
            psDataSource.Script = data.Script;
            psDataSource.Password = data.Password;
            psDataSource.Username = data.Username;
            List<string> result = await _tasksService.ExecutePSDTS(psDataSource);
            data.ColumnSeparator = ",";
            return ParseDataRepresentationResult(result, data);
        }

        #endregion

        #region Python Widget

        [HttpPost]
        public async Task<IActionResult> ExecutePythonScript([FromBody]ConnectPython data)
        {
            WfParameterPythonDataSourceDto pythonDataSource = new WfParameterPythonDataSourceDto();
            pythonDataSource.Script = data.Script;
            List<string> result = await _tasksService.ExecutePythonWidget(pythonDataSource);
            data.ColumnSeparator = ",";
            return ParseDataRepresentationResult(result, data);
        }

        #endregion

        #region WMI Widget

        [HttpPost]
        public async Task<IActionResult> ExecuteWMIScript([FromBody]ConnectWMI data)
        {
            WfParameterWMIDataSourceDto wmiDataSource = new WfParameterWMIDataSourceDto();
            wmiDataSource.Query = data.Script;
            List<string> result = await _tasksService.ExecuteWMIDTSMultipleFields(wmiDataSource);
            data.ColumnSeparator = ",";
            return ParseDataRepresentationResult(result, data);
        }

        #endregion

        #region SSH Widget

        [HttpPost]
        public async Task<IActionResult> ExecuteSshScript([FromBody]ConnectSSH data)
        {
            WfParameterSSHDto sshDataSource = new WfParameterSSHDto();
            sshDataSource.Machine = data.Machine;
            sshDataSource.Script = data.Script;
            sshDataSource.Password = data.Password;
            sshDataSource.Host = data.Machine;
            sshDataSource.Username = data.Username;
            if (!string.IsNullOrEmpty(data.Certificate))
            {
                sshDataSource.Certificate = data.Certificate;
                sshDataSource.Passphrase = data.Passphrase;
                sshDataSource.Interactivity = true;
            }
            else
            {
                sshDataSource.Interactivity = false;
            }
            List<string> result = await _tasksService.ExecuteSSHDTS(sshDataSource);
            // SSH output is read as one line: Separator splits it into rows and ";" splits the
            // columns. For example "cpu;12|mem;40" with separator "|" gives two rows of two
            // columns.
            data.RowSeparator = data.Separator;
            data.ColumnSeparator = ";";
            return ParseDataRepresentationResult(result, data);
        }

        public async Task<JsonResult> TestSSHScript(ConnectSSH data)
        {
            WfParameterSSHDto sshDataSource = new WfParameterSSHDto();
            sshDataSource.Machine = data.Machine;
            sshDataSource.Script = data.Script;
            sshDataSource.Password = data.Password;
            sshDataSource.Host = data.Machine;
            sshDataSource.Username = data.Username;
            if (!string.IsNullOrEmpty(data.Certificate))
            {
                sshDataSource.Certificate = data.Certificate;
                sshDataSource.Passphrase = data.Passphrase;
                sshDataSource.Interactivity = true;
            }
            else
            {
                sshDataSource.Interactivity = false;
            }
            List<string> result = await _tasksService.ExecuteSSHDTS(sshDataSource);

            return new JsonResult(result.FirstOrDefault()?.Split(data.Separator, StringSplitOptions.RemoveEmptyEntries));
        }

        #endregion

        #endregion

        #region MongoDB functionality

        /// <summary>
        /// Reads only the first output line as JSON and takes the field list as names separated by
        /// ";". Any exception, such as a null field list or empty output, gives an empty list.
        /// ParseDataRepresentationResult then answers with its "Bad data format." error.
        /// </summary>
        private async Task<List<string>> FormatMongoDbData(List<string> data, string mongoDbFields)
        {
            List<string> result = new List<string>();
            try
            {
                string[] mongoFields = mongoDbFields.Split(";");
                string jsonString = data.FirstOrDefault().ToString();
                result = await ProcessJObject(data.FirstOrDefault().ToString(), mongoFields.ToList());
            }
            catch (Exception ex)
            {
            }

            return result;
        }

        /// <summary>
        /// Flattens one JSON object into rows. The values of its own scalar properties whose names
        /// are in the field list are joined with commas into one row, in document order and not
        /// field-list order. Rows from nested objects and arrays are added first. Example with
        /// fields a;b: {"a":1,"b":"x","c":{"a":2}} gives "2" and then "1,x".
        /// </summary>
        private async Task<List<string>> ProcessJObject(dynamic data, List<string> mongoDbFields)
        {
            List<string> result = new List<string>();
            try
            {
                var input = JsonConvert.DeserializeObject(data);
                // A top-level JSON array cannot become a JObject, so FromObject throws and the
                // catch returns an empty list. The first line must therefore be a JSON object.
                JObject json = JObject.FromObject(input);

                IEnumerable<JProperty> properties = json.Properties();
                string currentResult = "";
                foreach (var property in properties)
                {
                    if (property.Value.GetType() == typeof(JObject))
                    {
                        result.AddRange(await ProcessJObject(property.Value.ToString(), mongoDbFields));
                    }
                    if (property.Value.GetType() == typeof(JArray))
                    {
                        result.AddRange(await ProcessJArray(property.Value.ToString(), mongoDbFields));
                    }
                    if (property.Value.GetType() == typeof(JValue))
                    {
                        // Name matching is exact and case-sensitive. A property called "Name" does
                        // not match a field listed as "name".
                        if (mongoDbFields.Contains(property.Name))
                        {
                            currentResult += property.Value.ToString() + ",";
                        }
                    }
                }
                if (!string.IsNullOrEmpty(currentResult))
                {
                    currentResult = currentResult.Substring(0, currentResult.Length - 1);
                    result.Add(currentResult);
                }
            }
            catch (Exception ex)
            {

            }
            return result;
        }

        /// <summary>
        /// Visits only the object and array elements of an array. Scalar elements are skipped, so
        /// [1,2,3] adds no rows, while [{"a":1},{"a":2}] with field a gives "1" and "2".
        /// </summary>
        private async Task<List<string>> ProcessJArray(dynamic data, List<string> mongoDbFields)
        {
            List<string> result = new List<string>();
            try
            {
                var input = JsonConvert.DeserializeObject(data);
                JArray json = JArray.FromObject(input);

                foreach (var child in json.Children())
                {
                    if (child.GetType() == typeof(JObject))
                    {
                        result.AddRange(await ProcessJObject(child.ToString(), mongoDbFields));
                    }
                    if (child.GetType() == typeof(JArray))
                    {
                        result.AddRange(await ProcessJArray(child.ToString(), mongoDbFields));
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return result;
        }

        #endregion

        #region Real Time Data

        /// <summary>
        /// Returns only the category list for the session user as JSON.
        /// </summary>
        public async Task<JsonResult> GetWfExecutionsCategoriesInfo()
        {
            DashboardWfExecutionsCategoriesInfoDto model = new DashboardWfExecutionsCategoriesInfoDto();
            model.UserId = HttpContext.Session.GetInt32("userID") ?? -1;
            DashboardWfExecutionsCategoriesVM result = await _reportingService.GetDashboardWfExecutionsCategoriesInfoForUser(model);
            return new JsonResult(result.Categories);
        }

        /// <summary>
        /// Reads the uploaded certificate file and returns its content as UTF-8 text. Nothing is
        /// stored here. A null file or a read failure is caught and answered with an empty string.
        /// </summary>
        public async Task<JsonResult> SaveSSHCertificate(IFormFile certificate)
        {
            try
            {
                using (var memoryStream = new MemoryStream())
                {
                    await certificate.CopyToAsync(memoryStream);
                    return new JsonResult(Encoding.UTF8.GetString(memoryStream.ToArray()));
                }
            }
            catch (Exception ex)
            {

            }
            return new JsonResult("");
        }
        #endregion

        #region Auxialliary Methods

        /// <summary>
        /// Renders a view to an HTML string so several widgets can be returned in one JSON
        /// response. An empty name falls back to the current action's name.
        /// </summary>
        private async Task<string> RenderPartialViewToString(string viewName, object model)
        {
            if (string.IsNullOrEmpty(viewName))
                viewName = ControllerContext.RouteData.Values["action"]?.ToString();

            // This sets the controller's shared ViewData, so each call replaces the model left by
            // the previous render.
            ViewData.Model = model;

            using (var sw = new StringWriter())
            {
                // isMainPage is false, so the view is found as a partial and no layout or
                // view-start pages are applied.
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

                return sw.GetStringBuilder().ToString();
            }
        }

        /// <summary>
        /// Combines the session user id with the dashboard id into one request, so the service can
        /// return the gadgets that user sees on that dashboard. Index, GetDashboard and
        /// RefreshDashboard all use it.
        /// </summary>
        private async Task<List<DashboardGadgetVM>> GetDashboardGadgetsForUser(int dashboardId)
        {
            DashboardGetGadgetsVM model = new DashboardGetGadgetsVM();
            model.UserId = HttpContext.Session.GetInt32("userID") ?? -1;
            model.DashboardId = dashboardId;
            return await _dashboardService.GetGadgetsForDashboard(model);
        }

        #endregion
    }
}
