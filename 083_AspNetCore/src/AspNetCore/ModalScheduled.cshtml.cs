/*
 * Renders, for one workflow schedule passed as the model, the HTML fragment of a
 * repeat-every-minutes scheduling form. The fragment holds a repeat interval, a start time with
 * its date picker script, a choice of three stop modes and the submit button. Each element id,
 * picker class and script function name gets the schedule's IdWorkflowScheduled appended, so
 * several schedules rendered on one page keep distinct hooks. The model's nullable stop fields
 * decide which stop button is shown active and checked, and which stop detail panel is visible.
 * ExecuteAsync writes all of this in one pass, top to bottom, with no other state.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using System;
    using System.Dynamic;
    using System.Linq.Expressions;
    using System.Net.Http.Headers;
    using System.Security.Claims;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Routing;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.Localization;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
#line 7 "/Views/TaskScheduled/ModalScheduled.cshtml"

#line 7 "/Views/TaskScheduled/ModalScheduled.cshtml"


    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"3d251c846f6a10d14a786169ddefa06944483a76ff0497b254533b09847f7555", @"/Views/TaskScheduled/ModalScheduled.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_TaskScheduled_ModalScheduled : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<WorkflowScheduleDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Streams the whole fragment in document order through WriteLiteral, Write and the
        /// attribute writers, so moving a block moves it in the output. Nothing is awaited, so the
        /// method completes synchronously. Model is dereferenced without checks and must be a
        /// non-null WorkflowScheduleDto.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // BeginContext and EndContext wrap each write with the source offset, its length and
            // whether the content is literal text. They feed diagnostics only and do not change
            // the HTML produced.
            BeginContext(32797, 328, true);
            // Opens the well container and the first inline group, then leaves the addon span open
            // so the localized label written next lands inside it.
            WriteLiteral("\r\n\r\n\r\n                        <div class=\"well\">\r\n                            <div class=\"form-inline\">\r\n\r\n                                <div class=\"form-inline\">\r\n                                    <div class=\"input-group\" style=\"width:300px\">\r\n                                        <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(33126, 15, false);
#line 17 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                          // Write HTML-encodes the label text before emitting
                                                                          // it; WriteLiteral, by contrast, emits its markup
                                                                          // unchanged.
                                                                          Write(langRepeatEvery);

#line default
#line hidden
            EndContext();
            BeginContext(33141, 77, true);
            WriteLiteral("</span>\r\n                                        <input type=\"number\" min=\"0\"");
            EndContext();
            // Starts an id attribute built from two parts, as declared by the final count: a fixed
            // prefix plus the schedule id. EndWriteAttribute closes it once both parts are
            // written.
            BeginWriteAttribute("id", " id=\"", 33218, "\"", 33263, 2);
            WriteAttributeValue("", 33223, "repeatMinute", 33223, 12, true);
#line 18 "/Views/TaskScheduled/ModalScheduled.cshtml"
// The empty prefix joins the id straight onto the literal, so a schedule id of 42 yields
// id="repeatMinute42".
WriteAttributeValue("", 33235, Model.IdWorkflowScheduled, 33235, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(33264, 50, true);
            WriteLiteral(" class=\"form-control input-sm\" name=\"repeatMinute\"");
            EndContext();
            // A one-part attribute whose value is null is left out entirely by Razor. The ternary
            // below never yields null, so value is always written.
            BeginWriteAttribute("value", " value=\"", 33314, "\"", 33385, 1);
#line 19 "/Views/TaskScheduled/ModalScheduled.cshtml"
// A null RepeatEachMinute renders as 0, so the number box never starts empty; a stored 15 renders
// as value="15".
WriteAttributeValue("", 33322, Model.RepeatEachMinute != null? Model.RepeatEachMinute : 0, 33322, 63, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(33386, 93, true);
            WriteLiteral(" required />\r\n                                        <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(33480, 17, false);
#line 20 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                          // Writes the localized unit label that closes the
                                                                          // repeat interval input group.
                                                                          Write(langRepeatMinutes);

#line default
#line hidden
            EndContext();
            BeginContext(33497, 268, true);
            WriteLiteral("</span>\r\n                                    </div>\r\n                                </div>\r\n\r\n\r\n\r\n\r\n                            </div>\r\n                            <br />\r\n                            <div class=\"form-inline\">\r\n\r\n\r\n                                <div");
            EndContext();
            // Class attribute made of seven parts. For schedule id 42 it renders as "input-group
            // input-append date form_datetimem42 dateITA schedule-start-time".
            BeginWriteAttribute("class", " class=\"", 33765, "\"", 33873, 7);
            WriteAttributeValue("", 33773, "input-group", 33773, 11, true);
            WriteAttributeValue(" ", 33784, "input-append", 33785, 13, true);
            WriteAttributeValue(" ", 33797, "date", 33798, 5, true);
            WriteAttributeValue(" ", 33802, "form_datetimem", 33803, 15, true);
#line 27 "/Views/TaskScheduled/ModalScheduled.cshtml"
// With no separating prefix, the schedule id is fused onto form_datetimem. This fused class is the
// selector the startTimeM script below targets.
WriteAttributeValue("", 33817, Model.IdWorkflowScheduled, 33817, 28, false);

#line default
#line hidden
            WriteAttributeValue(" ", 33845, "dateITA", 33846, 8, true);
            WriteAttributeValue(" ", 33853, "schedule-start-time", 33854, 20, true);
            EndWriteAttribute();
            BeginContext(33874, 21, true);
            WriteLiteral(" style=\"width:300px\" ");
            EndContext();
            BeginContext(33950, 78, true);
            WriteLiteral(">\r\n                                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(34029, 13, false);
#line 29 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                      Write(langStartTime);

#line default
#line hidden
            EndContext();
            BeginContext(34042, 63, true);
            // Opens the text input that holds the start time for this schedule.
            WriteLiteral("</span>\r\n                                    <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 34105, "\"", 34152, 2);
            WriteAttributeValue("", 34110, "schedule_timem", 34110, 14, true);
#line 30 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Gives the start time input an id such as schedule_timem42 when the schedule id is 42.
WriteAttributeValue("", 34124, Model.IdWorkflowScheduled, 34124, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(34153, 52, true);
            // The posted field name is fixed, unlike the id, so the form submits the start time
            // under schedule_time1 whatever the schedule id.
            WriteLiteral(" name=\"schedule_time1\" class=\"form-control input-sm\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 34205, "\"", 34433, 1);
#line 31 "/Views/TaskScheduled/ModalScheduled.cshtml"
// default(DateTime) has year 1, so an unset StartMinute fails the Year > 1 test and the box shows
// the current server time instead. Both branches use the dd/MM/yyyy HH:mm pattern with the
// invariant culture, so the day comes before the month on any server culture.
WriteAttributeValue("", 34213, Model.StartMinute.Year > 1 ? Model.StartMinute.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture) : DateTime.Now.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture), 34213, 220, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(34434, 448, true);
            // Closes the start input with required, adds the clear and calendar addons, and opens
            // a script block whose function name is completed by the next write.
            WriteLiteral(@" required>
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                                </div>

                                <script type=""text/javascript"">
                                    function startTimeM");
            EndContext();
            BeginContext(34884, 25, false);
#line 38 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                               // Completes the function name, so schedule 42 gets
                                                               // startTimeM42. The script only defines the
                                                               // function; calling it is what attaches the picker.
                                                               Write(Model.IdWorkflowScheduled);

#line default
#line hidden
            EndContext();
            BeginContext(34910, 64, true);
            WriteLiteral("() {\r\n                                        $(\".form_datetimem");
            EndContext();
            BeginContext(34976, 25, false);
#line 39 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                             // Targets the fused class written into the start
                                                             // time wrapper above, so each schedule's picker
                                                             // binds only to its own input group.
                                                             Write(Model.IdWorkflowScheduled);

#line default
#line hidden
            EndContext();
            BeginContext(35002, 273, true);
            // Picker options: the format string pairs with the server-side dd/MM/yyyy HH:mm text,
            // the picker closes after a pick, and a today button is shown.
            WriteLiteral("\").datetimepicker({\r\n                                            format: \"dd/mm/yyyy hh:ii\",\r\n                                            autoclose: true,\r\n                                            todayBtn: true,\r\n                                            startDate: \"");
            EndContext();
            BeginContext(35276, 41, false);
#line 43 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                   // startDate is the server's local time at the moment
                                                   // of rendering, formatted year first with the
                                                   // current culture.
                                                   Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(35317, 648, true);
            // Ends the picker options with ten-minute steps and a top-left popup, closes the
            // script, then starts the stop-mode button group.
            WriteLiteral(@""",
                                            minuteStep: 10,
                                            pickerPosition: ""top-left""
                                        });
                                    }
                                </script>

                            </div>
                            <br />

                            <div class=""form-inline"">
                                <div class=""input-group "" style=""width:300px"">
                                    <span class=""input-group-addon add-on"">Stop</span>

                                    <div class=""btn-group"" data-toggle=""buttons"">
");
            EndContext();
#line 56 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                         // After mode counts as chosen only when StopAfterMinute
                                         // holds a value above zero; a stored 0 behaves like null
                                         // here and renders the inactive button.
                                         if (Model.StopAfterMinute != null && Model.StopAfterMinute > 0)
                                        {

#line default
#line hidden
            BeginContext(36115, 81, true);
            // The active class is what shows this button as pressed, matching the checked radio
            // inside it.
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 36196, "\"", 36245, 2);
            WriteAttributeValue("", 36201, "afterMinuteLabel", 36201, 16, true);
#line 58 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Label id such as afterMinuteLabel42.
WriteAttributeValue("", 36217, Model.IdWorkflowScheduled, 36217, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(36246, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 36331, "\"", 36380, 2);
            WriteAttributeValue("", 36336, "afterMinuteCheck", 36336, 16, true);
#line 59 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 36352, Model.IdWorkflowScheduled, 36352, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            // onchange built from three parts: for schedule 42 it renders as
            // stopSelect42('afterMinute'), naming the mode the user just picked.
            BeginWriteAttribute("onchange", " onchange=\"", 36381, "\"", 36445, 3);
            WriteAttributeValue("", 36392, "stopSelect", 36392, 10, true);
#line 59 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 36402, Model.IdWorkflowScheduled, 36402, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 36430, "(\'afterMinute\')", 36430, 15, true);
            EndWriteAttribute();
            BeginContext(36446, 29, true);
            // Marks the after radio as initially selected, matching the active label.
            WriteLiteral(" autocomplete=\"off\" checked> ");
            EndContext();
            BeginContext(36476, 9, false);
#line 59 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                             Write(langAfter);

#line default
#line hidden
            EndContext();
            BeginContext(36485, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 61 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
            BeginContext(36673, 74, true);
            // Same label without active and without checked, used when no positive after count is
            // stored.
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 36747, "\"", 36796, 2);
            WriteAttributeValue("", 36752, "afterMinuteLabel", 36752, 16, true);
#line 64 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 36768, Model.IdWorkflowScheduled, 36768, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(36797, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 36882, "\"", 36931, 2);
            WriteAttributeValue("", 36887, "afterMinuteCheck", 36887, 16, true);
#line 65 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 36903, Model.IdWorkflowScheduled, 36903, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 36932, "\"", 36996, 3);
            WriteAttributeValue("", 36943, "stopSelect", 36943, 10, true);
#line 65 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 36953, Model.IdWorkflowScheduled, 36953, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 36981, "(\'afterMinute\')", 36981, 15, true);
            EndWriteAttribute();
            BeginContext(36997, 21, true);
            // Unchecked form of the after radio.
            WriteLiteral(" autocomplete=\"off\"> ");
            EndContext();
            BeginContext(37019, 9, false);
#line 65 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                 Write(langAfter);

#line default
#line hidden
            EndContext();
            BeginContext(37028, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 67 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }

#line default
#line hidden
            BeginContext(37127, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 69 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                       // On-date mode is chosen whenever StopOnMinute has any
                                       // value. The three modes are tested separately, each on its
                                       // own field.
                                       if (Model.StopOnMinute != null)
                                        {

#line default
#line hidden
            BeginContext(37248, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 37329, "\"", 37379, 2);
            WriteAttributeValue("", 37334, "onDateMinuteLabel", 37334, 17, true);
#line 71 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Label id such as onDateMinuteLabel42.
WriteAttributeValue("", 37351, Model.IdWorkflowScheduled, 37351, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(37380, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 37465, "\"", 37515, 2);
            WriteAttributeValue("", 37470, "onDateMinuteCheck", 37470, 17, true);
#line 72 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 37487, Model.IdWorkflowScheduled, 37487, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            // Renders stopSelect42('onDateMinute') for schedule 42.
            BeginWriteAttribute("onchange", " onchange=\"", 37516, "\"", 37581, 3);
            WriteAttributeValue("", 37527, "stopSelect", 37527, 10, true);
#line 72 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 37537, Model.IdWorkflowScheduled, 37537, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 37565, "(\'onDateMinute\')", 37565, 16, true);
            EndWriteAttribute();
            BeginContext(37582, 28, true);
            // Marks the on-date radio as initially selected.
            WriteLiteral(" autocomplete=\"off\" checked>");
            EndContext();
            BeginContext(37611, 10, false);
#line 72 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                                 Write(langOnDate);

#line default
#line hidden
            EndContext();
            BeginContext(37621, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 74 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
            // Inactive on-date button, used when StopOnMinute is null.
            BeginContext(37809, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 37883, "\"", 37933, 2);
            WriteAttributeValue("", 37888, "onDateMinuteLabel", 37888, 17, true);
#line 77 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 37905, Model.IdWorkflowScheduled, 37905, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(37934, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 38019, "\"", 38069, 2);
            WriteAttributeValue("", 38024, "onDateMinuteCheck", 38024, 17, true);
#line 78 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 38041, Model.IdWorkflowScheduled, 38041, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 38070, "\"", 38135, 3);
            WriteAttributeValue("", 38081, "stopSelect", 38081, 10, true);
#line 78 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 38091, Model.IdWorkflowScheduled, 38091, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 38119, "(\'onDateMinute\')", 38119, 16, true);
            EndWriteAttribute();
            BeginContext(38136, 20, true);
            // Unchecked form of the on-date radio.
            WriteLiteral(" autocomplete=\"off\">");
            EndContext();
            BeginContext(38157, 10, false);
#line 78 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                            Write(langOnDate);

#line default
#line hidden
            EndContext();
            BeginContext(38167, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 80 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }

#line default
#line hidden
            BeginContext(38266, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 82 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                       // Never mode requires StopNeverMinute to be non-null and
                                       // true; null and false both render the inactive button.
                                       if (Model.StopNeverMinute != null && Model.StopNeverMinute.Value)
                                        {

#line default
#line hidden
            BeginContext(38421, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 38502, "\"", 38551, 2);
            WriteAttributeValue("", 38507, "neverMinuteLabel", 38507, 16, true);
#line 84 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Label id such as neverMinuteLabel42.
WriteAttributeValue("", 38523, Model.IdWorkflowScheduled, 38523, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(38552, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 38637, "\"", 38686, 2);
            WriteAttributeValue("", 38642, "neverMinuteCheck", 38642, 16, true);
#line 85 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 38658, Model.IdWorkflowScheduled, 38658, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(38687, 19, true);
            // In the never branch autocomplete is written before onchange, unlike the other two
            // modes; attribute order does not affect the browser.
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 38706, "\"", 38770, 3);
            WriteAttributeValue("", 38717, "stopSelect", 38717, 10, true);
#line 85 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 38727, Model.IdWorkflowScheduled, 38727, 28, false);

#line default
#line hidden
            // Renders stopSelect42('neverMinute') for schedule 42.
            WriteAttributeValue("", 38755, "(\'neverMinute\')", 38755, 15, true);
            EndWriteAttribute();
            BeginContext(38771, 10, true);
            // Marks the never radio as initially selected.
            WriteLiteral(" checked> ");
            EndContext();
            BeginContext(38782, 9, false);
#line 85 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                                Write(langNever);

#line default
#line hidden
            EndContext();
            BeginContext(38791, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 87 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
            // Inactive never button, used when StopNeverMinute is null or false.
            BeginContext(38979, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 39053, "\"", 39102, 2);
            WriteAttributeValue("", 39058, "neverMinuteLabel", 39058, 16, true);
#line 90 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 39074, Model.IdWorkflowScheduled, 39074, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(39103, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 39188, "\"", 39237, 2);
            WriteAttributeValue("", 39193, "neverMinuteCheck", 39193, 16, true);
#line 91 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 39209, Model.IdWorkflowScheduled, 39209, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(39238, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 39257, "\"", 39321, 3);
            WriteAttributeValue("", 39268, "stopSelect", 39268, 10, true);
#line 91 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 39278, Model.IdWorkflowScheduled, 39278, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 39306, "(\'neverMinute\')", 39306, 15, true);
            EndWriteAttribute();
            BeginContext(39322, 2, true);
            // Unchecked form of the never radio.
            WriteLiteral("> ");
            EndContext();
            BeginContext(39325, 9, false);
#line 91 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                               Write(langNever);

#line default
#line hidden
            EndContext();
            BeginContext(39334, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 93 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }

#line default
#line hidden
            BeginContext(39433, 158, true);
            // Closes the button group and adds a hidden dailyTspId field, so the schedule id is
            // posted along with the form.
            WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n\r\n                                <input type=\"hidden\" name=\"dailyTspId\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 39591, "\"", 39625, 1);
#line 97 "/Views/TaskScheduled/ModalScheduled.cshtml"
// The hidden value is the bare schedule id, with no prefix.
WriteAttributeValue("", 39599, Model.IdWorkflowScheduled, 39599, 26, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(39626, 101, true);
            // Opens the after panel container, whose id and visibility are written next.
            WriteLiteral(" />\r\n\r\n\r\n\r\n                            </div>\r\n\r\n                            <div class=\"form-inline\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 39727, "\"", 39778, 2);
            WriteAttributeValue("", 39732, "displayMinuteAfter", 39732, 18, true);
#line 104 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Panel id such as displayMinuteAfter42.
WriteAttributeValue("", 39750, Model.IdWorkflowScheduled, 39750, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            // A single-part style whose value is either empty or display:none. The empty string is
            // not null, so style="" is still written.
            BeginWriteAttribute("style", " style=\"", 39779, "\"", 39866, 1);
#line 104 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Uses the same test as the after button: StopAfterMinute of 5 shows the panel, while null or 0
// hides it.
WriteAttributeValue("", 39787, Model.StopAfterMinute != null && Model.StopAfterMinute > 0? "": "display:none" , 39787, 79, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(39867, 197, true);
            WriteLiteral(">\r\n                                <br />\r\n                                <div class=\"input-group\" style=\"width:300px\">\r\n                                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(40065, 9, false);
#line 107 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                      Write(langAfter);

#line default
#line hidden
            EndContext();
            BeginContext(40074, 73, true);
            // Opens the number input that holds the after count.
            WriteLiteral("</span>\r\n                                    <input type=\"number\" min=\"0\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 40147, "\"", 40186, 2);
            WriteAttributeValue("", 40152, "afterm", 40152, 6, true);
#line 108 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Input id such as afterm42.
WriteAttributeValue("", 40158, Model.IdWorkflowScheduled, 40158, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(40187, 43, true);
            // The count posts under the fixed name after.
            WriteLiteral(" class=\"form-control input-sm\" name=\"after\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 40230, "\"", 40303, 1);
#line 109 "/Views/TaskScheduled/ModalScheduled.cshtml"
// A null StopAfterMinute renders as 0; otherwise its Value is shown, so 5 renders as value="5".
WriteAttributeValue("", 40238, Model.StopAfterMinute == null? 0 : Model.StopAfterMinute.Value , 40238, 65, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(40304, 236, true);
            // Labels the count as occurrences, then opens the on-date panel container.
            WriteLiteral(" />\r\n                                    <span class=\"input-group-addon add-on\">occurrence(s)</span>\r\n                                </div>\r\n                            </div>\r\n\r\n\r\n\r\n                            <div class=\"form-inline\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 40540, "\"", 40592, 2);
            WriteAttributeValue("", 40545, "displayMinuteStopOn", 40545, 19, true);
#line 117 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Panel id such as displayMinuteStopOn42.
WriteAttributeValue("", 40564, Model.IdWorkflowScheduled, 40564, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("style", " style=\"", 40593, "\"", 40649, 1);
#line 117 "/Views/TaskScheduled/ModalScheduled.cshtml"
// The on-date panel is visible exactly when StopOnMinute has a value, the same rule that marks its
// button active.
WriteAttributeValue("", 40601, Model.StopOnMinute != null? "": "display:none" , 40601, 48, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(40650, 81, true);
            WriteLiteral(">\r\n                                <br />\r\n\r\n                                <div");
            EndContext();
            // Six-part class for the stop-on wrapper. For schedule id 42 it renders as
            // "input-group  input-append date form_datetime_onm42 dateITA".
            BeginWriteAttribute("class", " class=\"", 40731, "\"", 40823, 6);
            WriteAttributeValue("", 40739, "input-group", 40739, 11, true);
            // The two-space prefix only widens the gap between class tokens; browsers split class
            // names on any whitespace.
            WriteAttributeValue("  ", 40750, "input-append", 40752, 14, true);
            WriteAttributeValue(" ", 40764, "date", 40765, 5, true);
            WriteAttributeValue(" ", 40769, "form_datetime_onm", 40770, 18, true);
#line 120 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 40787, Model.IdWorkflowScheduled, 40787, 28, false);

#line default
#line hidden
            WriteAttributeValue(" ", 40815, "dateITA", 40816, 8, true);
            EndWriteAttribute();
            BeginContext(40824, 21, true);
            WriteLiteral(" style=\"width:300px\" ");
            EndContext();
            BeginContext(40897, 148, true);
            // Writes the fixed Stop on label and opens the stop date input.
            WriteLiteral(">\r\n                                    <span class=\"input-group-addon add-on\">Stop on</span>\r\n                                    <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 41045, "\"", 41095, 2);
            WriteAttributeValue("", 41050, "schedule_time_onm", 41050, 17, true);
#line 123 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Input id such as schedule_time_onm42.
WriteAttributeValue("", 41067, Model.IdWorkflowScheduled, 41067, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(41096, 54, true);
            // The stop date posts under the fixed name schedule_time_on.
            WriteLiteral(" name=\"schedule_time_on\" class=\"form-control input-sm\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 41150, "\"", 41296, 1);
#line 124 "/Views/TaskScheduled/ModalScheduled.cshtml"
// With no stop date the value is an empty string, so the box renders empty. Otherwise it uses the
// same invariant dd/MM/yyyy HH:mm text as the start time.
WriteAttributeValue("", 41158, Model.StopOnMinute.HasValue? Model.StopOnMinute.Value.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture) : "", 41158, 138, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(41297, 440, true);
            // Closes the stop date input, which has no required attribute, adds the clear and
            // calendar addons, and opens the second script block.
            WriteLiteral(@">
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                                </div>

                                <script type=""text/javascript"">
                                        function StopOnM");
            EndContext();
            BeginContext(41739, 25, false);
#line 127 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                             // Completes the function name, so schedule 42 gets
                                                             // StopOnM42. As with the start picker, the function
                                                             // has to be called before its picker is attached.
                                                             Write(Model.IdWorkflowScheduled);

#line default
#line hidden
            EndContext();
            BeginContext(41765, 71, true);
            WriteLiteral("() {\r\n                                            $(\".form_datetime_onm");
            EndContext();
            BeginContext(41838, 25, false);
#line 128 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                           // Selects the fused form_datetime_onm class, so this
                                                           // picker binds only to this schedule's stop date
                                                           // group.
                                                           Write(Model.IdWorkflowScheduled);

#line default
#line hidden
            EndContext();
            BeginContext(41864, 289, true);
            // Opens the stop date picker options, which use the same format, autoclose and today
            // button as the start picker.
            WriteLiteral("\").datetimepicker({\r\n                                                format: \"dd/mm/yyyy hh:ii\",\r\n                                                autoclose: true,\r\n                                                todayBtn: true,\r\n                                                startDate: \"");
            EndContext();
            BeginContext(42154, 41, false);
#line 132 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                       // startDate is again the server's local time when
                                                       // the page is rendered.
                                                       Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(42195, 384, true);
            // Sets the same ten-minute step and top-left position as the start picker, closes the
            // script and the on-date panel, and adds a second hidden dailyTspId field.
            WriteLiteral(@""",
                                                minuteStep: 10,
                                                pickerPosition: ""top-left""
                                            });
                                        }
                                </script>
                            </div>

                            <input type=""hidden"" name=""dailyTspId""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 42579, "\"", 42613, 1);
#line 139 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Writes the same bare schedule id as the first hidden field.
WriteAttributeValue("", 42587, Model.IdWorkflowScheduled, 42587, 26, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(42614, 150, true);
            // Closes the well and opens the submit button. Its data-loading-text attribute carries
            // the text a client script can show while the form posts.
            WriteLiteral(" />\r\n                        </div>\r\n                        <button type=\"submit\" class=\"btn btn-primary btn-success\" data-loading-text=\"Loading...\">");
            EndContext();
            BeginContext(42765, 8, false);
#line 142 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                              // Localized caption of the submit button,
                                                                                                              // HTML-encoded by Write.
                                                                                                              Write(langSave);

#line default
#line hidden
            EndContext();
            BeginContext(42773, 31, true);
            // Closes the button. The trailing whitespace is the last output, and the fragment ends
            // without any enclosing form tag of its own.
            WriteLiteral("</button>\r\n                    ");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
