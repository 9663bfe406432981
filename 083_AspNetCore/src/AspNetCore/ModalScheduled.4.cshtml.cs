/*
 * Renders the yearly section of a workflow schedule editor as HTML from a WorkflowScheduleDto
 * model. The output holds a repeat-every-N-years input, a start-time picker, a Stop choice with
 * three radio buttons (after, on date, never), the two panels that the first two choices reveal, a
 * hidden id field and a save button. Each element id, picker CSS class and inline script function
 * name gets Model.IdWorkflowScheduled appended, so several schedules can be edited on one page
 * without clashing. The model is the only shared state; markup is written strictly in document
 * order, so moving any write call reorders the HTML.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using RALVIDOR.Flowster.Web;
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    #line 2 "/Views/TaskScheduled/ModalScheduled.cshtml"

    #line default
    #line hidden
        #line 1 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization;

    #line default
    #line hidden
        #line 2 "/Views/_ViewImports.cshtml"
    using System.Web;

    #line default
    #line hidden
        #line 5 "/Views/_ViewImports.cshtml"

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"3d251c846f6a10d14a786169ddefa06944483a76ff0497b254533b09847f7555", @"/Views/TaskScheduled/ModalScheduled.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_TaskScheduled_ModalScheduled : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowScheduleDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Runs once per render. It contains no await, so it finishes synchronously and returns a
        /// completed task. Each chunk is wrapped in BeginContext/EndContext. A true flag marks a
        /// literal markup chunk and false marks an evaluated expression; the numeric arguments are
        /// passed through as they stand.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Opens the well and the first inline input group. The matching closing tags come in
            // later literal chunks, so every block below must keep its place for the HTML to stay
            // well formed.
            BeginContext(91490, 326, true);
            WriteLiteral(@"
                        <div class=""well"">
                            <div class=""form-inline"">


                                <div class=""form-inline"">
                                    <div class=""input-group"" style=""width:300px"">
                                        <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(91817, 15, false);
            // Write HTML-encodes the text in langRepeatEvery, unlike WriteLiteral, which sends its
            // markup unchanged.
            Write(langRepeatEvery);
            EndContext();
            BeginContext(91832, 77, true);
            WriteLiteral("</span>\r\n                                        <input type=\"number\" min=\"0\"");
            EndContext();
            // The id is assembled from two values with no separator. The final argument, 2, must
            // equal the number of WriteAttributeValue calls before EndWriteAttribute. For
            // IdWorkflowScheduled 7 the result is id="repeatDay7".
            BeginWriteAttribute("id", " id=\"", 91909, "\"", 91951, 2);
            WriteAttributeValue("", 91914, "repeatDay", 91914, 9, true);
#line 17 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 91923, Model.IdWorkflowScheduled, 91923, 28, false);

            EndWriteAttribute();
            BeginContext(91952, 48, true);
            // The posted field name is repeatYear, while the element id above uses the repeatDay
            // prefix. Server binding reads the name and client script reads the id.
            WriteLiteral(" class=\"form-control input-sm\" name=\"repeatYear\"");
            EndContext();
            // A single-valued attribute: if RepeatEachYearly evaluates to null, the whole value
            // attribute is left out instead of being written empty.
            BeginWriteAttribute("value", " value=\"", 92000, "\"", 92031, 1);
#line 17 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 92008, Model.RepeatEachYearly, 92008, 23, false);

            EndWriteAttribute();
            BeginContext(92032, 93, true);
            WriteLiteral(" required />\r\n                                        <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(92126, 15, false);
            // Encoded label that follows the year-count box.
            Write(langRepeatYears);
            EndContext();
            BeginContext(92141, 266, true);
            WriteLiteral(@"</span>
                                    </div>
                                </div>


                            </div>
                            <br />

                            <div class=""form-inline"">


                                <div");
            EndContext();
            // Seven parts make up the class list. Parts with a " " prefix get a space before them;
            // the id part has an empty prefix, so it sticks to the previous token. For id 7 the
            // list contains form_datetimey7, which is exactly the class the StartTimeY7 script
            // selects.
            BeginWriteAttribute("class", " class=\"", 92407, "\"", 92515, 7);
            WriteAttributeValue("", 92415, "input-group", 92415, 11, true);
            WriteAttributeValue(" ", 92426, "input-append", 92427, 13, true);
            WriteAttributeValue(" ", 92439, "date", 92440, 5, true);
            WriteAttributeValue(" ", 92444, "form_datetimey", 92445, 15, true);
#line 42 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 92459, Model.IdWorkflowScheduled, 92459, 28, false);

#line default
#line hidden
            WriteAttributeValue(" ", 92487, "dateITA", 92488, 8, true);
            WriteAttributeValue(" ", 92495, "schedule-start-time", 92496, 20, true);
            EndWriteAttribute();
            BeginContext(92516, 21, true);
            WriteLiteral(" style=\"width:300px\" ");
            EndContext();
            BeginContext(92592, 78, true);
            WriteLiteral(">\r\n                                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(92671, 13, false);
            // Encoded caption for the start-time field.
            Write(langStartTime);
            EndContext();
            BeginContext(92684, 64, true);
            WriteLiteral("</span>\r\n                                    <input type=\"text\" ");
            EndContext();
            // Produces schedule_timey<id>. The posted name schedule_time1 is the same for every
            // schedule in the form.
            BeginWriteAttribute("id", " id=\"", 92803, "\"", 92850, 2);
            WriteAttributeValue("", 92808, "schedule_timey", 92808, 14, true);
#line 44 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 92822, Model.IdWorkflowScheduled, 92822, 28, false);

            EndWriteAttribute();
            BeginContext(92851, 52, true);
            WriteLiteral(" name=\"schedule_time1\" class=\"form-control input-sm\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 92903, "\"", 93138, 1);
            // A default DateTime has Year 1, so Year > 1 means a start time is set, and it is
            // shown in that value. Otherwise the server's current local time is used.
            // InvariantCulture keeps '/' and ':' as the separators whatever the server culture, so
            // the text always has the dd/MM/yyyy HH:mm layout that the picker below is configured
            // for.
            WriteAttributeValue("", 92911, Model.StartTimeYearly.Year > 1 ? Model.StartTimeYearly.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture) : DateTime.Now.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture), 92911, 227, false);
            EndWriteAttribute();
            // The remove and calendar add-ons sit inside the same date group as the text box.
            BeginContext(93139, 458, true);
            WriteLiteral(@" required>
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                                </div>


                                <script type=""text/javascript"">
                                            function StartTimeY");
            EndContext();
            BeginContext(93599, 25, false);
            Write(Model.IdWorkflowScheduled);
            EndContext();
            BeginContext(93625, 72, true);
            // The jQuery class selector is built by joining the same prefix and id as the div's
            // class, so both must change together.
            WriteLiteral("() {\r\n                                                $(\".form_datetimey");
            EndContext();
            BeginContext(93699, 25, false);
            Write(Model.IdWorkflowScheduled);
            EndContext();
            BeginContext(93725, 305, true);
            // The picker's format string has to describe the same day/month/year hour:minute
            // layout as the C# format that fills the input, or the prefilled value will be parsed
            // wrongly.
            WriteLiteral(@""").datetimepicker({
                                                    format: ""dd/mm/yyyy hh:ii"",
                                                    autoclose: true,
                                                    todayBtn: true,
                                                    startDate: """);
            EndContext();
            BeginContext(94031, 41, false);
            // startDate is the server's current time, not the browser's. No culture is given here,
            // so the ':' in the format is replaced by the current culture's time separator.
            Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            EndContext();
            BeginContext(94072, 680, true);
            // The picker offers minutes in steps of ten and opens above and to the left of the
            // field.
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
#line 74 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                         // After counts as selected only for a positive
                                         // StopAfterYearly. Null or 0 falls to the unselected
                                         // branch below.
                                         if (Model.StopAfterYearly != null && Model.StopAfterYearly > 0)
                                        {

#line default
#line hidden
            BeginContext(94902, 81, true);
            // The selected branch adds the active class to the label and checked to the radio;
            // otherwise it matches the else branch.
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 94983, "\"", 95032, 2);
            WriteAttributeValue("", 94988, "afterYearlyLabel", 94988, 16, true);
#line 77 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 95004, Model.IdWorkflowScheduled, 95004, 28, false);

            EndWriteAttribute();
            BeginContext(95033, 85, true);
            // All three stop radios share name="options", so the browser lets only one of them be
            // checked at a time within the form.
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 95118, "\"", 95167, 2);
            WriteAttributeValue("", 95123, "afterYearlyCheck", 95123, 16, true);
#line 78 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 95139, Model.IdWorkflowScheduled, 95139, 28, false);

            EndWriteAttribute();
            // The onchange handler is stopSelect followed by the id and a quoted mode. For id 7 it
            // becomes stopSelect7('afterYear').
            BeginWriteAttribute("onchange", " onchange=\"", 95168, "\"", 95230, 3);
            WriteAttributeValue("", 95179, "stopSelect", 95179, 10, true);
#line 78 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 95189, Model.IdWorkflowScheduled, 95189, 28, false);

            WriteAttributeValue("", 95217, "(\'afterYear\')", 95217, 13, true);
            EndWriteAttribute();
            BeginContext(95231, 29, true);
            WriteLiteral(" autocomplete=\"off\" checked> ");
            EndContext();
            BeginContext(95261, 9, false);
            Write(langAfter);
            EndContext();
            BeginContext(95270, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 81 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
            BeginContext(95458, 74, true);
            // Same label and radio as the selected branch, without active and checked.
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 95532, "\"", 95581, 2);
            WriteAttributeValue("", 95537, "afterYearlyLabel", 95537, 16, true);
#line 85 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 95553, Model.IdWorkflowScheduled, 95553, 28, false);

            EndWriteAttribute();
            BeginContext(95582, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 95667, "\"", 95716, 2);
            WriteAttributeValue("", 95672, "afterYearlyCheck", 95672, 16, true);
#line 86 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 95688, Model.IdWorkflowScheduled, 95688, 28, false);

            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 95717, "\"", 95779, 3);
            WriteAttributeValue("", 95728, "stopSelect", 95728, 10, true);
#line 86 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 95738, Model.IdWorkflowScheduled, 95738, 28, false);

            WriteAttributeValue("", 95766, "(\'afterYear\')", 95766, 13, true);
            EndWriteAttribute();
            BeginContext(95780, 21, true);
            WriteLiteral(" autocomplete=\"off\"> ");
            EndContext();
            BeginContext(95802, 9, false);
            Write(langAfter);
            EndContext();
            BeginContext(95811, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 89 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#line 91 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                         // On date is selected whenever StopOnYearly has any
                                         // value, with no check on the date itself.
                                         if (Model.StopOnYearly != null)
                                        {

#line default
#line hidden
            BeginContext(96028, 81, true);
            // Selected form of the on-date option, passing 'onDateYear' to the handler.
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 96109, "\"", 96159, 2);
            WriteAttributeValue("", 96114, "onDateYearlyLabel", 96114, 17, true);
#line 94 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 96131, Model.IdWorkflowScheduled, 96131, 28, false);

            EndWriteAttribute();
            BeginContext(96160, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 96245, "\"", 96295, 2);
            WriteAttributeValue("", 96250, "onDateYearlyCheck", 96250, 17, true);
#line 95 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 96267, Model.IdWorkflowScheduled, 96267, 28, false);

            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 96296, "\"", 96359, 3);
            WriteAttributeValue("", 96307, "stopSelect", 96307, 10, true);
#line 95 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 96317, Model.IdWorkflowScheduled, 96317, 28, false);

            WriteAttributeValue("", 96345, "(\'onDateYear\')", 96345, 14, true);
            EndWriteAttribute();
            BeginContext(96360, 28, true);
            WriteLiteral(" autocomplete=\"off\" checked>");
            EndContext();
            BeginContext(96389, 10, false);
            Write(langOnDate);
            EndContext();
            BeginContext(96399, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 98 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
            BeginContext(96587, 74, true);
            // Unselected form of the on-date option; the ids are the same as in the selected
            // branch.
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 96661, "\"", 96711, 2);
            WriteAttributeValue("", 96666, "onDateYearlyLabel", 96666, 17, true);
#line 102 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 96683, Model.IdWorkflowScheduled, 96683, 28, false);

            EndWriteAttribute();
            BeginContext(96712, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 96797, "\"", 96847, 2);
            WriteAttributeValue("", 96802, "onDateYearlyCheck", 96802, 17, true);
#line 103 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 96819, Model.IdWorkflowScheduled, 96819, 28, false);

            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 96848, "\"", 96911, 3);
            WriteAttributeValue("", 96859, "stopSelect", 96859, 10, true);
#line 103 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 96869, Model.IdWorkflowScheduled, 96869, 28, false);

            WriteAttributeValue("", 96897, "(\'onDateYear\')", 96897, 14, true);
            EndWriteAttribute();
            BeginContext(96912, 20, true);
            WriteLiteral(" autocomplete=\"off\">");
            EndContext();
            BeginContext(96933, 10, false);
            Write(langOnDate);
            EndContext();
            BeginContext(96943, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 105 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#line 107 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                         // Comparing with true means Never is selected only when
                                         // StopNeverYearly is exactly true; null or false both
                                         // fall to the else branch.
                                         if (true == Model.StopNeverYearly)
                                        {

#line default
#line hidden
            BeginContext(97194, 81, true);
            // The three conditions are tested separately, so zero, one or several radios can come
            // out checked. If several do, the browser keeps only the last one checked in the
            // shared group.
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 97275, "\"", 97324, 2);
            WriteAttributeValue("", 97280, "neverYearlyLabel", 97280, 16, true);
#line 110 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 97296, Model.IdWorkflowScheduled, 97296, 28, false);

            EndWriteAttribute();
            BeginContext(97325, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 97410, "\"", 97459, 2);
            WriteAttributeValue("", 97415, "neverYearlyCheck", 97415, 16, true);
#line 111 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 97431, Model.IdWorkflowScheduled, 97431, 28, false);

            EndWriteAttribute();
            BeginContext(97460, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 97479, "\"", 97541, 3);
            WriteAttributeValue("", 97490, "stopSelect", 97490, 10, true);
#line 111 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 97500, Model.IdWorkflowScheduled, 97500, 28, false);

            WriteAttributeValue("", 97528, "(\'neverYear\')", 97528, 13, true);
            EndWriteAttribute();
            BeginContext(97542, 10, true);
            WriteLiteral(" checked> ");
            EndContext();
            BeginContext(97553, 9, false);
            Write(langNever);
            EndContext();
            BeginContext(97562, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 114 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
            BeginContext(97750, 74, true);
            // Unselected form of the never option; only the active class and the checked attribute
            // differ.
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 97824, "\"", 97873, 2);
            WriteAttributeValue("", 97829, "neverYearlyLabel", 97829, 16, true);
#line 118 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 97845, Model.IdWorkflowScheduled, 97845, 28, false);

            EndWriteAttribute();
            BeginContext(97874, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 97959, "\"", 98008, 2);
            WriteAttributeValue("", 97964, "neverYearlyCheck", 97964, 16, true);
#line 119 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 97980, Model.IdWorkflowScheduled, 97980, 28, false);

            EndWriteAttribute();
            BeginContext(98009, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 98028, "\"", 98090, 3);
            WriteAttributeValue("", 98039, "stopSelect", 98039, 10, true);
#line 119 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 98049, Model.IdWorkflowScheduled, 98049, 28, false);

            WriteAttributeValue("", 98077, "(\'neverYear\')", 98077, 13, true);
            EndWriteAttribute();
            BeginContext(98091, 2, true);
            WriteLiteral("> ");
            EndContext();
            BeginContext(98094, 9, false);
            Write(langNever);
            EndContext();
            BeginContext(98103, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 122 "/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }

#line default
#line hidden
            // Closes the stop button row and opens the panel that holds the occurrence count.
            BeginContext(98202, 178, true);
            WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n\r\n\r\n                            <div class=\"form-inline\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 98380, "\"", 98429, 2);
            WriteAttributeValue("", 98385, "displayYearAfter", 98385, 16, true);
#line 129 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 98401, Model.IdWorkflowScheduled, 98401, 28, false);

            EndWriteAttribute();
            BeginWriteAttribute("style", " style=\"", 98430, "\"", 98517, 1);
#line 129 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Uses the same test as the After radio, so the count panel starts visible exactly when After
// starts checked. An empty string still writes style="" because only null drops the attribute.
WriteAttributeValue("", 98438, Model.StopAfterYearly != null && Model.StopAfterYearly > 0?"":"display:none", 98438, 79, false);

            EndWriteAttribute();
            BeginContext(98518, 197, true);
            WriteLiteral(@">
                                <br />
                                <div class=""input-group"" style=""width:300px"">
                                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(98716, 9, false);
            Write(langAfter);
            EndContext();
            BeginContext(98725, 73, true);
            WriteLiteral("</span>\r\n                                    <input type=\"number\" min=\"0\"");
            EndContext();
            // The count box id is aftery followed by the id, for example aftery7.
            BeginWriteAttribute("id", " id=\"", 98798, "\"", 98837, 2);
            WriteAttributeValue("", 98803, "aftery", 98803, 6, true);
#line 132 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 98809, Model.IdWorkflowScheduled, 98809, 28, false);

            EndWriteAttribute();
            BeginContext(98838, 43, true);
            WriteLiteral(" class=\"form-control input-sm\" name=\"after\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 98881, "\"", 98965, 1);
#line 132 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Shows 0 when StopAfterYearly is null, so the box never renders blank. The min="0" written above
// stops the browser's number spinner going below zero.
WriteAttributeValue("", 98889, Model.StopAfterYearly == null?"0" : Model.StopAfterYearly.Value.ToString(), 98889, 76, false);

            EndWriteAttribute();
            BeginContext(98966, 236, true);
            WriteLiteral(@" />
                                    <span class=""input-group-addon add-on"">occurrence(s)</span>
                                </div>
                            </div>



                            <div class=""form-inline""");
            EndContext();
            // The stop-on panel uses displayYearStopOn plus the id.
            BeginWriteAttribute("id", " id=\"", 99202, "\"", 99252, 2);
            WriteAttributeValue("", 99207, "displayYearStopOn", 99207, 17, true);
#line 140 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 99224, Model.IdWorkflowScheduled, 99224, 28, false);

            EndWriteAttribute();
            // Visible only when StopOnYearly has a value, matching the On date radio test.
            BeginWriteAttribute("style", " style=\"", 99253, "\"", 99309, 1);
#line 140 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 99261, Model.StopOnYearly != null ? "" : "display:none", 99261, 48, false);

            EndWriteAttribute();
            BeginContext(99310, 81, true);
            WriteLiteral(">\r\n                                <br />\r\n\r\n                                <div");
            EndContext();
            // The double-space prefix only adds whitespace inside the class list. For id 7 it
            // produces form_datetime_ony7, the class that stopOnY7 targets.
            BeginWriteAttribute("class", " class=\"", 99391, "\"", 99483, 6);
            WriteAttributeValue("", 99399, "input-group", 99399, 11, true);
            WriteAttributeValue("  ", 99410, "input-append", 99412, 14, true);
            WriteAttributeValue(" ", 99424, "date", 99425, 5, true);
            WriteAttributeValue(" ", 99429, "form_datetime_ony", 99430, 18, true);
#line 145 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 99447, Model.IdWorkflowScheduled, 99447, 28, false);

#line default
#line hidden
            WriteAttributeValue(" ", 99475, "dateITA", 99476, 8, true);
            EndWriteAttribute();
            BeginContext(99484, 21, true);
            WriteLiteral(" style=\"width:300px\" ");
            EndContext();
            BeginContext(99557, 148, true);
            WriteLiteral(">\r\n                                    <span class=\"input-group-addon add-on\">Stop on</span>\r\n                                    <input type=\"text\"");
            EndContext();
            // Produces schedule_time_ony<id>, posted under the shared name schedule_time_on.
            BeginWriteAttribute("id", " id=\"", 99705, "\"", 99755, 2);
            WriteAttributeValue("", 99710, "schedule_time_ony", 99710, 17, true);
#line 147 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 99727, Model.IdWorkflowScheduled, 99727, 28, false);

            EndWriteAttribute();
            BeginContext(99756, 25, true);
            WriteLiteral(" name=\"schedule_time_on\" ");
            EndContext();
            BeginContext(99833, 30, true);
            WriteLiteral(" class=\"form-control input-sm\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 99863, "\"", 100010, 1);
#line 147 "/Views/TaskScheduled/ModalScheduled.cshtml"
// Formats the stop date with the same invariant layout as the start time. When StopOnYearly is
// null it writes an empty string, so the value attribute stays present but empty.
WriteAttributeValue("", 99871, Model.StopOnYearly.HasValue? Model.StopOnYearly.Value.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture) : "", 99871, 139, false);

            EndWriteAttribute();
            BeginContext(100011, 440, true);
            WriteLiteral(@">
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                                </div>

                                <script type=""text/javascript"">
                                        function stopOnY");
            EndContext();
            BeginContext(100453, 25, false);
            Write(Model.IdWorkflowScheduled);
            EndContext();
            BeginContext(100479, 116, true);
            // This selector must keep the prefix used in the stop-on div's class list.
            WriteLiteral("()\r\n                                            {\r\n                                            $(\".form_datetime_ony");
            EndContext();
            BeginContext(100597, 25, false);
            Write(Model.IdWorkflowScheduled);
            EndContext();
            BeginContext(100623, 289, true);
            WriteLiteral(@""").datetimepicker({
                                                format: ""dd/mm/yyyy hh:ii"",
                                                autoclose: true,
                                                todayBtn: true,
                                                startDate: """);
            EndContext();
            BeginContext(100913, 41, false);
            // Same server-time startDate as the start picker, so past dates cannot be picked as
            // stop dates either.
            Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            EndContext();
            BeginContext(100954, 390, true);
            WriteLiteral(@""",
                                                minuteStep: 10,
                                                pickerPosition: ""top-left""
                                            });
                                        }
                                </script>
                            </div>




                            <input type=""hidden"" name=""dailyTspId""");
            EndContext();
            // The hidden field posts the schedule id under the name dailyTspId. With a single
            // value, a null id would drop the value attribute entirely.
            BeginWriteAttribute("value", " value=\"", 101344, "\"", 101378, 1);
#line 175 "/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 101352, Model.IdWorkflowScheduled, 101352, 26, false);

            EndWriteAttribute();
            BeginContext(101379, 150, true);
            // The submit button is written after the well closes. Its data-loading-text attribute
            // holds the text a loading-state script can swap in.
            WriteLiteral(" />\r\n                        </div>\r\n                        <button type=\"submit\" class=\"btn btn-primary btn-success\" data-loading-text=\"Loading...\">");
            EndContext();
            BeginContext(101530, 8, false);
            // Encoded text for the save button caption.
            Write(langSave);
            EndContext();
            BeginContext(101538, 31, true);
            WriteLiteral("</button>\r\n                    ");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
