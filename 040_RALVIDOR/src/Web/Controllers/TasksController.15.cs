/*
 * Chooses the partial view that renders one workflow parameter's input control, based on its
 * control type. The parameter first passes through the tasks service. The pair it returns supplies
 * the processed parameter and a dictionary of extra values. The switch then does whatever that
 * control type needs: it checks the data source, drops blank entries, puts localized labels in
 * ViewData, or stores host picker settings in the shared Globals lists. Any control type without
 * its own case falls back to the incorrect-association view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.Extensions.Localization;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Every branch returns a PartialView whose model is the parameter as returned by the
        /// service, never the original argument.
        /// </summary>
        private async Task<ActionResult> RenderParameterByControlType(WorkflowParameterDto parameter)
        {
            var paramResult = await _tasksService.ProcessParameterByControlType(parameter);
            // Item1 replaces the argument, so every view below receives the service's processed
            // parameter. Item2 is read only by the VM picker and VMware host picker branches.
            parameter = paramResult.Item1;

            switch (parameter.ControlTypeID)
            {
                #region Custom Control Types
                case CustomControlTypeEnum.TextBox:
                    // A text box is accepted only when its data source is SQL. Any other source
                    // renders the incorrect-association view with the parameter as its model.
                    if (parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL
                        ) return PartialView("Dependencies/IncorrectAssociation", parameter);

                    return PartialView("Dependencies/TextBox/TextBoxBase", parameter);

                case CustomControlTypeEnum.ComboBox:
                    // Combo boxes are held to the same rule: only an SQL data source gets past
                    // this check.
                    if (parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL &&
                        parameter.DataSourceType != DataSourceTypeEnum.SQL
                        ) return PartialView("Dependencies/IncorrectAssociation", parameter);

                    // Entries whose display value or key is null, empty or whitespace are dropped
                    // before rendering. For example, keys "a", " " and "b" become "a" and "b".
                    parameter.CustomValue = parameter.CustomValue.Where(x => !string.IsNullOrWhiteSpace(x.DisplayValue)).ToList();
                    parameter.DisplaySentValues = parameter.DisplaySentValues.Where(x => !string.IsNullOrWhiteSpace(x.Key)).ToList();
                    return PartialView("Dependencies/ComboBoxDependency", parameter);

                case CustomControlTypeEnum.ADPicker:
                    // The picker's labels are localized here and handed to the view through
                    // ViewData.
                    ViewData["Search"] = _viewLocalizer["Search"];
                    ViewData["Loading"] = _viewLocalizer["Loading"];
                    ViewData["Go"] = _viewLocalizer["Go"];
                    return PartialView("Dependencies/ADPickerDependency", parameter);

                case CustomControlTypeEnum.VMPicker:
                    ViewData["GetAttributes"] = _viewLocalizer["GetAttributes"];
                    ViewData["Loading"] = _viewLocalizer["Loading"];

                    // Each lookup is guarded by ContainsKey. If the service did not return a key,
                    // the ViewData entry is null instead of throwing KeyNotFoundException.
                    ViewData["vmPickerResults"] = paramResult.Item2.ContainsKey("resultVM") ? paramResult.Item2["resultVM"] : null;
                    ViewData["vmDTS"] = paramResult.Item2.ContainsKey("vmDTS") ? paramResult.Item2["vmDTS"] : null;
                    ViewData["VMP_sUrl"] = paramResult.Item2.ContainsKey("VMP_sUrl") ? paramResult.Item2["VMP_sUrl"] : null;

                    return PartialView("Dependencies/VMPickerDependency", parameter);

                case CustomControlTypeEnum.VMwareHostPicker:
                    var username = HttpContext.Session.GetString("Username");
                    // The Globals lists are keyed by the session user name joined to the parameter
                    // Id. Removing matching entries before adding means re-rendering the same
                    // parameter leaves no duplicates from this method. If the session has no
                    // Username, the key is the Id alone.
                    Globals.VMwareHP_sUrl.RemoveAll(x => x.Key == (username + parameter.Id));
                    Globals.VMwareHP_User.RemoveAll(x => x.Key == (username + parameter.Id));
                    Globals.VMwareHP_Pass.RemoveAll(x => x.Key == (username + parameter.Id));

                    // Each value is converted with ToString. A missing key or a null value stores
                    // null in the list under this key.
                    var VMwareHP_sUrl = paramResult.Item2.ContainsKey("VMwareHP_sUrl") ? paramResult.Item2["VMwareHP_sUrl"]?.ToString() : null;
                    var VMwareHPDTSUser = paramResult.Item2.ContainsKey("vmwareHPDTSUser") ? paramResult.Item2["vmwareHPDTSUser"]?.ToString() : null;
                    var VMwareHPDTSPass = paramResult.Item2.ContainsKey("vmwareHPDTSPass") ? paramResult.Item2["vmwareHPDTSPass"]?.ToString() : null;

                    Globals.VMwareHP_sUrl.Add(new KeyValuePair<string, string>((username + parameter.Id), VMwareHP_sUrl));
                    Globals.VMwareHP_User.Add(new KeyValuePair<string, string>((username + parameter.Id), VMwareHPDTSUser));
                    Globals.VMwareHP_Pass.Add(new KeyValuePair<string, string>((username + parameter.Id), VMwareHPDTSPass));

                    return PartialView("Dependencies/VMwareHostPickerDependency", parameter);

                case CustomControlTypeEnum.ADUsersSelector:
                    // The selector's button and list captions are localized and passed through
                    // ViewData.
                    ViewData["SearchResultsLocalizer"] = this._viewLocalizer["SearchResults"];
                    ViewData["SelectedResultsLocalizer"] = this._viewLocalizer["SelectedResults"];
                    ViewData["AddSelectedLocalizer"] = this._viewLocalizer["AddSelected"];
                    ViewData["AddAllLocalizer"] = this._viewLocalizer["AddAll"];
                    ViewData["RemoveSelectedLocalizer"] = this._viewLocalizer["RemoveSelected"];
                    ViewData["RemoveAllLocalizer"] = this._viewLocalizer["RemoveAll"];
                    return PartialView("Dependencies/ADUSDependency", parameter);

                // Grid, date, time, terms-of-use and slider controls need no extra preparation and
                // render their views directly.
                case CustomControlTypeEnum.Grid:
                    return PartialView("Dependencies/GridDependency", parameter);

                case CustomControlTypeEnum.DateTimePicker:
                    return PartialView("Dependencies/DatePickerDependency", parameter);
                case CustomControlTypeEnum.TimePicker:
                    return PartialView("Dependencies/TimePickerDependency", parameter);
                case CustomControlTypeEnum.TermsOfUse:
                    return PartialView("Dependencies/TermsOfUseDependency", parameter);
                case CustomControlTypeEnum.Slider:
                    return PartialView("Dependencies/SliderDependency", parameter);
                #endregion
                // Any control type without its own case above renders the incorrect-association
                // view.
                default:
                    return PartialView("Dependencies/IncorrectAssociation", parameter);
            }
        }
    }
}
