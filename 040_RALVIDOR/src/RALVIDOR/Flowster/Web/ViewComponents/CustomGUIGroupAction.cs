/*
 * Renders one parameter group of a workflow's custom GUI as an HTML string. InvokeAsync first
 * collects the ids of parameters in the requested group. It then reads the JSON layout, lays each
 * row of the group out as Bootstrap columns, and removes each placed parameter from that list.
 * Every parameter left over gets its own full-width row at the end. Each parameter cell shows a
 * label and a loader image, and its id lets the page find the cell later.
 * RenderPartialViewToString and the CustomGUIControl map stand apart from this path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.Web.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Newtonsoft.Json;


namespace RALVIDOR.Flowster.Web.ViewComponents
{
    public class CustomGUIGroupAction : ViewComponent
    {
        private readonly IRazorViewEngine _razorViewEngine;

        public CustomGUIGroupAction(IRazorViewEngine razorViewEngine)
        {
            _razorViewEngine = razorViewEngine;
        }

        #region Custom GUI Controll
        /// <summary>
        /// Builds a new dictionary on every access, mapping CustomControlTypeEnum names to strings,
        /// so a caller's changes never reach another caller.
        /// </summary>
        public static Dictionary<string, string> CustomGUIControl
        {
            get
            {
                var controlls = new Dictionary<string, string>();
                controlls.Add(CustomControlTypeEnum.TextBox.ToString(), "Textbox");
                controlls.Add(CustomControlTypeEnum.ComboBox.ToString(), "Combobox");
                controlls.Add(CustomControlTypeEnum.Grid.ToString(), "Grid");
                controlls.Add(CustomControlTypeEnum.ADPicker.ToString(), "ADPicker");
                controlls.Add(CustomControlTypeEnum.ADUsersSelector.ToString(), "ADUS");

                controlls.Add(CustomControlTypeEnum.CheckBox.ToString(), "CheckBox");
                controlls.Add(CustomControlTypeEnum.CloudParam.ToString(), "CloudParameter");
                controlls.Add(CustomControlTypeEnum.DateTimePicker.ToString(), "DatePicker");
                controlls.Add(CustomControlTypeEnum.FileBrowser.ToString(), "FileBrowser");
                controlls.Add(CustomControlTypeEnum.LoggedUser.ToString(), "LoggedInUser");

                controlls.Add(CustomControlTypeEnum.PasswordBox.ToString(), "PasswordBox");

                controlls.Add(CustomControlTypeEnum.Slider.ToString(), "Slider");
                controlls.Add(CustomControlTypeEnum.SystemInfo.ToString(), "UserSystemInfo");
                controlls.Add(CustomControlTypeEnum.VMPicker.ToString(), "VMPicker");
                controlls.Add(CustomControlTypeEnum.VMwareHostPicker.ToString(), "VMwareHostPicker");
                controlls.Add(CustomControlTypeEnum.TimePicker.ToString(), "TimePicker");
                controlls.Add(CustomControlTypeEnum.TermsOfUse.ToString(), "TermsOfUse");
                return controlls;
            }
        }
        #endregion


        /// <summary>
        /// An empty viewName falls back to the current route's "action" value. The model is stored
        /// in the component's shared ViewData, so the assignment stays after the call. The view is
        /// found as a partial (isMainPage false) and rendered into a StringWriter, whose text is
        /// returned.
        /// </summary>
        public async Task<string> RenderPartialViewToString(string viewName, object model)
        {
            if (string.IsNullOrEmpty(viewName))
                viewName = ViewContext.RouteData.Values["action"]?.ToString();

            ViewData.Model = model;

            using (var sw = new StringWriter())
            {
                var viewResult = _razorViewEngine.FindView(ViewContext, viewName, false);
                var viewContext = new ViewContext(
                    ViewContext,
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
        public async Task<IViewComponentResult> InvokeAsync(string source, int? groupId, IEnumerable<WorkflowParameterDto> parameters)
        {
            try
            {
                // The placeholders {paramId}, {paramDisplayName} and {paramLoader} are filled by
                // plain string Replace calls below.
                var parameterTemplate = @"<li class='list-group-item' id='li{paramId}'>
                                                        <div class='form-group parameter-main-wrapper'>
                                                            <div class='col-lg-3'> <label class='control-label'>{paramDisplayName}</label></div>
                                                            <div class='col-lg-8 parameter-wrapper'>  <img src='{paramLoader}' /></div>
                                                        </div>
                                            </li>";

                // A null group id on either side becomes -1, so parameters with no group match a
                // null groupId. Matches are sorted by OrderIndex, then Id, and that order is kept
                // for any leftover rows.
                var paramIds = parameters.Where(a => a.IdWfParameterGroup.GetValueOrDefault(-1) == groupId.GetValueOrDefault(-1)).OrderBy(a => a.OrderIndex).ThenBy(a => a.Id).Select(a => a.Id).ToList();
                // A JSON literal null gives null content, which skips the layout so every matching
                // parameter ends up in a leftover row.
                var content = JsonConvert.DeserializeObject<CustomGUIContent>(source);
                string contentView = string.Empty;
                if (content != null)
                {
                    // A null Groups list, or no group with this id, gives no rows.
                    var rows = content.Groups?.FirstOrDefault(a => a.Id == groupId.GetValueOrDefault(-1))?.Rows ?? new List<CustomGUIRow>();
                    foreach (var row in rows)
                    {
                        contentView += "<div class='row custom-gui-row'>";
                        // Integer division sets the Bootstrap span, so 3 columns give col-md-4 and
                        // 5 give col-md-2. A row with zero columns throws here, and the catch
                        // returns empty content for the whole group.
                        var previousCol = 12 / row.ColumnsLength;
                        string colMd = previousCol.ToString() ?? "";
                        var paramCounter = 0;
                        for (int i = 0; i < row.ColumnsLength; i++)
                        {
                            // paramCounter moves forward once per occupied column, so
                            // row.Parameters is used in its stored order, not looked up by
                            // ColOrderIndex. For example, with 3 columns and entries at
                            // ColOrderIndex 0 and 2, column 0 gets Parameters[0], column 1 stays
                            // empty, and column 2 gets Parameters[1].
                            bool hasColIndex = row.Parameters.Any(a => a.ColOrderIndex == i);
                            if (hasColIndex)
                            {
                                // The lookup searches the whole parameters list, not only this
                                // group's.
                                var param = parameters.FirstOrDefault(a => a.Id == row.Parameters[paramCounter].Id);
                                if (param != null)
                                {
                                    // Removing the id stops the parameter from appearing again in
                                    // the leftover rows.
                                    paramIds.Remove(param.Id);
                                    string columnWidthStyle = string.Empty;
                                    // A non-zero ColumnWidth adds an inline percentage width as
                                    // well as the col-md class, so 50 gives style='width:50%'.
                                    if (row.Parameters[paramCounter].ColumnWidth != 0)
                                    {
                                        int columnWidth = row.Parameters[paramCounter].ColumnWidth;
                                        columnWidthStyle = "style='width:" + columnWidth + "%'";
                                    }
                                    var colContent = "<div " + columnWidthStyle + " class='col-md-" + (colMd ?? "") + "'>";

                                    // Only the display name is HTML-encoded. The id and the loader
                                    // URL for Home/GetCurrentParameterLoader are inserted as they
                                    // are.
                                    colContent += parameterTemplate.Replace("{paramId}", param.Id.ToString() ?? "").Replace("{paramDisplayName}", HtmlEncoder.Default.Encode(param.DisplayName ?? string.Empty)).Replace("{paramLoader}", Url.Action("GetCurrentParameterLoader", "Home"));
                                    colContent += "</div>";
                                    contentView += colContent;
                                }
                                else
                                {
                                    // A layout entry with no matching parameter still uses up its
                                    // column and advances the counter.
                                    contentView += "<div class='col-md-" + colMd + "'></div>";
                                }
                                paramCounter++;
                            }
                            else
                            {
                                contentView += "<div class='col-md-" + colMd + "'></div>";
                            }
                        }
                        contentView += "</div>";
                    }
                }
                // Parameters the layout did not place are each given a col-md-12 row, in the
                // earlier sorted order.
                foreach (var paramId in paramIds)
                {
                    var param = parameters.FirstOrDefault(a => a.Id == paramId);
                    if (param != null)
                    {
                        contentView += "<div class='row custom-gui-row'>";
                        contentView += "<div class='col-md-12'>";
                        contentView += parameterTemplate.Replace("{paramId}", param.Id.ToString() ?? "").Replace("{paramDisplayName}", HtmlEncoder.Default.Encode(param.DisplayName ?? string.Empty)).Replace("{paramLoader}", Url.Action("GetCurrentParameterLoader", "Home"));
                        contentView += "</div>";
                        contentView += "</div>";
                    }
                }
                return  Content(contentView);
            }
            catch (Exception exception)
            {
                // The exception is logged with the request context, and then the empty result
                // below is returned.
                await Extensions.LogExceptionExtension.LogFlowsterException(exception, HttpContext);
            }

            return Content(string.Empty);
        }
    }
}
