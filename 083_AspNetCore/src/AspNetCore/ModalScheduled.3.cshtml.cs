/*
 * Renders the body of a weekly schedule editor as HTML, filled in from a schedule model: a
 * repeat-interval number field, seven day-of-week toggles, a start date-time field, three
 * stop-mode radios with their detail panels, a save button and hidden id fields. ExecuteAsync
 * writes all of it in one pass, top to bottom, mixing fixed markup with values read from the
 * model. Each choice that depends on the model is an if/else that writes either a pre-selected
 * ("active", "checked") or a plain copy of the same markup. Each element id, picker CSS hook and
 * inline script function name gets the schedule's IdWorkflowScheduled appended, so the markup of
 * different schedules on one page stays distinct. The emitted onchange handlers and picker
 * functions are JavaScript text that runs in the browser, never in this method.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
    #line 1 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
    using System.Globalization;

#line default
#line hidden
#nullable disable
    
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"3d251c846f6a10d14a786169ddefa06944483a76ff0497b254533b09847f7555", @"/Views/TaskScheduled/ModalScheduled.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_TaskScheduled_ModalScheduled : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowScheduleDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The Razor page base calls this to render the view into its output writer. It contains no
        /// await, which is why warning 1998 is switched off around it; it therefore runs to the end
        /// synchronously and returns a completed task. The output is a fragment that begins and
        /// ends inside surrounding markup, so its tags only balance together with the markup around
        /// it. Its label text comes from the lang* locals declared just below, and everything else
        /// comes from Model, which must be non-null because nearly every step reads
        /// Model.IdWorkflowScheduled.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The labels this piece writes, declared as in the view's opening block (ModalScheduled.2);
            // that block is missing from this piece.
            var langRepeatEvery = "Repeat every";
            var langRepeatDays = "day(s)";
            var langRepeatWeeks = "week(s)";
            var langStartTime = "Start on";
            var langNever = "Never";
            var langOnDate = "On date";
            var langAfter = "After";
            var langSave = "Save";
            // BeginContext/EndContext bracket each write with its offset and length in the view
            // source and a flag telling literal markup from a C# expression, for page
            // instrumentation; they do not change the HTML produced. Every write below follows the
            // same bracketing, so a new write added here should get its own matching pair.
            BeginContext(63084, 257, true);
            // Opens the panel and the first inline row, whose Bootstrap input-group joins the
            // add-on label to the interval field below.
            WriteLiteral("\r\n                        <div class=\"well\">\r\n                            <div class=\"form-inline\">\r\n\r\n                                <div class=\"input-group\" style=\"width:300px\">\r\n                                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(63342, 15, false);
#nullable restore
#line 17 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                     // Write HTML-encodes its argument, so the label text
                                                                     // is escaped before it reaches the page;
                                                                     // WriteLiteral, used for the fixed markup, writes
                                                                     // text exactly as given.
                                                                     Write(langRepeatEvery);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(63357, 73, true);
            // A number field with min="0"; the browser blocks negative entries on submit, but zero
            // is accepted.
            WriteLiteral("</span>\r\n                                    <input type=\"number\" min=\"0\"");
            EndContext();
            // The id attribute is built from two parts: the literal "repeatWeek" (its 10 is the
            // length of that text) and the schedule id. With an IdWorkflowScheduled of 42 the
            // browser gets id="repeatWeek42". A null part is skipped, leaving just the literal
            // prefix.
            BeginWriteAttribute("id", " id=\"", 63430, "\"", 63473, 2);
            WriteAttributeValue("", 63435, "repeatWeek", 63435, 10, true);
#nullable restore
#line 18 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
// Appending IdWorkflowScheduled to every element id is what lets client scripts address one
// schedule's controls when several editors are on the same page.
WriteAttributeValue("", 63445, Model.IdWorkflowScheduled, 63445, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(63474, 48, true);
            // The form field name stays plain "repeatWeek" with no id suffix, so whatever reads
            // the posted form sees the same key for every schedule.
            WriteLiteral(" class=\"form-control input-sm\" name=\"repeatWeek\"");
            EndContext();
            // A one-part attribute: if the value written into it is null or false, Razor leaves
            // the whole value attribute out instead of writing value="".
            BeginWriteAttribute("value", " value=\"", 63522, "\"", 63551, 1);
#nullable restore
#line 18 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
// The stored repeat interval pre-fills the field, so an existing schedule opens with its current
// number of weeks.
WriteAttributeValue("", 63530, Model.RepeatEachWeek, 63530, 21, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(63552, 89, true);
            // The required flag makes the browser refuse to submit while the interval field is
            // empty.
            WriteLiteral(" required />\r\n                                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(63642, 15, false);
#nullable restore
#line 19 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                     // langRepeatWeeks closes the interval row, so the
                                                                     // row reads as the label, the number and then the
                                                                     // unit.
                                                                     Write(langRepeatWeeks);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(63657, 338, true);
            // Second row: an input group whose add-on holds the langRepeatDays text, followed by
            // the day-of-week toggles.
            WriteLiteral(@"</span>
                                </div>


                            </div>
                            <br />
                            <div class=""form-inline"">


                                <div class=""input-group"" style=""width:400px"">
                                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(63996, 14, false);
#nullable restore
#line 26 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                     Write(langRepeatDays);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(64010, 102, true);
            // With data-toggle="buttons", Bootstrap treats each label in the group as a toggle
            // button and flips its "active" class and its checkbox's checked state on click. The
            // server-side branches below only set the starting state.
            WriteLiteral("</span>\r\n\r\n                                    <div class=\"btn-group\" data-toggle=\"buttons\">\r\n\r\n\r\n\r\n\r\n");
            EndContext();
#nullable restore
#line 33 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                          // Monday toggle. When RepeatDayMWeek is true the label
                                          // gets "active" and the checkbox "checked", so it opens
                                          // selected. Otherwise the same controls are written
                                          // without them. The two branches must keep identical
                                          // ids, names and handlers, or the client scripts would
                                          // see different markup depending on the saved state.
                                          if (Model.RepeatDayMWeek)
                                        {

#line default
#line hidden
#nullable disable
            BeginContext(64231, 81, true);
            // The "active" class is what Bootstrap shows as a pressed button. It has to agree with
            // the checkbox's checked flag written below, or the button's look and the posted value
            // would differ.
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            // The label id is "day1" plus the schedule id; for schedule 42 that gives "day142".
            // The other days follow the same pattern with "day2" to "day7".
            BeginWriteAttribute("id", " id=\"", 64312, "\"", 64349, 2);
            WriteAttributeValue("", 64317, "day1", 64317, 4, true);
#nullable restore
#line 35 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 64321, Model.IdWorkflowScheduled, 64321, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(64350, 85, true);
            // The checkbox's name, repM, is the form key for Monday. As with the interval field,
            // names carry no id suffix.
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repM\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 64435, "\"", 64472, 2);
            WriteAttributeValue("", 64440, "mChk", 64440, 4, true);
#nullable restore
#line 36 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 64444, Model.IdWorkflowScheduled, 64444, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(64473, 19, true);
            // autocomplete="off" stops the browser from restoring a checked state left over from
            // an earlier visit, which could otherwise contradict the state this code renders.
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            // A three-part handler: "CheckDay", the schedule id and the day code. For schedule 42
            // and Monday it yields onchange="CheckDay42('m')", so each schedule calls its own
            // browser-side function and passes the day letter.
            BeginWriteAttribute("onchange", " onchange=\"", 64492, "\"", 64544, 3);
            WriteAttributeValue("", 64503, "CheckDay", 64503, 8, true);
#nullable restore
#line 36 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 64511, Model.IdWorkflowScheduled, 64511, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 64539, "('m')", 64539, 5, true);
            EndWriteAttribute();
            BeginContext(64545, 66, true);
            // The checked flag and the visible "M" text end the selected Monday label.
            WriteLiteral(" checked>M\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 38 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
#nullable disable
            // Unselected Monday: the same label without "active". The checkbox below also gets no
            // "checked" flag.
            BeginContext(64745, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 64819, "\"", 64856, 2);
            WriteAttributeValue("", 64824, "day1", 64824, 4, true);
#nullable restore
#line 41 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 64828, Model.IdWorkflowScheduled, 64828, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(64857, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repM\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 64942, "\"", 64979, 2);
            WriteAttributeValue("", 64947, "mChk", 64947, 4, true);
#nullable restore
#line 42 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 64951, Model.IdWorkflowScheduled, 64951, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(64980, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 64999, "\"", 65051, 3);
            WriteAttributeValue("", 65010, "CheckDay", 65010, 8, true);
#nullable restore
#line 42 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 65018, Model.IdWorkflowScheduled, 65018, 28, false);

#line default
#line hidden
#nullable disable
            // The day code must match the selected branch's code ('m'), so the handler gets the
            // same argument whatever the starting state is.
            WriteAttributeValue("", 65046, "('m')", 65046, 5, true);
            EndWriteAttribute();
            BeginContext(65052, 59, true);
            // The label text here is " M", with a leading space; the selected branch writes "M".
            // This is the only difference apart from the missing checked flag.
            WriteLiteral("> M\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 44 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#nullable disable
            BeginContext(65154, 6, true);
            WriteLiteral("\r\n\r\n\r\n");
            EndContext();
#nullable restore
#line 49 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                          // Tuesday toggle, chosen by RepeatDayTWeek: label
                                          // "day2", checkbox name repT, id "tChk" plus the
                                          // schedule id, and handler code 't'.
                                          if (Model.RepeatDayTWeek)
                                        {

#line default
#line hidden
#nullable disable
            BeginContext(65279, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 65360, "\"", 65397, 2);
            WriteAttributeValue("", 65365, "day2", 65365, 4, true);
#nullable restore
#line 51 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 65369, Model.IdWorkflowScheduled, 65369, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(65398, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repT\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 65483, "\"", 65520, 2);
            WriteAttributeValue("", 65488, "tChk", 65488, 4, true);
#nullable restore
#line 52 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 65492, Model.IdWorkflowScheduled, 65492, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(65521, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 65540, "\"", 65592, 3);
            // For schedule 42 this handler becomes CheckDay42('t').
            WriteAttributeValue("", 65551, "CheckDay", 65551, 8, true);
#nullable restore
#line 52 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 65559, Model.IdWorkflowScheduled, 65559, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 65587, "('t')", 65587, 5, true);
            EndWriteAttribute();
            BeginContext(65593, 66, true);
            WriteLiteral(" checked>T\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 54 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
#nullable disable
            // Unselected Tuesday, with the same ids, name and handler as the selected branch.
            BeginContext(65793, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 65867, "\"", 65904, 2);
            WriteAttributeValue("", 65872, "day2", 65872, 4, true);
#nullable restore
#line 57 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 65876, Model.IdWorkflowScheduled, 65876, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(65905, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repT\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 65990, "\"", 66027, 2);
            WriteAttributeValue("", 65995, "tChk", 65995, 4, true);
#nullable restore
#line 58 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 65999, Model.IdWorkflowScheduled, 65999, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(66028, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 66047, "\"", 66099, 3);
            WriteAttributeValue("", 66058, "CheckDay", 66058, 8, true);
#nullable restore
#line 58 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 66066, Model.IdWorkflowScheduled, 66066, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 66094, "('t')", 66094, 5, true);
            EndWriteAttribute();
            BeginContext(66100, 58, true);
            WriteLiteral(">T\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 60 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#nullable disable
            BeginContext(66201, 4, true);
            WriteLiteral("\r\n\r\n");
            EndContext();
#nullable restore
#line 63 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                          // Wednesday toggle, chosen by RepeatDayWWeek: label
                                          // "day3", checkbox repW, id "wChk" plus the schedule id,
                                          // and code 'w'.
                                          if (Model.RepeatDayWWeek)
                                        {

#line default
#line hidden
#nullable disable
            BeginContext(66324, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 66405, "\"", 66442, 2);
            WriteAttributeValue("", 66410, "day3", 66410, 4, true);
#nullable restore
#line 65 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 66414, Model.IdWorkflowScheduled, 66414, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(66443, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repW\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 66528, "\"", 66565, 2);
            WriteAttributeValue("", 66533, "wChk", 66533, 4, true);
#nullable restore
#line 66 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 66537, Model.IdWorkflowScheduled, 66537, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(66566, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 66585, "\"", 66637, 3);
            WriteAttributeValue("", 66596, "CheckDay", 66596, 8, true);
#nullable restore
#line 66 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 66604, Model.IdWorkflowScheduled, 66604, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 66632, "('w')", 66632, 5, true);
            EndWriteAttribute();
            BeginContext(66638, 67, true);
            WriteLiteral(" checked> W\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 68 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
#nullable disable
            // Unselected Wednesday, matching the selected branch apart from "active" and
            // "checked".
            BeginContext(66837, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 66911, "\"", 66948, 2);
            WriteAttributeValue("", 66916, "day3", 66916, 4, true);
#nullable restore
#line 71 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 66920, Model.IdWorkflowScheduled, 66920, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(66949, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repW\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 67034, "\"", 67071, 2);
            WriteAttributeValue("", 67039, "wChk", 67039, 4, true);
#nullable restore
#line 72 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 67043, Model.IdWorkflowScheduled, 67043, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(67072, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 67091, "\"", 67143, 3);
            WriteAttributeValue("", 67102, "CheckDay", 67102, 8, true);
#nullable restore
#line 72 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 67110, Model.IdWorkflowScheduled, 67110, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 67138, "('w')", 67138, 5, true);
            EndWriteAttribute();
            BeginContext(67144, 59, true);
            WriteLiteral("> W\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 74 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#nullable disable
            BeginContext(67246, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#nullable restore
#line 76 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                          // Thursday toggle, chosen by RepeatDayThWeek: label
                                          // "day4", checkbox repTh, id "thChk" plus the schedule
                                          // id, and a two-letter code 'th'.
                                          if (Model.RepeatDayThWeek)
                                        {

#line default
#line hidden
#nullable disable
            BeginContext(67368, 207, true);
            // This branch writes the label and checkbox ids by concatenating the literal with
            // Write(Model.IdWorkflowScheduled) in one context, not through the attribute helpers.
            // Write still HTML-encodes the id. The text that reaches the browser, "day4" plus the
            // id, is the same form as in the other branch.
            WriteLiteral("                                            <label class=\"btn btn-success active\" id=\"day4");
            Write(Model.IdWorkflowScheduled);
            WriteLiteral("\">\r\n                                                <input type=\"checkbox\" name=\"repTh\" id=\"thChk");
            Write(Model.IdWorkflowScheduled);
            WriteLiteral("\" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 67575, "\"", 67628, 3);
            WriteAttributeValue("", 67586, "CheckDay", 67586, 8, true);
#nullable restore
#line 78 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 67594, Model.IdWorkflowScheduled, 67594, 28, false);

#line default
#line hidden
#nullable disable
            // The two-letter codes ('th', 'sa', 'su') tell Thursday, Saturday and Sunday apart
            // from Tuesday's and Wednesday's one-letter 't' and 'w'. The backslash escapes are
            // plain C# escapes and add nothing to the output.
            WriteAttributeValue("", 67622, "(\'th\')", 67622, 6, true);
            EndWriteAttribute();
            BeginContext(67629, 68, true);
            WriteLiteral(" checked> Th\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 80 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
#nullable disable
            // Unselected Thursday, written with the attribute helpers; its ids, name and handler
            // match the selected branch.
            BeginContext(67829, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 67903, "\"", 67940, 2);
            WriteAttributeValue("", 67908, "day4", 67908, 4, true);
#nullable restore
#line 83 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 67912, Model.IdWorkflowScheduled, 67912, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(67941, 86, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repTh\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 68027, "\"", 68065, 2);
            WriteAttributeValue("", 68032, "thChk", 68032, 5, true);
#nullable restore
#line 84 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 68037, Model.IdWorkflowScheduled, 68037, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(68066, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 68085, "\"", 68138, 3);
            WriteAttributeValue("", 68096, "CheckDay", 68096, 8, true);
#nullable restore
#line 84 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 68104, Model.IdWorkflowScheduled, 68104, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 68132, "(\'th\')", 68132, 6, true);
            EndWriteAttribute();
            BeginContext(68139, 60, true);
            WriteLiteral("> Th\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 86 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 88 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                          // Friday toggle, chosen by RepeatDayFrWeek: label
                                          // "day5", checkbox name repFr but id "fChk" plus the
                                          // schedule id, and handler code 'f'. The id prefix and
                                          // the handler code are one letter even though the form
                                          // name uses "Fr".
                                          if (Model.RepeatDayFrWeek)
                                        {

#line default
#line hidden
#nullable disable
            BeginContext(68362, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 68443, "\"", 68480, 2);
            WriteAttributeValue("", 68448, "day5", 68448, 4, true);
#nullable restore
#line 90 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 68452, Model.IdWorkflowScheduled, 68452, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(68481, 86, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repFr\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 68567, "\"", 68604, 2);
            WriteAttributeValue("", 68572, "fChk", 68572, 4, true);
#nullable restore
#line 91 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 68576, Model.IdWorkflowScheduled, 68576, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(68605, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 68624, "\"", 68676, 3);
            WriteAttributeValue("", 68635, "CheckDay", 68635, 8, true);
#nullable restore
#line 91 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 68643, Model.IdWorkflowScheduled, 68643, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 68671, "('f')", 68671, 5, true);
            EndWriteAttribute();
            BeginContext(68677, 67, true);
            WriteLiteral(" checked> F\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 93 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
#nullable disable
            // Unselected Friday, matching the selected branch apart from "active" and "checked".
            BeginContext(68876, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 68950, "\"", 68987, 2);
            WriteAttributeValue("", 68955, "day5", 68955, 4, true);
#nullable restore
#line 96 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 68959, Model.IdWorkflowScheduled, 68959, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(68988, 86, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repFr\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 69074, "\"", 69111, 2);
            WriteAttributeValue("", 69079, "fChk", 69079, 4, true);
#nullable restore
#line 97 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 69083, Model.IdWorkflowScheduled, 69083, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(69112, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 69131, "\"", 69183, 3);
            WriteAttributeValue("", 69142, "CheckDay", 69142, 8, true);
#nullable restore
#line 97 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 69150, Model.IdWorkflowScheduled, 69150, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 69178, "('f')", 69178, 5, true);
            EndWriteAttribute();
            BeginContext(69184, 59, true);
            WriteLiteral("> F\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 99 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#nullable disable
            BeginContext(69286, 4, true);
            WriteLiteral("\r\n\r\n");
            EndContext();
#nullable restore
#line 102 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                          // Saturday toggle, chosen by RepeatDaySaWeek: label
                                          // "day6", checkbox repSa, id "saChk" plus the schedule
                                          // id, and code 'sa'.
                                          if (Model.RepeatDaySaWeek)
                                        {

#line default
#line hidden
#nullable disable
            BeginContext(69412, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 69493, "\"", 69530, 2);
            WriteAttributeValue("", 69498, "day6", 69498, 4, true);
#nullable restore
#line 104 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 69502, Model.IdWorkflowScheduled, 69502, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(69531, 86, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repSa\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 69617, "\"", 69655, 2);
            WriteAttributeValue("", 69622, "saChk", 69622, 5, true);
#nullable restore
#line 105 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 69627, Model.IdWorkflowScheduled, 69627, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(69656, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 69675, "\"", 69728, 3);
            WriteAttributeValue("", 69686, "CheckDay", 69686, 8, true);
#nullable restore
#line 105 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 69694, Model.IdWorkflowScheduled, 69694, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 69722, "(\'sa\')", 69722, 6, true);
            EndWriteAttribute();
            BeginContext(69729, 68, true);
            WriteLiteral(" checked> Sa\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 107 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
#nullable disable
            // Unselected Saturday, keeping the same ids, name and handler.
            BeginContext(69929, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 70003, "\"", 70040, 2);
            WriteAttributeValue("", 70008, "day6", 70008, 4, true);
#nullable restore
#line 110 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 70012, Model.IdWorkflowScheduled, 70012, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(70041, 86, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repSa\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 70127, "\"", 70165, 2);
            WriteAttributeValue("", 70132, "saChk", 70132, 5, true);
#nullable restore
#line 111 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 70137, Model.IdWorkflowScheduled, 70137, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(70166, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 70185, "\"", 70238, 3);
            WriteAttributeValue("", 70196, "CheckDay", 70196, 8, true);
#nullable restore
#line 111 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 70204, Model.IdWorkflowScheduled, 70204, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 70232, "(\'sa\')", 70232, 6, true);
            EndWriteAttribute();
            BeginContext(70239, 60, true);
            WriteLiteral("> Sa\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 113 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#nullable disable
            BeginContext(70344, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#nullable restore
#line 115 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                          // Sunday toggle, chosen by RepeatDaySuWeek: label
                                          // "day7", checkbox repSu, id "suChk" plus the schedule
                                          // id, and code 'su'. It is the last of the seven day
                                          // blocks.
                                          if (Model.RepeatDaySuWeek)
                                        {

#line default
#line hidden
#nullable disable
            BeginContext(70466, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 70547, "\"", 70584, 2);
            WriteAttributeValue("", 70552, "day7", 70552, 4, true);
#nullable restore
#line 117 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 70556, Model.IdWorkflowScheduled, 70556, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(70585, 86, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repSu\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 70671, "\"", 70709, 2);
            WriteAttributeValue("", 70676, "suChk", 70676, 5, true);
#nullable restore
#line 118 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 70681, Model.IdWorkflowScheduled, 70681, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(70710, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 70729, "\"", 70782, 3);
            WriteAttributeValue("", 70740, "CheckDay", 70740, 8, true);
#nullable restore
#line 118 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 70748, Model.IdWorkflowScheduled, 70748, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 70776, "(\'su\')", 70776, 6, true);
            EndWriteAttribute();
            BeginContext(70783, 68, true);
            WriteLiteral(" checked> Su\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 120 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
#nullable disable
            // Unselected Sunday; after it the button group and the row are closed.
            BeginContext(70983, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 71057, "\"", 71094, 2);
            WriteAttributeValue("", 71062, "day7", 71062, 4, true);
#nullable restore
#line 123 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 71066, Model.IdWorkflowScheduled, 71066, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(71095, 86, true);
            WriteLiteral(">\r\n                                                <input type=\"checkbox\" name=\"repSu\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 71181, "\"", 71219, 2);
            WriteAttributeValue("", 71186, "suChk", 71186, 5, true);
#nullable restore
#line 124 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 71191, Model.IdWorkflowScheduled, 71191, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(71220, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 71239, "\"", 71292, 3);
            WriteAttributeValue("", 71250, "CheckDay", 71250, 8, true);
#nullable restore
#line 124 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 71258, Model.IdWorkflowScheduled, 71258, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 71286, "(\'su\')", 71286, 6, true);
            EndWriteAttribute();
            BeginContext(71293, 60, true);
            WriteLiteral("> Su\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 126 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#nullable disable
            BeginContext(71396, 255, true);
            // Closes the day-toggle group and its row, then opens the start-time row, whose class
            // attribute is built next.
            WriteLiteral(@"                                    </div>
                                </div>


                            </div>
                            <br />
                            <div class=""form-inline"">


                                <div");
            EndContext();
            // A class list of seven parts. Each part after the first takes a single-space prefix,
            // but the schedule id takes an empty one, so it is glued to "form_datetimew". For
            // schedule 42 the result is "input-group input-append date form_datetimew42 dateITA
            // schedule-start-time". The picker script further down selects on that glued class.
            BeginWriteAttribute("class", " class=\"", 71651, "\"", 71759, 7);
            WriteAttributeValue("", 71659, "input-group", 71659, 11, true);
            WriteAttributeValue(" ", 71670, "input-append", 71671, 13, true);
            WriteAttributeValue(" ", 71683, "date", 71684, 5, true);
            WriteAttributeValue(" ", 71688, "form_datetimew", 71689, 15, true);
#nullable restore
#line 135 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
// Without this suffix, the picker set up for one schedule would also attach to every other
// schedule's start field on the page.
WriteAttributeValue("", 71703, Model.IdWorkflowScheduled, 71703, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 71731, "dateITA", 71732, 8, true);
            WriteAttributeValue(" ", 71739, "schedule-start-time", 71740, 20, true);
            EndWriteAttribute();
            BeginContext(71760, 21, true);
            // The trailing space in this literal and the next one are separate contexts; the next
            // literal closes the div's opening tag.
            WriteLiteral(" style=\"width:300px\" ");
            EndContext();
            BeginContext(71836, 78, true);
            WriteLiteral(">\r\n                                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(71915, 13, false);
#nullable restore
#line 136 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                     // The start row's add-on shows the langStartTime
                                                                     // text.
                                                                     Write(langStartTime);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(71928, 63, true);
            WriteLiteral("</span>\r\n                                    <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 71991, "\"", 72038, 2);
            // The start field's id is "schedule_timew" plus the schedule id, for example
            // "schedule_timew42".
            WriteAttributeValue("", 71996, "schedule_timew", 71996, 14, true);
#nullable restore
#line 137 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 72010, Model.IdWorkflowScheduled, 72010, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(72039, 52, true);
            // The form key for the start time is "schedule_time1" and carries no id suffix.
            WriteLiteral(" name=\"schedule_time1\" class=\"form-control input-sm\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 72091, "\"", 72315, 1);
#nullable restore
#line 138 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
// An unset DateTime has Year 1, so a StartWeek still at its default is replaced by the current
// server time, and the field never opens blank. Both branches format as two-digit
// day/month/four-digit year then 24-hour hour:minute with the invariant culture. The "/" and ":"
// therefore stay literal whatever the server culture is, which keeps the text in the same order as
// the picker's dd/mm/yyyy hh:ii format.
WriteAttributeValue("", 72099, Model.StartWeek.Year > 1 ? Model.StartWeek.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture) : DateTime.Now.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture), 72099, 216, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(72316, 449, true);
            // The remove and calendar add-ons sit inside the picker's container. After them, an
            // inline script starts the definition of a start-time function whose name is completed
            // with the schedule id.
            WriteLiteral(@">
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                                </div>


                                <script type=""text/javascript"">
                                            function StartTimeW");
            EndContext();
            BeginContext(72767, 25, false);
#nullable restore
#line 143 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                             // The schedule id completes the function name, so
                                             // schedule 42 gets StartTimeW42(). Defining the
                                             // function only attaches nothing; the picker is set
                                             // up when browser code calls that function.
                                             Write(Model.IdWorkflowScheduled);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(72793, 72, true);
            // The jQuery selector is the class written on the start row's container:
            // ".form_datetimew" plus the same id.
            WriteLiteral("() {\r\n                                                $(\".form_datetimew");
            EndContext();
            BeginContext(72867, 25, false);
#nullable restore
#line 144 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                               // This id must be the same one written into the
                                               // container's class above, or the selector matches
                                               // nothing and no picker appears.
                                               Write(Model.IdWorkflowScheduled);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(72893, 305, true);
            // In the datetimepicker options, "dd/mm/yyyy hh:ii" uses the plugin's tokens for a
            // 24-hour hour (hh) and minutes (ii), matching the server's value format. autoclose
            // shuts the popup after a pick, and todayBtn adds a jump-to-today button.
            WriteLiteral(@""").datetimepicker({
                                                    format: ""dd/mm/yyyy hh:ii"",
                                                    autoclose: true,
                                                    todayBtn: true,
                                                    startDate: """);
            EndContext();
            BeginContext(73199, 41, false);
#nullable restore
#line 147 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                           // startDate is the server's current time, so the
                                                           // picker will not offer earlier moments. No culture
                                                           // is passed, so the ":" here becomes the current
                                                           // culture's time separator, and the pattern is
                                                           // year-first, unlike the field value.
                                                           Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(73240, 684, true);
            // minuteStep: 10 makes the picker offer minutes in steps of ten. The markup then
            // closes the start row and opens the Stop row, whose radio group holds the three stop
            // modes.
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
#nullable restore
#line 163 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                          // "After N occurrences" starts selected only for a
                                          // positive count; null, zero or a negative count fall to
                                          // the unselected label. The same test decides below
                                          // whether the occurrence-count panel is shown.
                                          if (Model.Stop_AfterWeek != null && Model.Stop_AfterWeek > 0)
                                        {

#line default
#line hidden
#nullable disable
            BeginContext(74072, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 74153, "\"", 74202, 2);
            WriteAttributeValue("", 74158, "afterWeeklyLabel", 74158, 16, true);
#nullable restore
#line 165 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 74174, Model.IdWorkflowScheduled, 74174, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(74203, 85, true);
            // All three stop radios share name="options", so the browser treats them as one group
            // and submits the value of the checked one. The group name is not per schedule, so
            // radios of several schedules inside one form would share a group.
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 74288, "\"", 74337, 2);
            WriteAttributeValue("", 74293, "afterWeeklyCheck", 74293, 16, true);
#nullable restore
#line 166 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 74309, Model.IdWorkflowScheduled, 74309, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The handler text is "stopSelect", the schedule id and the mode, for example
            // stopSelect42('afterWeekly'). The mode string names which stop option was picked.
            BeginWriteAttribute("onchange", " onchange=\"", 74338, "\"", 74402, 3);
            WriteAttributeValue("", 74349, "stopSelect", 74349, 10, true);
#nullable restore
#line 166 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 74359, Model.IdWorkflowScheduled, 74359, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 74387, "(\'afterWeekly\')", 74387, 15, true);
            EndWriteAttribute();
            BeginContext(74403, 29, true);
            // The checked flag here plus "active" on the label make "After" the starting choice.
            WriteLiteral(" autocomplete=\"off\" checked> ");
            EndContext();
            BeginContext(74433, 9, false);
#nullable restore
#line 166 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                                                                                                                                       // langAfter labels both this radio and, further
                                                                                                                                                                                       // down, the add-on of the occurrence-count field.
                                                                                                                                                                                       Write(langAfter);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(74442, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 168 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
#nullable disable
            // Unselected "After" radio: no "active" on the label and no checked flag, with the
            // same ids and handler.
            BeginContext(74630, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 74704, "\"", 74753, 2);
            WriteAttributeValue("", 74709, "afterWeeklyLabel", 74709, 16, true);
#nullable restore
#line 170 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 74725, Model.IdWorkflowScheduled, 74725, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(74754, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 74839, "\"", 74888, 2);
            WriteAttributeValue("", 74844, "afterWeeklyCheck", 74844, 16, true);
#nullable restore
#line 171 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 74860, Model.IdWorkflowScheduled, 74860, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 74889, "\"", 74953, 3);
            WriteAttributeValue("", 74900, "stopSelect", 74900, 10, true);
#nullable restore
#line 171 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 74910, Model.IdWorkflowScheduled, 74910, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 74938, "(\'afterWeekly\')", 74938, 15, true);
            EndWriteAttribute();
            BeginContext(74954, 21, true);
            WriteLiteral(" autocomplete=\"off\"> ");
            EndContext();
            BeginContext(74976, 9, false);
#nullable restore
#line 171 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                                                                                                                         Write(langAfter);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(74985, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 173 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#nullable disable
            BeginContext(75084, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#nullable restore
#line 175 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                          // "On date" starts selected whenever a stop date is
                                          // stored, whatever its value. The date panel below is
                                          // shown on the same test.
                                          if (Model.Stop_onWeek != null)
                                        {

#line default
#line hidden
#nullable disable
            BeginContext(75203, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 75284, "\"", 75334, 2);
            WriteAttributeValue("", 75289, "onDateWeeklyLabel", 75289, 17, true);
#nullable restore
#line 177 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 75306, Model.IdWorkflowScheduled, 75306, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(75335, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 75420, "\"", 75470, 2);
            WriteAttributeValue("", 75425, "onDateWeeklyCheck", 75425, 17, true);
#nullable restore
#line 178 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 75442, Model.IdWorkflowScheduled, 75442, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 75471, "\"", 75536, 3);
            WriteAttributeValue("", 75482, "stopSelect", 75482, 10, true);
#nullable restore
#line 178 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 75492, Model.IdWorkflowScheduled, 75492, 28, false);

#line default
#line hidden
#nullable disable
            // The mode string 'onDateWeekly' is what the browser-side stopSelect handler receives
            // for this radio.
            WriteAttributeValue("", 75520, "(\'onDateWeekly\')", 75520, 16, true);
            EndWriteAttribute();
            BeginContext(75537, 28, true);
            WriteLiteral(" autocomplete=\"off\" checked>");
            EndContext();
            BeginContext(75566, 10, false);
#nullable restore
#line 178 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                                                                                                                                              Write(langOnDate);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(75576, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 180 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
#nullable disable
            // Unselected "On date" radio, with the same ids, name and handler as the selected
            // branch.
            BeginContext(75764, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 75838, "\"", 75888, 2);
            WriteAttributeValue("", 75843, "onDateWeeklyLabel", 75843, 17, true);
#nullable restore
#line 182 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 75860, Model.IdWorkflowScheduled, 75860, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(75889, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 75974, "\"", 76024, 2);
            WriteAttributeValue("", 75979, "onDateWeeklyCheck", 75979, 17, true);
#nullable restore
#line 183 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 75996, Model.IdWorkflowScheduled, 75996, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 76025, "\"", 76090, 3);
            WriteAttributeValue("", 76036, "stopSelect", 76036, 10, true);
#nullable restore
#line 183 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 76046, Model.IdWorkflowScheduled, 76046, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 76074, "(\'onDateWeekly\')", 76074, 16, true);
            EndWriteAttribute();
            BeginContext(76091, 20, true);
            WriteLiteral(" autocomplete=\"off\">");
            EndContext();
            BeginContext(76112, 10, false);
#nullable restore
#line 183 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                                                                                                                           Write(langOnDate);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(76122, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 185 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 186 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                             // Only a stored true selects "Never"; null and false
                                             // both give the plain label. The three stop tests are
                                             // separate, so the starting selection follows
                                             // whichever fields the model has set.
                                             if (Model.Stop_neverWeek != null && Model.Stop_neverWeek.Value)
                                        {

#line default
#line hidden
#nullable disable
            BeginContext(76371, 81, true);
            WriteLiteral("                                            <label class=\"btn btn-success active\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 76452, "\"", 76501, 2);
            WriteAttributeValue("", 76457, "neverWeeklyLabel", 76457, 16, true);
#nullable restore
#line 188 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 76473, Model.IdWorkflowScheduled, 76473, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(76502, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 76587, "\"", 76636, 2);
            WriteAttributeValue("", 76592, "neverWeeklyCheck", 76592, 16, true);
#nullable restore
#line 189 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 76608, Model.IdWorkflowScheduled, 76608, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(76637, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 76656, "\"", 76720, 3);
            WriteAttributeValue("", 76667, "stopSelect", 76667, 10, true);
#nullable restore
#line 189 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 76677, Model.IdWorkflowScheduled, 76677, 28, false);

#line default
#line hidden
#nullable disable
            // The mode string 'neverWeekly' completes the set of three passed to stopSelect.
            WriteAttributeValue("", 76705, "(\'neverWeekly\')", 76705, 15, true);
            EndWriteAttribute();
            BeginContext(76721, 10, true);
            WriteLiteral(" checked> ");
            EndContext();
            BeginContext(76732, 9, false);
#nullable restore
#line 189 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                                                                                                                                           Write(langNever);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(76741, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 191 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
#nullable disable
            // Unselected "Never" radio. Its label text has only a space before it, because
            // autocomplete sits in a separate context.
            BeginContext(76929, 74, true);
            WriteLiteral("                                            <label class=\"btn btn-success\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 77003, "\"", 77052, 2);
            WriteAttributeValue("", 77008, "neverWeeklyLabel", 77008, 16, true);
#nullable restore
#line 193 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 77024, Model.IdWorkflowScheduled, 77024, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(77053, 85, true);
            WriteLiteral(">\r\n                                                <input type=\"radio\" name=\"options\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 77138, "\"", 77187, 2);
            WriteAttributeValue("", 77143, "neverWeeklyCheck", 77143, 16, true);
#nullable restore
#line 194 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 77159, Model.IdWorkflowScheduled, 77159, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(77188, 19, true);
            WriteLiteral(" autocomplete=\"off\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 77207, "\"", 77271, 3);
            WriteAttributeValue("", 77218, "stopSelect", 77218, 10, true);
#nullable restore
#line 194 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 77228, Model.IdWorkflowScheduled, 77228, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 77256, "(\'neverWeekly\')", 77256, 15, true);
            EndWriteAttribute();
            BeginContext(77272, 2, true);
            WriteLiteral("> ");
            EndContext();
            BeginContext(77275, 9, false);
#nullable restore
#line 194 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                                                                                                                        Write(langNever);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(77284, 56, true);
            WriteLiteral("\r\n                                            </label>\r\n");
            EndContext();
#nullable restore
#line 196 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                        }

#line default
#line hidden
#nullable disable
            // Closes the stop group and opens the occurrence-count panel, whose id and visibility
            // are set next.
            BeginContext(77383, 142, true);
            WriteLiteral("                                    </div>\r\n                                </div>\r\n\r\n                                <div class=\"form-inline\"");
            EndContext();
            // The panel id "displayDayAfterWeek" plus the schedule id gives the browser a handle
            // for showing or hiding the panel when the stop mode changes.
            BeginWriteAttribute("id", " id=\"", 77525, "\"", 77577, 2);
            WriteAttributeValue("", 77530, "displayDayAfterWeek", 77530, 19, true);
#nullable restore
#line 199 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 77549, Model.IdWorkflowScheduled, 77549, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("style", " style=\"", 77578, "\"", 77663, 1);
#nullable restore
#line 199 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
// This is the same positive-count test used for the "After" radio, so the panel is visible exactly
// when that radio starts selected. Otherwise display:none hides it. The empty string in the
// visible case still writes style="".
WriteAttributeValue("", 77586, Model.Stop_AfterWeek != null && Model.Stop_AfterWeek > 0 ? "" : "display:none", 77586, 77, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(77664, 211, true);
            WriteLiteral(">\r\n                                    <br />\r\n\r\n                                    <div class=\"input-group\" style=\"width:300px\">\r\n                                        <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(77876, 9, false);
#nullable restore
#line 202 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                         Write(langAfter);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(77885, 77, true);
            // The count field accepts zero or more on the browser side.
            WriteLiteral("</span>\r\n                                        <input type=\"number\" min=\"0\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 77962, "\"", 78001, 2);
            WriteAttributeValue("", 77967, "afterw", 77967, 6, true);
#nullable restore
#line 203 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 77973, Model.IdWorkflowScheduled, 77973, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(78002, 43, true);
            // The posted key is "after", again without the schedule id.
            WriteLiteral(" class=\"form-control input-sm\" name=\"after\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 78045, "\"", 78114, 1);
#nullable restore
#line 203 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
// A null count is shown as 0. A stored 5 shows as 5, and the panel stays hidden for 0.
WriteAttributeValue("", 78053, Model.Stop_AfterWeek != null ? Model.Stop_AfterWeek : 0, 78053, 61, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(78115, 250, true);
            // Fixed "occurrence(s)" unit text ends the count row, then the stop-date panel opens.
            WriteLiteral(@" />
                                        <span class=""input-group-addon add-on"">occurrence(s)</span>
                                    </div>
                                </div>


                                <div class=""form-inline""");
            EndContext();
            // The panel id "displayDayStopOnWeek" plus the schedule id, shown only when the "On
            // date" radio starts selected.
            BeginWriteAttribute("id", " id=\"", 78365, "\"", 78418, 2);
            WriteAttributeValue("", 78370, "displayDayStopOnWeek", 78370, 20, true);
#nullable restore
#line 207 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 78390, Model.IdWorkflowScheduled, 78390, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("style", " style=\"", 78419, "\"", 78474, 1);
#nullable restore
#line 207 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
// Visible exactly when a stop date exists, matching the "On date" radio test.
WriteAttributeValue("", 78427, Model.Stop_onWeek != null ? "" : "display:none", 78427, 47, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(78475, 89, true);
            WriteLiteral(">\r\n                                    <br />\r\n\r\n                                    <div");
            EndContext();
            // Six class parts. "input-append" has a two-space prefix, and the schedule id is glued
            // to "form_datetime_onw" with no space. For schedule 42 that gives
            // "form_datetime_onw42", the hook for the second picker script.
            BeginWriteAttribute("class", " class=\"", 78564, "\"", 78656, 6);
            WriteAttributeValue("", 78572, "input-group", 78572, 11, true);
            WriteAttributeValue("  ", 78583, "input-append", 78585, 14, true);
            WriteAttributeValue(" ", 78597, "date", 78598, 5, true);
            WriteAttributeValue(" ", 78602, "form_datetime_onw", 78603, 18, true);
#nullable restore
#line 209 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 78620, Model.IdWorkflowScheduled, 78620, 28, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 78648, "dateITA", 78649, 8, true);
            EndWriteAttribute();
            BeginContext(78657, 21, true);
            WriteLiteral(" style=\"width:300px\" ");
            EndContext();
            BeginContext(78730, 156, true);
            // The "Stop on" add-on text is fixed English, not one of the lang* labels.
            WriteLiteral(">\r\n                                        <span class=\"input-group-addon add-on\">Stop on</span>\r\n                                        <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 78886, "\"", 78936, 2);
            // The stop-date field id is "schedule_time_onw" plus the schedule id.
            WriteAttributeValue("", 78891, "schedule_time_onw", 78891, 17, true);
#nullable restore
#line 211 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 78908, Model.IdWorkflowScheduled, 78908, 28, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(78937, 1, true);
            // A lone space between the id and the name attributes keeps them separated in the tag.
            WriteLiteral(" ");
            EndContext();
            BeginContext(78990, 54, true);
            // The stop date posts under "schedule_time_on".
            WriteLiteral(" name=\"schedule_time_on\" class=\"form-control input-sm\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 79044, "\"", 79191, 1);
#nullable restore
#line 212 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
// A stored stop date is formatted like the start time, day/month/year hour:minute in the invariant
// culture. With none the field gets value="" and stays empty, unlike the start field, which falls
// back to now.
WriteAttributeValue("", 79052, Model.Stop_onWeek.HasValue ? Model.Stop_onWeek.Value.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture) : "", 79052, 139, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(79192, 460, true);
            WriteLiteral(@">
                                        <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                                        <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                                    </div>

                                    <script type=""text/javascript"">
                                            function stopOnW");
            EndContext();
            BeginContext(79654, 25, false);
#nullable restore
#line 217 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                             // This names the stop-date picker function, for
                                             // example stopOnW42(). Like the start-time one, it
                                             // only attaches the picker when browser code calls
                                             // it.
                                             Write(Model.IdWorkflowScheduled);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(79680, 75, true);
            WriteLiteral("() {\r\n                                                $(\".form_datetime_onw");
            EndContext();
            BeginContext(79757, 25, false);
#nullable restore
#line 218 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                  // The selector must be the same ".form_datetime_onw"
                                                  // plus id class that was written on the stop-date
                                                  // container.
                                                  Write(Model.IdWorkflowScheduled);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(79783, 305, true);
            // Same picker options as the start field, so both fields read and write the same text
            // format.
            WriteLiteral(@""").datetimepicker({
                                                    format: ""dd/mm/yyyy hh:ii"",
                                                    autoclose: true,
                                                    todayBtn: true,
                                                    startDate: """);
            EndContext();
            BeginContext(80089, 41, false);
#nullable restore
#line 221 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                           // The stop-date picker also refuses moments before
                                                           // the server's current time when the page was
                                                           // rendered, with the same culture-dependent ":" as
                                                           // before.
                                                           Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(80130, 412, true);
            // After the script, a hidden dailyTspId field carries the schedule id, so the posted
            // form says which schedule the values belong to.
            WriteLiteral(@""",
                                                    minuteStep: 10,
                                                    pickerPosition: ""top-left""
                                                });
                                            }
                                    </script>
                                </div>

                                <input type=""hidden"" name=""dailyTspId""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 80542, "\"", 80576, 1);
#nullable restore
#line 226 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
// This is the same IdWorkflowScheduled used as the suffix on every id above.
WriteAttributeValue("", 80550, Model.IdWorkflowScheduled, 80550, 26, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(80577, 188, true);
            // The submit button; data-loading-text is the text Bootstrap's button loading state
            // shows while busy.
            WriteLiteral(" />\r\n                            </div>\r\n\r\n                        </div>\r\n                        <button type=\"submit\" class=\"btn btn-primary btn-success\" data-loading-text=\"Loading...\">");
            EndContext();
            BeginContext(80766, 8, false);
#nullable restore
#line 229 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
                                                                                                             // langSave is HTML-encoded on output, like the other
                                                                                                             // labels.
                                                                                                             Write(langSave);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(80774, 73, true);
            // A second hidden dailyTspId with the same value, outside the panel. If both fields
            // sit in one form, the id is posted twice under one key.
            WriteLiteral("</button>\r\n                        <input type=\"hidden\" name=\"dailyTspId\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 80847, "\"", 80881, 1);
#nullable restore
#line 230 "D:\gitlab\flowstergitlabrep\Flowster.WebServices\RALVIDOR.Flowster.Document\Views\TaskScheduled\ModalScheduled.cshtml"
WriteAttributeValue("", 80855, Model.IdWorkflowScheduled, 80855, 26, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(80882, 25, true);
            // Closes the tag and ends with a newline and indentation, so the markup that follows
            // stays aligned.
            WriteLiteral(" />\r\n                    ");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
