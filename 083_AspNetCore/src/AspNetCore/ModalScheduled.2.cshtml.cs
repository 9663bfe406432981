#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 2 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"

#line default
#line hidden
#line 3 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"

#line default
#line hidden
#line 4 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
    using System.Globalization;

#line default
#line hidden
#line 5 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
    using System.Web;

#line default
#line hidden
#line 6 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"

#line default
#line hidden
#line 7 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"

#line default
#line hidden
#line 2 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
#line 3 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"3d251c846f6a10d14a786169ddefa06944483a76ff0497b254533b09847f7555", @"/Views/TaskScheduled/ModalScheduled.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_TaskScheduled_ModalScheduled : Microsoft.AspNetCore.Mvc.Razor.RazorPage<WorkflowScheduleDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Renders the whole fragment in one pass with no awaits, which is why the
        /// async-without-await warning is switched off around it. Model must be set before this
        /// runs, because nearly every step after the opening markup reads a property of it, and a
        /// null Model would throw at the first id attribute.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 8 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
  
    // The six label texts are fixed English strings held in locals and written with Write, so they
    // are HTML-encoded. The Stop, Stop on and occurrence(s) captions further down are not taken
    // from these locals but sit inline in the literal markup.
    var langRepeatEvery = "Repeat every";
    var langRepeatDays = "day(s)";
    var langStartTime = "Start on";
    var langNever = "Never";
    var langOnDate = "On date";
    var langAfter = "After";

#line default
#line hidden
            // BeginContext and EndContext bracket each chunk with its position and length in the
            // view source and a flag for literal content; they feed page instrumentation and write
            // nothing to the output themselves.
            BeginContext(53095, 255, true);
            WriteLiteral("\r\n                        <div class=\"well\">\r\n                            <div class=\"form-inline\">\r\n                                <div class=\"input-group\" style=\"width:300px\">\r\n                                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(53351, 15, false);
#line 27 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                     // Write HTML-encodes the string, so label text
                                                     // cannot break out of the surrounding span.
                                                     Write(langRepeatEvery);

#line default
#line hidden
            EndContext();
            BeginContext(53366, 73, true);
            WriteLiteral("</span>\r\n                                    <input type=\"number\" min=\"0\"");
            EndContext();
            // The id is built from two parts, the literal repeatDay and the schedule id joined
            // with an empty separator, so an IdWorkflowScheduled of 42 yields id="repeatDay42".
            // The last argument of BeginWriteAttribute is the number of WriteAttributeValue calls
            // that follow before EndWriteAttribute.
            BeginWriteAttribute("id", " id=\"", 53439, "\"", 53481, 2);
            WriteAttributeValue("", 53444, "repeatDay", 53444, 9, true);
#line 29 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 53453, Model.IdWorkflowScheduled, 53453, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(53482, 47, true);
            // Unlike the id, the name is not suffixed, so the field posts as repeatDay whichever
            // schedule the fragment belongs to.
            WriteLiteral(" class=\"form-control input-sm\" name=\"repeatDay\"");
            EndContext();
            // This attribute has a single part, and for a single-part attribute the writer drops
            // the whole attribute when the value is null, so if RepeatEachDaily is null the number
            // box starts empty instead of showing value="".
            BeginWriteAttribute("value", " value=\"", 53529, "\"", 53559, 1);
#line 29 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 53537, Model.RepeatEachDaily, 53537, 22, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(53560, 89, true);
            // required makes the browser refuse to submit while the repeat box is empty; together
            // with min="0" above, the box accepts zero and any positive count.
            WriteLiteral(" required />\r\n                                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(53650, 14, false);
#line 31 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                     Write(langRepeatDays);

#line default
#line hidden
            EndContext();
            BeginContext(53664, 216, true);
            WriteLiteral("</span>\r\n                                </div>\r\n                            </div>\r\n                            <br />\r\n                            <div class=\"form-inline\">\r\n\r\n\r\n                                <div");
            EndContext();
            // Seven parts give the start picker container its classes. The schedule id is appended
            // with no separator straight after form_datetimed, so id 42 gives the class
            // form_datetimed42, which is exactly the selector the StartTimeD script below looks
            // up.
            BeginWriteAttribute("class", " class=\"", 53880, "\"", 53988, 7);
            WriteAttributeValue("", 53888, "input-group", 53888, 11, true);
            WriteAttributeValue(" ", 53899, "input-append", 53900, 13, true);
            WriteAttributeValue(" ", 53912, "date", 53913, 5, true);
            WriteAttributeValue(" ", 53917, "form_datetimed", 53918, 15, true);
#line 38 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 53932, Model.IdWorkflowScheduled, 53932, 28, false);

#line default
#line hidden
            WriteAttributeValue(" ", 53960, "dateITA", 53961, 8, true);
            WriteAttributeValue(" ", 53968, "schedule-start-time", 53969, 20, true);
            EndWriteAttribute();
            BeginContext(53989, 21, true);
            WriteLiteral(" style=\"width:300px\" ");
            EndContext();
            BeginContext(54065, 78, true);
            WriteLiteral(">\r\n                                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(54144, 13, false);
#line 40 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                     // Start on label, HTML-encoded like the other
                                                     // locals.
                                                     Write(langStartTime);

#line default
#line hidden
            EndContext();
            BeginContext(54157, 63, true);
            WriteLiteral("</span>\r\n                                    <input type=\"text\"");
            EndContext();
            // The text box id is schedule_timed plus the schedule id, unique per fragment, while
            // its posted name schedule_time1 further down is fixed.
            BeginWriteAttribute("id", " id=\"", 54220, "\"", 54267, 2);
            WriteAttributeValue("", 54225, "schedule_timed", 54225, 14, true);
#line 41 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 54239, Model.IdWorkflowScheduled, 54239, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 54268, "\"", 54501, 1);
#line 41 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
// An unset DateTime holds DateTime.MinValue, whose Year is 1, so Year>1 separates a stored start
// time from a missing one; a stored value is shown as two-digit day, month, four-digit year and
// 24-hour time, and a missing one falls back to the server's current local time in the same
// layout. InvariantCulture keeps the slash and colon separators fixed whatever culture the server
// runs under.
WriteAttributeValue("", 54276, Model.StartTimeDaily.Year>1? Model.StartTimeDaily.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture): DateTime.Now.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture), 54276, 225, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(54502, 506, true);
            // The two addon spans carry the clear and calendar icons of the picker. The script
            // then opens a function whose name is StartTimeD followed by the schedule id,
            // completed by the Write below.
            WriteLiteral(@" name=""schedule_time1"" class=""form-control input-sm"" required>
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                                </div>


                                <script type=""text/javascript"">
                                        function StartTimeD");
            EndContext();
            BeginContext(55010, 25, false);
#line 48 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                     // Completes the function name, StartTimeD42 for id 42, so
                                     // each fragment's start-picker setup function has its own
                                     // name and can be called for its own field.
                                     Write(Model.IdWorkflowScheduled);

#line default
#line hidden
            EndContext();
            BeginContext(55036, 68, true);
            WriteLiteral("() {\r\n                                            $(\".form_datetimed");
            EndContext();
            BeginContext(55106, 25, false);
#line 49 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                        // The same id completes the jQuery class selector
                                                        // .form_datetimed42, matching the container class
                                                        // built above, so the picker attaches to this
                                                        // fragment's start field and not to any other
                                                        // schedule on the page.
                                                        Write(Model.IdWorkflowScheduled);

#line default
#line hidden
            EndContext();
            BeginContext(55132, 289, true);
            // The picker's format string lays dates out in the same day/month/year-then-time order
            // as the value the server wrote into the input, so the picker can read back the value
            // it was given; autoclose and todayBtn shape how the popup behaves.
            WriteLiteral(@""").datetimepicker({
                                                format: ""dd/mm/yyyy hh:ii"",
                                                autoclose: true,
                                                todayBtn: true,
                                                startDate: """);
            EndContext();
            BeginContext(55422, 41, false);
#line 53 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                         // startDate is taken from the server clock at render
                                                         // time, so the earliest selectable moment is fixed
                                                         // when the page is built, not when the user later
                                                         // opens the picker.
                                                         Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(55463, 662, true);
            // minuteStep 10 makes the picker offer minutes in steps of ten. The literal then
            // closes the script and the start block and opens the Stop input group whose button
            // group holds the three radio labels.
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
#line 66 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                         // The After option starts pressed only for a positive
                                         // occurrence count: null, zero or a negative
                                         // StopAfterDaily all take the else branch, which writes
                                         // the same label and radio without active and checked.
                                         // For example a count of 3 presses After, a count of 0
                                         // does not.
                                         if (Model.StopAfterDaily != null && Model.StopAfterDaily > 0)
                                        {

#line default
#line hidden
            BeginContext(56275, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 56356, "\"", 56404, 2);
            WriteAttributeValue("", 56361, "afterDailyLabel", 56361, 15, true);
#line 68 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
// The label and radio ids, afterDailyLabel42 and afterDailyCheck42 for id 42, let client script
// switch this fragment's buttons without touching other schedules.
WriteAttributeValue("", 56376, Model.IdWorkflowScheduled, 56376, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(56405, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 56490, "\"", 56538, 2);
            WriteAttributeValue("", 56495, "afterDailyCheck", 56495, 15, true);
#line 69 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 56510, Model.IdWorkflowScheduled, 56510, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            // The onchange handler is assembled from three parts into a call such as
            // stopSelect42('afterDaily'); the quoted key tells the per-schedule handler which stop
            // mode was chosen.
            BeginWriteAttribute("onchange", " onchange=\"", 56539, "\"", 56602, 3);
            WriteAttributeValue("", 56550, "stopSelect", 56550, 10, true);
#line 69 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 56560, Model.IdWorkflowScheduled, 56560, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 56588, "(\'afterDaily\')", 56588, 14, true);
            EndWriteAttribute();
            BeginContext(56603, 29, true);
            // active on the label and checked on the radio together make After the pre-selected
            // button in the Bootstrap button group.
            WriteLiteral(" autocomplete=\"off\" checked> ");
            EndContext();
            BeginContext(56633, 9, false);
#line 69 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                                  Write(langAfter);

#line default
#line hidden
            EndContext();
            BeginContext(56642, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 71 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
            BeginContext(56830, 74, true);
            // Same markup as the branch above minus active and checked, so the After button starts
            // unpressed while its ids and handler stay identical, letting client script treat both
            // cases the same way.
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 56904, "\"", 56952, 2);
            WriteAttributeValue("", 56909, "afterDailyLabel", 56909, 15, true);
#line 75 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 56924, Model.IdWorkflowScheduled, 56924, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(56953, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 57038, "\"", 57086, 2);
            WriteAttributeValue("", 57043, "afterDailyCheck", 57043, 15, true);
#line 76 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 57058, Model.IdWorkflowScheduled, 57058, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 57087, "\"", 57150, 3);
            WriteAttributeValue("", 57098, "stopSelect", 57098, 10, true);
#line 76 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 57108, Model.IdWorkflowScheduled, 57108, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 57136, "(\'afterDaily\')", 57136, 14, true);
            EndWriteAttribute();
            BeginContext(57151, 21, true);
            WriteLiteral(" autocomplete=\"off\"> ");
            EndContext();
            BeginContext(57173, 9, false);
#line 76 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                                Write(langAfter);

#line default
#line hidden
            EndContext();
            BeginContext(57182, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 78 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }

#line default
#line hidden
            BeginContext(57281, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 81 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                         // On date starts pressed whenever StopDaily has a value.
                                         // Each of the three stop tests reads its own field and
                                         // none checks the others, so the pressed state of each
                                         // button follows only its own field.
                                         if (Model.StopDaily != null)
                                        {

#line default
#line hidden
            BeginContext(57400, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 57481, "\"", 57530, 2);
            WriteAttributeValue("", 57486, "onDateDailyLabel", 57486, 16, true);
#line 83 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 57502, Model.IdWorkflowScheduled, 57502, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(57531, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 57616, "\"", 57665, 2);
            WriteAttributeValue("", 57621, "onDateDailyCheck", 57621, 16, true);
#line 84 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 57637, Model.IdWorkflowScheduled, 57637, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            // Same handler pattern as the After button, here passing onDateDaily as the chosen
            // mode.
            BeginWriteAttribute("onchange", " onchange=\"", 57666, "\"", 57730, 3);
            WriteAttributeValue("", 57677, "stopSelect", 57677, 10, true);
#line 84 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 57687, Model.IdWorkflowScheduled, 57687, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 57715, "(\'onDateDaily\')", 57715, 15, true);
            EndWriteAttribute();
            BeginContext(57731, 28, true);
            WriteLiteral(" autocomplete=\"off\" checked>");
            EndContext();
            BeginContext(57760, 10, false);
#line 84 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                                    Write(langOnDate);

#line default
#line hidden
            EndContext();
            BeginContext(57770, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 86 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
            // Unpressed variant of the On date button for a null StopDaily, with the same ids and
            // handler.
            BeginContext(57958, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 58032, "\"", 58081, 2);
            WriteAttributeValue("", 58037, "onDateDailyLabel", 58037, 16, true);
#line 90 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 58053, Model.IdWorkflowScheduled, 58053, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(58082, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 58167, "\"", 58216, 2);
            WriteAttributeValue("", 58172, "onDateDailyCheck", 58172, 16, true);
#line 91 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 58188, Model.IdWorkflowScheduled, 58188, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 58217, "\"", 58281, 3);
            WriteAttributeValue("", 58228, "stopSelect", 58228, 10, true);
#line 91 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 58238, Model.IdWorkflowScheduled, 58238, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 58266, "(\'onDateDaily\')", 58266, 15, true);
            EndWriteAttribute();
            BeginContext(58282, 20, true);
            WriteLiteral(" autocomplete=\"off\">");
            EndContext();
            BeginContext(58303, 10, false);
#line 91 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                                Write(langOnDate);

#line default
#line hidden
            EndContext();
            BeginContext(58313, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 93 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }

#line default
#line hidden
            BeginContext(58412, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 96 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                         // Never starts pressed only when StopNeverDaily holds
                                         // true; null and false both take the else branch. Unlike
                                         // the other two options it has no detail block further
                                         // down.
                                         if (Model.StopNeverDaily != null && Model.StopNeverDaily.Value)
                                        {

#line default
#line hidden
            BeginContext(58564, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 58645, "\"", 58693, 2);
            WriteAttributeValue("", 58650, "neverDailyLabel", 58650, 15, true);
#line 98 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 58665, Model.IdWorkflowScheduled, 58665, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(58694, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 58779, "\"", 58827, 2);
            WriteAttributeValue("", 58784, "neverDailyCheck", 58784, 15, true);
#line 99 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 58799, Model.IdWorkflowScheduled, 58799, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(58828, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            // Passes neverDaily as the chosen mode to the same per-schedule handler.
            BeginWriteAttribute("onchange", " onchange=\"", 58847, "\"", 58910, 3);
            WriteAttributeValue("", 58858, "stopSelect", 58858, 10, true);
#line 99 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 58868, Model.IdWorkflowScheduled, 58868, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 58896, "(\'neverDaily\')", 58896, 14, true);
            EndWriteAttribute();
            BeginContext(58911, 10, true);
            WriteLiteral(" checked> ");
            EndContext();
            BeginContext(58922, 9, false);
#line 99 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                          Write(langNever);

#line default
#line hidden
            EndContext();
            BeginContext(58931, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 101 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
            // Unpressed variant of the Never button, with the same ids and handler.
            BeginContext(59119, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 59193, "\"", 59241, 2);
            WriteAttributeValue("", 59198, "neverDailyLabel", 59198, 15, true);
#line 105 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 59213, Model.IdWorkflowScheduled, 59213, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(59242, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 59327, "\"", 59375, 2);
            WriteAttributeValue("", 59332, "neverDailyCheck", 59332, 15, true);
#line 106 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 59347, Model.IdWorkflowScheduled, 59347, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(59376, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 59395, "\"", 59458, 3);
            WriteAttributeValue("", 59406, "stopSelect", 59406, 10, true);
#line 106 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 59416, Model.IdWorkflowScheduled, 59416, 28, false);

#line default
#line hidden
            WriteAttributeValue("", 59444, "(\'neverDaily\')", 59444, 14, true);
            EndWriteAttribute();
            BeginContext(59459, 2, true);
            WriteLiteral("> ");
            EndContext();
            BeginContext(59462, 9, false);
#line 106 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                                                                                                           Write(langNever);

#line default
#line hidden
            EndContext();
            BeginContext(59471, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#line 108 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                        }

#line default
#line hidden
            BeginContext(59570, 142, true);
            // Closes the button group and the Stop input group, then opens the block that holds
            // the occurrence count input.
            WriteLiteral("                                    </div>\r\n                                </div>\r\n\r\n                                <div class=\"form-inline\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 59712, "\"", 59760, 2);
            WriteAttributeValue("", 59717, "displayDayAfter", 59717, 15, true);
#line 112 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 59732, Model.IdWorkflowScheduled, 59732, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            // The After detail block gets display:none unless StopAfterDaily is positive, the same
            // test that presses the After button; with a count of 3 the block shows on load, with
            // 0 or null it starts hidden.
            BeginWriteAttribute("style", " style=\"", 59761, "\"", 59846, 1);
#line 112 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 59769, Model.StopAfterDaily != null&&Model.StopAfterDaily>0? "":"display:none", 59769, 77, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(59847, 209, true);
            WriteLiteral(">\r\n                                    <br />\r\n                                    <div class=\"input-group\" style=\"width:300px\">\r\n                                        <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(60057, 9, false);
#line 114 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                         Write(langAfter);

#line default
#line hidden
            EndContext();
            BeginContext(60066, 77, true);
            WriteLiteral("</span>\r\n                                        <input type=\"number\" min=\"0\"");
            EndContext();
            // The count input id is afterd plus the schedule id, afterd42 for id 42, while it
            // posts under the fixed name after.
            BeginWriteAttribute("id", " id=\"", 60143, "\"", 60182, 2);
            WriteAttributeValue("", 60148, "afterd", 60148, 6, true);
#line 115 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 60154, Model.IdWorkflowScheduled, 60154, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(60183, 43, true);
            WriteLiteral(" class=\"form-control input-sm\" name=\"after\"");
            EndContext();
            // A null StopAfterDaily drops this single-part value attribute, so the box starts
            // empty. This input carries min="0" but no required flag, so the form can be submitted
            // with it empty.
            BeginWriteAttribute("value", " value=\"", 60226, "\"", 60257, 1);
#line 115 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 60234, Model.StopAfterDaily, 60234, 23, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(60258, 252, true);
            // occurrence(s) is fixed text in the markup; the literal then opens the Stop on detail
            // block.
            WriteLiteral(" />\r\n                                        <span class=\"input-group-addon add-on\">occurrence(s)</span>\r\n                                    </div>\r\n                                </div>\r\n\r\n\r\n\r\n                                <div class=\"form-inline\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 60510, "\"", 60559, 2);
            WriteAttributeValue("", 60515, "displayDayStopOn", 60515, 16, true);
#line 121 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 60531, Model.IdWorkflowScheduled, 60531, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            // The Stop on block shows only when StopDaily has a value, the same test that presses
            // the On date button, so the visible block and the pressed button line up on first
            // render.
            BeginWriteAttribute("style", " style=\"", 60560, "\"", 60613, 1);
#line 121 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 60568, Model.StopDaily!=null?"":"display:none", 60568, 45, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(60614, 89, true);
            WriteLiteral(">\r\n                                    <br />\r\n\r\n                                    <div");
            EndContext();
            // Six parts build the stop picker container classes, with the schedule id appended
            // directly to form_datetime_ond, giving form_datetime_ond42 for id 42, the selector
            // used by the StopOnD script below.
            BeginWriteAttribute("class", " class=\"", 60703, "\"", 60795, 6);
            WriteAttributeValue("", 60711, "input-group", 60711, 11, true);
            WriteAttributeValue("  ", 60722, "input-append", 60724, 14, true);
            WriteAttributeValue(" ", 60736, "date", 60737, 5, true);
            WriteAttributeValue(" ", 60741, "form_datetime_ond", 60742, 18, true);
#line 124 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 60759, Model.IdWorkflowScheduled, 60759, 28, false);

#line default
#line hidden
            WriteAttributeValue(" ", 60787, "dateITA", 60788, 8, true);
            EndWriteAttribute();
            BeginContext(60796, 22, true);
            WriteLiteral(" style=\"width:300px;\" ");
            EndContext();
            BeginContext(60870, 156, true);
            WriteLiteral(">\r\n                                        <span class=\"input-group-addon add-on\">Stop on</span>\r\n                                        <input type=\"text\"");
            EndContext();
            // The stop text box id is schedule_time_ond plus the schedule id.
            BeginWriteAttribute("id", " id=\"", 61026, "\"", 61076, 2);
            WriteAttributeValue("", 61031, "schedule_time_ond", 61031, 17, true);
#line 126 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 61048, Model.IdWorkflowScheduled, 61048, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            // Shows a stored stop date in the same invariant day-first layout as the start field,
            // or no text when StopDaily is null; there is no fallback to the current time here as
            // there is for the start field.
            BeginWriteAttribute("value", " value=\"", 61077, "\"", 61217, 1);
#line 126 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
WriteAttributeValue("", 61085, Model.StopDaily!=null? Model.StopDaily.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture):"", 61085, 132, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(61218, 514, true);
            // Posted under the fixed name schedule_time_on with no required flag, so the stop date
            // can be left blank. The script then opens a function named StopOnD followed by the
            // schedule id.
            WriteLiteral(@" name=""schedule_time_on"" class=""form-control input-sm"">
                                        <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                                        <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                                    </div>

                                    <script type=""text/javascript"">
                                            function StopOnD");
            EndContext();
            BeginContext(61734, 25, false);
#line 131 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                         // Completes the function name, StopOnD42 for id 42,
                                         // distinct from the start picker's StartTimeD42.
                                         Write(Model.IdWorkflowScheduled);

#line default
#line hidden
            EndContext();
            BeginContext(61760, 75, true);
            WriteLiteral("() {\r\n                                                $(\".form_datetime_ond");
            EndContext();
            BeginContext(61837, 25, false);
#line 132 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                            // Completes the selector .form_datetime_ond42 so
                                                            // this picker binds only to this fragment's stop
                                                            // field.
                                                            Write(Model.IdWorkflowScheduled);

#line default
#line hidden
            EndContext();
            BeginContext(61863, 305, true);
            // Same picker options as the start field, so both date fields read and write the same
            // layout.
            WriteLiteral(@""").datetimepicker({
                                                    format: ""dd/mm/yyyy hh:ii"",
                                                    autoclose: true,
                                                    todayBtn: true,
                                                    startDate: """);
            EndContext();
            BeginContext(62169, 41, false);
#line 136 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
                                                             // Again the earliest selectable moment comes from
                                                             // the server clock at render time.
                                                             Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(62210, 412, true);
            // Closes the script and the Stop on block, then opens the hidden field that carries
            // the schedule id on submit.
            WriteLiteral(@""",
                                                    minuteStep: 10,
                                                    pickerPosition: ""top-left""
                                                });
                                            }
                                    </script>
                                </div>

                                <input type=""hidden"" name=""dailyTspId""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 62622, "\"", 62656, 1);
#line 148 "src/Flowster/Flowster/Flowster.Web.Views/Views/TaskScheduled/ModalScheduled.cshtml"
// dailyTspId posts the schedule id itself; every visible input here posts under a fixed name, so
// this is the one field that ties the submitted values to a particular schedule.
WriteAttributeValue("", 62630, Model.IdWorkflowScheduled, 62630, 26, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(62657, 195, true);
            // Closes the form blocks and adds the Save submit button; the fragment contains no
            // form element, so the button submits whichever form contains this markup.
            WriteLiteral(@" />
                            </div>
                        </div>

                        <input type=""submit"" name=""submit"" class=""btn btn-success"" value=""Save"" />
                    ");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
