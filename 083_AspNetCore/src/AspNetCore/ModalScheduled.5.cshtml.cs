/*
 * Renders the scheduling panel of a task form. Server-side C# first picks English or German label
 * strings from the request's culture cookie. It then writes a style block, one client script and
 * six frequency zones (minutely, hourly, daily, weekly, monthly, yearly); each zone holds a repeat
 * interval, a start-time picker and a Never/After/On-date stop choice. In the browser,
 * repeatSelectChange hides every zone and shows one, recording the choice in hidden inputs, while
 * stopSelect switches a zone's stop panels and the hidden stopNever flag. Two ViewData booleans
 * decide whether the share-with-all-users toggle is shown and whether it starts ticked.
 */
#pragma checksum "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "7bb055506c6e94bd72bdabea48e86972d8562ef596b40005c7592735a8460fbd"
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Newtonsoft.Json;
    #line 16 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
    using System.Web;
    #line 13 "E:\LifeCycleClient\_new_BPM_FlowsterAPI\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#line 14 "E:\LifeCycleClient\_new_BPM_FlowsterAPI\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Configuration;

#line default
#line hidden
    #line 1 "E:\LifeCycleClient\_new_BPM_FlowsterAPI\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
    #line 2 "E:\LifeCycleClient\_new_BPM_FlowsterAPI\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 4 "E:\LifeCycleClient\_new_BPM_FlowsterAPI\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Models;

#line default
#line hidden
    #line 7 "E:\LifeCycleClient\_new_BPM_FlowsterAPI\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 8 "E:\LifeCycleClient\_new_BPM_FlowsterAPI\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"
using System.Net.Http.Headers;

#line default
#line hidden
    #line 9 "E:\LifeCycleClient\_new_BPM_FlowsterAPI\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"
using Microsoft.Net.Http.Headers;

#line default
#line hidden
    #line 10 "E:\LifeCycleClient\_new_BPM_FlowsterAPI\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 11 "E:\LifeCycleClient\_new_BPM_FlowsterAPI\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"

#line default
#line hidden
    /// <summary>
    /// Each attribute records a SHA-256 digest together with the app-relative path of one source
    /// file, one for the view and one for the imports file. Hosting can compare these digests
    /// against the current sources to tell whether the compiled page still matches them. The digest
    /// strings are opaque values and nothing in this class reads them.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"7bb055506c6e94bd72bdabea48e86972d8562ef596b40005c7592735a8460fbd", @"/Views/Tasks/ModalScheduled.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_ModalScheduled : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in one pass. Literal markup goes out through WriteLiteral without
        /// encoding, and every label variable goes out through Write, which HTML-encodes it. Each
        /// BeginContext(position, length, isLiteral) and EndContext pair brackets one piece of
        /// output with its offset and length in the source view; for example, BeginContext(71, 2,
        /// true) marks the two-character line break at offset 71. These pairs feed diagnostics only
        /// and leave the markup unchanged. The body contains no await, so the returned Task is
        /// already complete when the method returns.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(71, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 1 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
 
    // Takes the current request from the injected accessor. The request is used once, to read the
    // culture cookie below. RazorInject properties are resolved from the service container before
    // ExecuteAsync runs, so the accessor has to be registered as a service for this page to
    // activate at all.
    var context = this.HttpContextAccessor.HttpContext;

#line default
#line hidden
            BeginContext(194, 2, true);
            WriteLiteral("\r\n");
            EndContext();

    // The cookie indexer returns null when the request has no _culture cookie. Null simply fails
    // both culture comparisons further down, so such a request gets every English label and no
    // German picker names.
    var _culture = context.Request.Cookies["_culture"];

    // Every label starts out in English and is overwritten only inside the German branch below. A
    // request with any other cookie value, or with no cookie, renders these exact strings. The
    // labels are locals of ExecuteAsync, so all the Write calls further down the page can reach
    // them.
    string _lbSchMinutely = "Minutely";
    string _lbSchHourly = "Hourly";
    string _lbSchDaily = "Daily";
    string _lbSchWeekly = "Weekly";
    string _lbSchMonthly = "Monthly";
    string _lbSchYearly = "Yearly";
    string _lbSchAllUsers = "View by all users";

    // _lbSchRe is the prefix shown before each zone's interval textbox, and the unit label that
    // follows depends on the zone. In English the minutely zone therefore reads "Repeat every [5]
    // Minute(s)" and the daily zone reads "Repeat every [2] day(s)".
    string _lbSchRe = "Repeat every";
    string _lbSchMinut = "Minute(s)";
    string _lbSchDay = "day(s)";
    string _lbSchWeek = "week(s)";
    string _lbSchMonth = "month(s)";
    string _lbSchYear = "year(s)";
    string _lbSchHour = "hour(s)";
    // These labels head the start picker, the Stop choice group, and the After and Stop-on panels
    // of every zone. Each is written several times further down: once per zone, and twice per zone
    // for _lbAfter.
    string _lbStartTime = "Start Time";
    string _lbAfter = "After";
    string _lbOnDate = "On Date";
    string _lbNever = "Never";
    string _lbSave = "Save";
    string _lbStopOn = "Stop on";
    string _lbStop = "Stop";
    string _lbOcc = "Occurrence(s)";
    string _lbTimeRan = "Time Range";

    // This is an exact, case-sensitive comparison against the whole cookie value, which is in the
    // c=...|uic=... form used by ASP.NET Core's cookie culture provider. "c=de-DE|uic=de-DE"
    // switches to German. "c=de-DE|uic=en-US", "c=de-de|uic=de-de" or any other value keeps every
    // English label.
    if (_culture == "c=de-DE|uic=de-DE")
    {
        // German replacements for the labels. Each of the twenty-three variables declared above is
        // reassigned here, so a German request never mixes languages across the labels. Several
        // German unit strings carry the repeat verb themselves because the German prefix is only
        // "Alle"; the minutely zone then reads "Alle [5] Minuten wiederholen".
        _lbSchMinutely = "Minütlich";
        _lbSchHourly = "Stündlich";
        _lbSchDaily = "Täglich";
        _lbSchWeekly = "Wöchentlich";
        _lbSchMonthly = "Monatlich";
        _lbSchYearly = "Jährlich";
        _lbSchAllUsers = "Sichtbar für alle Nutzer meiner Sicherheitsgruppe";
        _lbSchRe = "Alle";
        _lbSchMinut = "Minuten wiederholen";
        _lbSchDay = "Tage wiederholen";
        _lbSchWeek = "Woche wiederholen";
        _lbSchMonth = "Monate wiederholen";
        _lbSchYear = "Jahre wiederholen";
        _lbSchHour = "Stunde wiederholen";
        _lbStartTime = "Ausführungszeit";
        _lbAfter = "Nach";
        _lbOnDate = "zum Datum";
        _lbNever = "Nie";
        _lbSave = "Speichern";
        _lbStopOn = "Aufhören";
        _lbOcc = "Workommen";
        _lbStop = "Anhalten";
        _lbTimeRan = "Zeitspanne";
    }

            // Opens the output with a style block and then a script tag that stays open, so the C#
            // branch below writes straight into that script. The .tooltip-inner rule fixes the
            // width of every Bootstrap tooltip on the page at 350px, which includes the tooltip on
            // the minute repeat box. .divider-vertical draws a floated 30px grey line.
            BeginContext(2102, 499, true);
            WriteLiteral(@"
<style type=""text/css"">

    .tooltip-inner {
        max-width: 350px;
        /* If max-width does not work, try using width instead */
        width: 350px;
    }

    .divider-vertical {
        height: 30px; /* any height */
        border-left: 1px solid gray; /* right or left is the same */
        float: left; /* so BS grid doesn't break */
        opacity: 0.5; /* optional */
        margin: 0 15px; /* optional */
    }
</style>


<script type=""text/javascript"">

");
            EndContext();
#line 154 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
          
            // Repeats the culture test inside the open script block, so the German picker
            // vocabulary reaches the browser only for a German request. English requests skip
            // straight to the shared script that follows.
            if (_culture == "c=de-DE|uic=de-DE")
            {
            
#line default
#line hidden
            // Overwrites the picker library's 'en' entry instead of adding a separate German one.
            // None of the datetimepicker(...) calls in this page passes a language option, so all
            // of them end up showing German day names, month names and Today/Clear buttons. The
            // format "dd/mm/yyyy hh:ii" is passed at each setup call. This assignment is written
            // ahead of every setup call, so those calls run after the override.
            BeginContext(2689, 1042, true);
            WriteLiteral(@"
                    $.fn.datetimepicker.dates['en'] = {
                        days: [""Sonntag"", ""Montag"", ""Dienstag"", ""Mittwoch"", ""Donnerstag"", ""Freitag"", ""Samstag"", ""Sonntag""],
                        daysShort: [""Son"", ""Mon"", ""Die"", ""Mit"", ""Don"", ""Fre"", ""Sam"", ""Son""],
                        daysMin: [""So"", ""Mo"", ""Di"", ""Mi"", ""Do"", ""Fr"", ""Sa"", ""So""],
                        months: [""Januar"", ""Februar"", ""März"", ""April"", ""Mai"", ""Juni"", ""Juli"", ""August"", ""September"", ""Oktober"", ""November"", ""Dezember""],
                        monthsShort: [""Jan"", ""Feb"", ""Mär"", ""Apr"", ""Mai"", ""Jun"", ""Jul"", ""Aug"", ""Sep"", ""Okt"", ""Nov"", ""Dez""],
                        today: ""Heute"",
                        clear: ""Löschen"",
                        format: ""mm/dd/yyyy"",
                        titleFormat: ""MM yyyy"", /* Leverages same syntax as 'format' */
                        weekStart: 0,
                        meridiem: [""am"", ""pm""],
                        suffix: [""st"", ""nd"", ""rd"", ""th""]
                };");
            WriteLiteral("\r\n                ");
            EndContext();
#line 169 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
            }

#line default
#line hidden
            // The shared client script, 24836 characters long, is written as a run of consecutive
            // WriteLiteral calls. Several of the boundaries between those calls fall in the middle
            // of a word, for example "hourly" then "Zone", but the pieces are written back to
            // back, so the browser receives one continuous script. An edit to any piece must keep
            // the JavaScript quoting intact across those boundaries.
            BeginContext(3749, 24836, true);
            // The tooltip call targets text inputs named repeatMinute and shows them on focus,
            // displaying the title written from Tasks.ScheduleTitle further down.
            // repeatSelectChange(selection) runs from each frequency radio's onchange. It first
            // empties the four inputs named schedule_time1, which are, in document order, the
            // daily, weekly, monthly and yearly start fields; indexing [3] requires all four to
            // exist. It also empties all six repeat boxes.
            WriteLiteral(@"
    $('input[type=text][name=repeatMinute]').tooltip({ /*or use any other selector, class, ID*/
      placement: ""right"",
        trigger: ""focus""
    });
    function repeatSelectChange(selection) {
        document.getElementsByName('schedule_time1')[0].value = """";
        document.getElementsByName('schedule_time1')[1].value = """";
        document.getElementsByName('schedule_time1')[2].value = """";
        document.getElementsByName('schedule_time1')[3].value = """";


        $(""#repeatMinute"").val("""");
        $(""#repeatHour"").val("""");
        $(""#repeatDay"").val("""");
        $(""#repeatWeek"").val("""");
        $(""#repeatMonth"").val("""");
        $(""#repeatYear"").val("""");

        document.getElementById(""yearlyZone"").style.display = ""none"";
        document.getElementById(""monthlyZone"").style.display = ""none"";
        document.getElementById(""weeklyZone"").style.display = ""none"";
        document.getElementById(""dailyZone"").style.display = ""none"";
        document.getElementById(""hourly");
            // Every zone and every After/Stop-on panel is hidden here, not only the panels of the
            // previously active zone. Because of that, the handler needs no memory of which
            // frequency was showing before; the branch below just reveals one zone.
            WriteLiteral(@"Zone"").style.display = ""none"";
        document.getElementById(""minutelyZone"").style.display = ""none"";


        document.getElementById(""displayMinuteAfter"").style.display = ""none"";
        document.getElementById(""displayMinuteStopOn"").style.display = ""none"";

        document.getElementById(""displayHourAfter"").style.display = ""none"";
        document.getElementById(""displayHourStopOn"").style.display = ""none"";

        document.getElementById(""displayDayAfter"").style.display = ""none"";
        document.getElementById(""displayDayStopOn"").style.display = ""none"";

        document.getElementById(""displayDayAfterWeek"").style.display = ""none"";
        document.getElementById(""displayDayStopOnWeek"").style.display = ""none"";

        document.getElementById(""displayMonthAfter"").style.display = ""none"";
        document.getElementById(""displayMonthStopOn"").style.display = ""none"";

        document.getElementById(""displayYearAfter"").style.display = ""none"";
        document.getElementById(""displayYea");
            // Puts the minutely, hourly, daily, monthly and yearly stop choices back to Never. In
            // each of those zones the Never label gains Bootstrap's active class, and the After
            // and On-date labels lose it.
            WriteLiteral(@"rStopOn"").style.display = ""none"";


        $(""#afterMinutelyLabel"").removeClass(""active"");
        $(""#onDateMinutelyLabel"").removeClass(""active"");
        $(""#neverMinutelyLabel"").addClass(""active"");

        $(""#afterHourlyLabel"").removeClass(""active"");
        $(""#onDateHourlyLabel"").removeClass(""active"");
        $(""#neverHourlyLabel"").addClass(""active"");

        $(""#afterDailyLabel"").removeClass(""active"");
        $(""#onDateDailyLabel"").removeClass(""active"");
        $(""#neverDailyLabel"").addClass(""active"");


        $(""#afterMonthlyLabel"").removeClass(""active"");
        $(""#onDateMonthlyLabel"").removeClass(""active"");
        $(""#neverMonthlyLabel"").addClass(""active"");


        $(""#afterYearlyLabel"").removeClass(""active"");
        $(""#onDateYearlyLabel"").removeClass(""active"");
        $(""#neverYearlyLabel"").addClass(""active"");


        $(""#afterMinutelyCheck"").attr(""checked"", false);
        $(""#onDateMinutelyCheck"").attr(""checked"", false);
        $(""#neverMinutelyCheck""");
            // The radios' checked state is tracked through the attribute, not the property.
            // stopSelect and CheckDay read that state back with attr('checked'), so these resets
            // are what those toggles see the next time they run. Right after the resets, the
            // hidden default start time is read once, and the selection is stored in
            // repetitiveScheduleTypeTab.
            WriteLiteral(@").attr(""checked"", true);

        $(""#afterHourlyCheck"").attr(""checked"", false);
        $(""#onDateHourlyCheck"").attr(""checked"", false);
        $(""#neverHourlyCheck"").attr(""checked"", true);

        $(""#afterDailyCheck"").attr(""checked"", false);
        $(""#onDateDailyCheck"").attr(""checked"", false);
        $(""#neverDailyCheck"").attr(""checked"", true);


        $(""#afterMonthlyCheck"").attr(""checked"", false);
        $(""#onDateMonthlyCheck"").attr(""checked"", false);
        $(""#neverMonthlyCheck"").attr(""checked"", true);


        $(""#afterYearlyCheck"").attr(""checked"", false);
        $(""#onDateYearlyCheck"").attr(""checked"", false);
        $(""#neverYearlyCheck"").attr(""checked"", true);


        $(""#afterWeeklyCheck"").attr(""checked"", false);
        $(""#onDateWeeklyCheck"").attr(""checked"", false);
        $(""#neverWeeklyCheck"").attr(""checked"", true);


        var defaultStartTimeValue = $(""#defaultScheduleStartTime"").val();
        $(""#repetitiveScheduleTypeTab"").val(selection);

    ");
            // Each of the six ifs tests a different name, so at most one branch runs; an unknown
            // selection leaves everything hidden. The matching branch shows its zone, stores the
            // name in selectedOccurrence and blanks the start fields of the other zones. It then
            // copies the default start time into its own start field when the trimmed value is
            // non-empty. For example, with 'hourly' and a default present, #schedule_time_hour
            // gets the default and the other five start fields end up blank.
            WriteLiteral(@"    if (selection == ""minutely"") {

            document.getElementById(""minutelyZone"").style.display = ""block"";
            document.getElementById(""selectedOccurrence"").value = ""minutely"";

            $(""#schedule_time_hour"").val("""");
            $(""#schedule_time1"").val("""");
            $(""#schedule_time_on2"").val("""");
            $(""#schedule_time_on_3"").val("""");
            $(""#schedule_time_on_4"").val("""");

            if (defaultStartTimeValue.trim() != """") {
                $(""#schedule_time_minute"").val(defaultStartTimeValue);
            }
        }

        if (selection == ""hourly"") {
            document.getElementById(""hourlyZone"").style.display = ""block"";
            document.getElementById(""selectedOccurrence"").value = ""hourly"";

            $(""#schedule_time_minute"").val("""");
            $(""#schedule_time1"").val("""");
            $(""#schedule_time_on2"").val("""");
            $(""#schedule_time_on_3"").val("""");
            $(""#schedule_time_on_4"").val("""");

            i");
            // The daily start field is #schedule_time1, the one input among the four named
            // schedule_time1 whose id matches that name. It was already emptied by the reset at
            // the top, so it holds a value afterwards only if the default start time is copied
            // into it.
            WriteLiteral(@"f (defaultStartTimeValue.trim() != """") {
                $(""#schedule_time_hour"").val(defaultStartTimeValue);
            }
        }


        if (selection == ""daily"") {
            document.getElementById(""dailyZone"").style.display = ""block"";
            document.getElementById(""selectedOccurrence"").value = ""daily"";

            $(""#schedule_time_hour"").val("""");
            $(""#schedule_time_minute"").val("""");
            $(""#schedule_time_on2"").val("""");
            $(""#schedule_time_on_3"").val("""");
            $(""#schedule_time_on_4"").val("""");

            if (defaultStartTimeValue.trim() != """") {
                $(""#schedule_time1"").val(defaultStartTimeValue);
            }
        }

        if (selection == ""weekly"") {
            document.getElementById(""weeklyZone"").style.display = ""block"";
            document.getElementById(""selectedOccurrence"").value = ""weekly"";

            $(""#schedule_time_hour"").val("""");
            $(""#schedule_time_minute"").val("""");
            $(""#");
            // The weekly, monthly and yearly start fields have the ids schedule_time_on2,
            // schedule_time_on_3 and schedule_time_on_4, but all of them post under the name
            // schedule_time1. The form therefore submits four values under that one name. Blanking
            // the unused ones, as these branches and the reset at the top do, leaves only the
            // visible zone's start time non-empty.
            WriteLiteral(@"schedule_time_on_3"").val("""");
            $(""#schedule_time_on_4"").val("""");

            if (defaultStartTimeValue.trim() != """") {
                $(""#schedule_time_on2"").val(defaultStartTimeValue);
            }
        }


        if (selection == ""monthly"") {
            document.getElementById(""monthlyZone"").style.display = ""block"";
            document.getElementById(""selectedOccurrence"").value = ""monthly"";

            $(""#schedule_time_on2"").val("""");
            $(""#schedule_time1"").val("""");
            $(""#schedule_time_hour"").val("""");
            $(""#schedule_time_minute"").val("""");
            $(""#schedule_time_on_4"").val("""");

            if (defaultStartTimeValue.trim() != """") {
                $(""#schedule_time_on_3"").val(defaultStartTimeValue);
            }
        }

        if (selection == ""yearly"") {
            document.getElementById(""yearlyZone"").style.display = ""block"";
            document.getElementById(""selectedOccurrence"").value = ""yearly"";

            $(");
            // loadInfoModal(workflowID) requests /Tasks/InfoModal for one task with an
            // asynchronous GET. cache:false makes jQuery append a timestamp parameter, so the
            // browser never reuses a stored response. On success the returned HTML replaces the
            // contents of #modal_container, which is then shown as a Bootstrap modal. No error
            // handler is set, so a failed request leaves the container as it was. clearTabs() runs
            // first, and the call throws a ReferenceError before any request is sent if no such
            // function exists.
            WriteLiteral(@"""#schedule_time_on2"").val("""");
            $(""#schedule_time1"").val("""");
            $(""#schedule_time_hour"").val("""");
            $(""#schedule_time_minute"").val("""");

            if (defaultStartTimeValue.trim() != """") {
                $(""#schedule_time_on_4"").val(defaultStartTimeValue);
            }

        }

    }
    function loadInfoModal(workflowID) {
        clearTabs();

        $.ajax({
            url: '/Tasks/InfoModal?taskID=' + workflowID,
            async: true,
            cache:false,
            success: function (data) {
                $('#modal_container').html('').append($(data));
                $('#modal_container').modal(""show"");
            }
        });
    }

    //validate the start and stop time
    function validateStartTimeAndStopOn(startTimeValue, stopOnTimeControl) {
        var momentStart = startTimeValue.toDate(""dd/mm/yyyy hh:ii"");
        var stopOnTimeValue = $(stopOnTimeControl).val();
        var momentStop = stopOnTimeValue.toDate(""dd");
            // validateStartTimeAndStopOn parses the start text and the stop control's text with
            // toDate("dd/mm/yyyy hh:ii"), the same pattern the pickers use, and compares their
            // millisecond values. Only a stop strictly earlier than the start is rejected: the
            // stop field is blanked and an alert shows the start value. A start of 12:30 and a
            // stop of 12:00 on the same day clears the stop, while equal times pass. stopSelect
            // starts right after and first removes the checked attribute from the daily, monthly
            // and yearly stop radios.
            WriteLiteral("/mm/yyyy hh:ii\");\r\n        if (momentStart.getTime() > momentStop.getTime()) {\r\n            $(stopOnTimeControl).val(\"\");\r\n            alert(\"Please choose a date time value bigger than the start value - \" + startTimeValue);\r\n        }\r\n    }\r\n\r\n    function stopSelect(selection) {\r\n\r\n        $(\"#afterDailyCheck\").attr(\"checked\", false);\r\n        $(\"#onDateDailyCheck\").attr(\"checked\", false);\r\n        $(\"#neverDailyCheck\").attr(\"checked\", false);\r\n\r\n\r\n        $(\"#afterMonthlyCheck\").attr(\"checked\", false);\r\n        $(\"#onDateMonthlyCheck\").attr(\"checked\", false);\r\n        $(\"#neverMonthlyCheck\").attr(\"checked\", false);\r\n\r\n\r\n        $(\"#afterYearlyCheck\").attr(\"checked\", false);\r\n        $(\"#onDateYearlyCheck\").attr(\"checked\", false);\r\n        $(\"#neverYearlyCheck\").attr(\"checked\", false);\r\n\r\n\r\n\r\n\r\n\r\n        if (selection == \"neverMinutely\") {\r\n            document.getElementById(\"displayMinuteAfter\").style.display = \"none\";\r\n            document.getElementById(\"displayMinuteStopOn\").style.display = \"none\";\r\n\r");
            // Minutely, hourly and daily names share one if/else-if chain, and weekly, monthly and
            // yearly each have a chain of their own further down. Any single name therefore runs
            // at most one branch. A never choice hides both stop panels of its zone and clears the
            // After count. stopNever is assigned 'on' after the if/else, so it ends at 'on'
            // whatever the radio's previous state was.
            WriteLiteral("\n            if ($(\"#neverMinutelyCheck\").attr(\"checked\")) {\r\n                $(\"#neverMinutelyCheck\").attr(\"checked\", false);\r\n                document.getElementById(\"stopNever\").value = \"\";\r\n                $(\"#minute_after\").prop('required', false);\r\n                $(\"#minute_time_on\").attr(\"required\", false);\r\n            } else {\r\n                $(\"#neverMinutelyCheck\").attr(\"checked\", true);\r\n\r\n\r\n            }\r\n            //clear values from other fields\r\n             $(\"#minute_after\").val(\"\");\r\n             $(\"#schedule_time_on\").val(\"\");\r\n            document.getElementById(\"stopNever\").value = \"on\";\r\n\r\n        } else if (selection == \"onDateMinutely\") {\r\n            document.getElementById(\"displayMinuteAfter\").style.display = \"none\";\r\n            document.getElementById(\"displayMinuteStopOn\").style.display = \"block\";\r\n\r\n            if ($(\"#onDateMinuteCheck\").attr(\"checked\")) {\r\n                //$(\"#minute_time_on\").attr(\"required\", true);\r\n                $(\"#onDateMinuteCheck\").attr(\"checked");
            // An on-date choice shows the Stop-on panel, hides the After panel and blanks the
            // After count, so only a date is left to post for that zone. When the radio's checked
            // attribute gets set on this path, stopNever is emptied. stopSelect only ever assigns
            // required = false; jQuery removes the boolean attribute when given false, so nothing
            // here makes a stop field mandatory.
            WriteLiteral(@""", false);
                $(""#minute_after"").prop('required', false);

            } else {

                $(""#minute_time_on"").attr(""required"", false);
                $(""#onDateMinuteCheck"").attr(""checked"", true);
                document.getElementById(""stopNever"").value = """";
                $(""#minute_after"").attr(""required"", false);
            }
             //clear values from other fields
             $(""#minute_after"").val("""");
        } else if (selection == ""afterMinutely"") {
            document.getElementById(""displayMinuteAfter"").style.display = ""block"";
            document.getElementById(""displayMinuteStopOn"").style.display = ""none"";


            if ($(""#afterMinutelyCheck"").attr(""checked"") == ""checked"") {

                $(""#afterMinutelyCheck"").attr(""checked"", false);

                //$(""#minute_after"").attr(""required"", true);

                $(""#minute_time_on"").attr(""required"", false);

            } else {
                $(""#minute_time_on"").attr(""requi");
            // An after choice mirrors the on-date case: the After panel shows, the Stop-on panel
            // hides, and the stop-date input is blanked at the end. The test compares
            // attr('checked') with the string "checked", which is what jQuery returns for a
            // boolean attribute that is present. It therefore selects the same path as the truthy
            // checks used in the other branches.
            WriteLiteral(@"red"", false);
                $(""#afterMinutelyCheck"").attr(""checked"", true);
                $(""#minute_after"").attr(""required"", false);
                document.getElementById(""stopNever"").value = """";
            }

            $(""#minute_time_on"").val("""");
        }

        else if (selection == ""neverHourly"") {
            document.getElementById(""displayHourAfter"").style.display = ""none"";
            document.getElementById(""displayHourStopOn"").style.display = ""none"";

            if ($(""#neverHourlyCheck"").attr(""checked"")) {
                $(""#neverHourlyCheck"").attr(""checked"", false);
                document.getElementById(""stopNever"").value = """";
                $(""#hour_after"").prop('required', false);
                $(""#hour_time_on"").attr(""required"", false);
            } else {
                $(""#neverHourlyCheck"").attr(""checked"", true);

            }

            document.getElementById(""stopNever"").value = ""on"";
            $(""#hour_after"").val("""");
            $(""");
            // The hourly branches follow the minutely pattern, using #hour_after and
            // #hour_time_on. The hourly stop-date input posts as schedule_time_on_hour. The
            // minutely, daily, weekly, monthly and yearly stop-date inputs, and the hidden
            // #schedule_time_on, all post as schedule_time_on.
            WriteLiteral(@"#hour_time_on"").val("""");
        } else if (selection == ""onDateHourly"") {
            document.getElementById(""displayHourAfter"").style.display = ""none"";
            document.getElementById(""displayHourStopOn"").style.display = ""block"";

            if ($(""#onDateHourlyCheck"").attr(""checked"")) {
                //$(""#hour_time_on"").attr(""required"", true);
                $(""#onDateHourlyCheck"").attr(""checked"", false);
                $(""#hour_after"").prop('required', false);

            } else {

                $(""#hour_time_on"").attr(""required"", false);
                $(""#onDateHourlyCheck"").attr(""checked"", true);

                $(""#hour_after"").attr(""required"", false);
                document.getElementById(""stopNever"").value = """";

            }
              $(""#hour_after"").val("""");

        } else if (selection == ""afterHourly"") {
            document.getElementById(""displayHourAfter"").style.display = ""block"";
            document.getElementById(""displayHourStopOn"").style.di");
            // On the else path, afterHourly empties stopNever and turns off required on both
            // hourly stop inputs. Either path then blanks #hour_time_on, so a date left over from
            // an earlier On-date choice is not posted alongside an After count.
            WriteLiteral(@"splay = ""none"";


            if ($(""#afterHourlyCheck"").attr(""checked"") == ""checked"") {

                $(""#afterHourlyCheck"").attr(""checked"", false);

                //$(""#hour_after"").attr(""required"", true);

                $(""#hour_time_on"").attr(""required"", false);

            } else {
                $(""#hour_time_on"").attr(""required"", false);
                //$(""#afterHourlyCheck"").attr(""checked"", true);
                $(""#hour_after"").attr(""required"", false);
                document.getElementById(""stopNever"").value = """";

            }
             $(""#hour_time_on"").val("""");

        }


        else if (selection == ""neverDaily"") {
            document.getElementById(""displayDayAfter"").style.display = ""none"";
            document.getElementById(""displayDayStopOn"").style.display = ""none"";

            if ($(""#neverDailyCheck"").attr(""checked"")) {
                $(""#neverDailyCheck"").attr(""checked"", false);
                document.getElementById(""stopNever"").value");
            // neverDaily removes its radio's checked attribute when it was set and otherwise
            // leaves the attribute alone. As in the other never branches, stopNever is then set to
            // 'on', and both #day_after and #day_time_on are emptied.
            WriteLiteral(@" = """";
                $(""#day_after"").prop('required', false);
                $(""#day_time_on"").attr(""required"", false);
            } else {
                //$(""#neverDailyCheck"").attr(""checked"", true);

            }
            document.getElementById(""stopNever"").value = ""on"";

            $(""#day_after"").val("""");
            $(""#day_time_on"").val("""");

        } else if (selection == ""onDateDaily"") {
            document.getElementById(""displayDayAfter"").style.display = ""none"";
            document.getElementById(""displayDayStopOn"").style.display = ""block"";

            if ($(""#onDateDailyCheck"").attr(""checked"")) {
                //$(""#day_time_on"").attr(""required"", true);
                $(""#onDateDailyCheck"").attr(""checked"", false);
                $(""#day_after"").prop('required', false);

            } else {

                $(""#day_time_on"").attr(""required"", false);
                $(""#onDateDailyCheck"").attr(""checked"", true);
                document.getElementById(""sto");
            // The daily After count input is named stopAfter, the same name as the hidden
            // #stopAfter near the top of the panel. The other zones use stopAfterMinute,
            // stopAfterHour, stopAfterWeek, stopAfterMonth and stopAfterYear. Any change to these
            // names has to agree with whatever reads the posted fields.
            WriteLiteral(@"pNever"").value = """";

                $(""#day_after"").attr(""required"", false);
            }
            $(""#day_after"").val("""");
        }
        else if (selection == ""afterDaily"") {
            document.getElementById(""displayDayAfter"").style.display = ""block"";
            document.getElementById(""displayDayStopOn"").style.display = ""none"";


            if ($(""#afterDailyCheck"").attr(""checked"") == ""checked"") {

                $(""#afterDailyCheck"").attr(""checked"", false);

                //$(""#day_after"").attr(""required"", true);

                $(""#day_time_on"").attr(""required"", false);

            } else {
                $(""#day_time_on"").attr(""required"", false);
                $(""#afterDailyCheck"").attr(""checked"", true);
                $(""#day_after"").attr(""required"", false);
                document.getElementById(""stopNever"").value = """";

            }
             $(""#day_time_on"").val("""");

        }



        if (selection == ""neverWeekly"") {


            ");
            // The weekly panels use the ids displayDayAfterWeek and displayDayStopOnWeek, and the
            // weekly names are neverWeekly, onDateWeekly and afterWeekly, as passed by the weekly
            // radios. This is a separate if chain, so a weekly name first passes through the
            // minutely-to-daily chain without matching anything there.
            WriteLiteral(@"document.getElementById(""displayDayAfterWeek"").style.display = ""none"";
            document.getElementById(""displayDayStopOnWeek"").style.display = ""none"";

            if ($(""#neverWeeklyCheck"").attr(""checked"")) {
                $(""#neverWeeklyCheck"").attr(""checked"", false);
                document.getElementById(""stopNever"").value = """";
            } else {
                $(""#neverWeeklyCheck"").attr(""checked"", true);


            }
            document.getElementById(""stopNever"").value = ""on"";
            $(""#week_after"").val("""");
            $(""#week_time_on"").val("""");

        } else if (selection == ""onDateWeekly"") {


            document.getElementById(""displayDayAfterWeek"").style.display = ""none"";
            document.getElementById(""displayDayStopOnWeek"").style.display = ""block"";

            if ($(""#neverWeeklyCheck"").attr(""checked"") == ""checked"") {

                $(""#onDateWeeklyCheck"").attr(""checked"", false);
                //$(""#week_time_on"").attr(""required"", true);");
            // The weekly on-date and after branches each blank the opposite stop input at their
            // end, #week_after or #week_time_on respectively, so the zone posts at most the value
            // that belongs to the panel left showing.
            WriteLiteral(@"
                $(""#week_after"").attr(""required"", false);
            } else {

                $(""#onDateWeeklyCheck"").attr(""checked"", true);
                $(""#week_time_on"").attr(""required"", false);
                document.getElementById(""stopNever"").value = """";
            }
            $(""#week_after"").val("""");

        } else if (selection == ""afterWeekly"") {


            document.getElementById(""displayDayAfterWeek"").style.display = ""block"";
            document.getElementById(""displayDayStopOnWeek"").style.display = ""none"";

            if ($(""#afterWeeklyCheck"").attr(""checked"") == ""checked"") {

                $(""#onDateWeeklyCheck"").attr(""checked"", false);
                $(""#afterWeeklyCheck"").attr(""checked"", false);
                //$(""#week_after"").attr(""required"", true);
                $(""#week_time_on"").attr(""required"", false);

            } else {
                $(""#afterWeeklyCheck"").attr(""checked"", true);
                $(""#week_after"").attr(""required"", false");
            // Monthly names arrive as neverMonth, onDateMonth and afterMonth, without the -ly
            // ending used by the first four frequencies; they match the onchange strings on the
            // monthly radios. No branch reports an unknown name, so renaming either side stops the
            // match without any error.
            WriteLiteral(@");
                document.getElementById(""stopNever"").value = """";

            }
            $(""#week_time_on"").val("""");
        }

        if (selection == ""neverMonth"") {


            document.getElementById(""displayMonthAfter"").style.display = ""none"";
            document.getElementById(""displayMonthStopOn"").style.display = ""none"";

            if ($(""#neverMonthlyCheck"").attr(""checked"")) {
                $(""#neverMonthlyCheck"").attr(""checked"", false);
                document.getElementById(""stopNever"").value = """";
            } else {
                $(""#neverMonthlyCheck"").attr(""checked"", true);
            }
            document.getElementById(""stopNever"").value = ""on"";
           $(""#month_time_on"").val("""");
           $(""#month_after"").val("""");
        } else if (selection == ""onDateMonth"") {

            document.getElementById(""displayMonthAfter"").style.display = ""none"";
            document.getElementById(""displayMonthStopOn"").style.display = ""block"";

            if");
            // afterMonth shows displayMonthAfter, hides displayMonthStopOn and blanks
            // #month_time_on. Its toggle reads and writes #afterMonthlyCheck, and stopNever is
            // emptied only on the path that sets the attribute.
            WriteLiteral(@" ($(""#onDateWeeklyCheck"").attr(""checked"")) {
                $(""#onDateWeeklyCheck"").attr(""checked"", true);
            } else {
                $(""#onDateWeeklyCheck"").attr(""checked"", false);
                document.getElementById(""stopNever"").value = """";
            }

             $(""#month_after"").val("""");

        } else if (selection == ""afterMonth"") {



            document.getElementById(""displayMonthAfter"").style.display = ""block"";
            document.getElementById(""displayMonthStopOn"").style.display = ""none"";

            if ($(""#afterMonthlyCheck"").attr(""checked"")) {
                $(""#afterMonthlyCheck"").attr(""checked"", false);
            } else {
                $(""#afterMonthlyCheck"").attr(""checked"", true);
                document.getElementById(""stopNever"").value = """";

            }
           $(""#month_time_on"").val("""");
        }




        if (selection == ""neverYear"") {


            document.getElementById(""displayYearAfter"").style.display = ""none"";");
            // Yearly names are neverYear, onDateYear and afterYear, and each branch toggles its
            // own radio's checked attribute. The on-date and after branches empty stopNever only
            // when their toggle sets the attribute. neverYear sets stopNever to 'on' after its
            // toggle, so it ends at 'on' either way.
            WriteLiteral(@"
            document.getElementById(""displayYearStopOn"").style.display = ""none"";
            if ($(""#neverYearlyCheck"").attr(""checked"")) {
                $(""#neverYearlyCheck"").attr(""checked"", false);
                document.getElementById(""stopNever"").value = """";
            } else {
                $(""#neverYearlyCheck"").attr(""checked"", true);
            }
            document.getElementById(""stopNever"").value = ""on"";
            $(""#year_time_on"").val("""");
            $(""#year_after"").val("""");
        } else if (selection == ""onDateYear"") {


            document.getElementById(""displayYearAfter"").style.display = ""none"";
            document.getElementById(""displayYearStopOn"").style.display = ""block"";

            if ($(""#onDateYearlyCheck"").attr(""checked"")) {
                $(""#onDateYearlyCheck"").attr(""checked"", false);
            } else {
                $(""#onDateYearlyCheck"").attr(""checked"", true);
                document.getElementById(""stopNever"").value = """";

         ");
            // CheckDay(day) flips the checked attribute of one weekday checkbox chosen by a short
            // code. The codes m, t, w, th, f, sa and su map to #mChk, #tChk, #wChk, #thChk, #fChk,
            // #saChk and #suChk. The codes are compared as whole strings, so CheckDay('th') flips
            // only #thChk and never matches 't'. An unrecognised code changes nothing.
            WriteLiteral(@"   }
            $(""#year_after"").val("""");

        } else if (selection == ""afterYear"") {

            document.getElementById(""displayYearAfter"").style.display = ""block"";
            document.getElementById(""displayYearStopOn"").style.display = ""none"";

            if ($(""#afterYearlyCheck"").attr(""checked"")) {
                $(""#afterYearlyCheck"").attr(""checked"", false);
            } else {
                $(""#afterYearlyCheck"").attr(""checked"", true);
                document.getElementById(""stopNever"").value = """";
            }
            $(""#year_time_on"").val("""");

        }







    }

    function CheckDay(day) {

        if (day == 'm') {
            if ($(""#mChk"").attr(""checked"")) {
                $(""#mChk"").attr(""checked"", false);

            } else {
                $(""#mChk"").attr(""checked"", true);

            }
        }


        if (day == 't') {
            if ($(""#tChk"").attr(""checked"")) {
                $(""#tChk"").attr(""checked"", false);
    ");
            WriteLiteral(@"        } else {
                $(""#tChk"").attr(""checked"", true);
            }
        }

        if (day == 'w') {
            if ($(""#wChk"").attr(""checked"")) {
                $(""#wChk"").attr(""checked"", false);
            } else {
                $(""#wChk"").attr(""checked"", true);
            }
        }


        if (day == 'th') {
            if ($(""#thChk"").attr(""checked"")) {
                $(""#thChk"").attr(""checked"", false);
            } else {
                $(""#thChk"").attr(""checked"", true);
            }
        }


        if (day == 'f') {
            if ($(""#fChk"").attr(""checked"")) {
                $(""#fChk"").attr(""checked"", false);
            } else {
                $(""#fChk"").attr(""checked"", true);
            }
        }


        if (day == 'sa') {
            if ($(""#saChk"").attr(""checked"")) {
                $(""#saChk"").attr(""checked"", false);
            } else {
                $(""#saChk"").attr(""checked"", true);
            }
        }


   ");
            // activateUser mirrors the all-users toggle into three places: the label's Bootstrap
            // active class, the value of #chkUserActivate ('1' for on, '0' for off) and the
            // checkbox's checked attribute. The label's current class decides the direction. For
            // example, a change while the label lacks active adds the class, sets '1' and checks
            // the box.
            WriteLiteral(@"     if (day == 'su') {
            if ($(""#suChk"").attr(""checked"")) {
                $(""#suChk"").attr(""checked"", false);
            } else {
                $(""#suChk"").attr(""checked"", true);
            }
        }
    }


    function activateUser() {

        if ($(""#userActivateLabel"").hasClass(""active"")) {

            $(""#userActivateLabel"").removeClass(""active"");
            $(""#chkUserActivate"").val(""0"");
            $(""#userActivate"").attr(""checked"", false);





        } else {

            $(""#userActivateLabel"").addClass(""active"");
            $(""#chkUserActivate"").val(""1"");
            $(""#userActivate"").attr(""checked"", true);
        }

    }


</script>


<div class=""form-group"" style=""margin-right:3px"">

    <input type=""hidden"" name=""selectedOccurrence"" id=""selectedOccurrence"" value=""minutely"" />
    <input type=""hidden"" name=""stopNever"" id=""stopNever"" value=""on"" />
    <input type=""hidden"" name=""stopAfter"" id=""stopAfter"" />
    <input type=""hidden""");
            // These hidden fields carry the client-side state. selectedOccurrence and
            // repetitiveScheduleTypeTab start at 'minutely', matching the zone shown first.
            // stopNever starts at 'on', matching the Never radios that are rendered checked.
            // defaultScheduleStartTime starts without a value, so repeatSelectChange copies no
            // default start time until that field holds non-blank text.
            WriteLiteral(@" name=""schedule_time_on"" id=""schedule_time_on"" />
    <input type=""hidden"" name=""defaultScheduleStartTime"" id=""defaultScheduleStartTime"" />
    <input type=""hidden"" name=""repetitiveScheduleTypeTab"" id=""repetitiveScheduleTypeTab"" value=""minutely"" />
    <div");
            EndContext();
            // The class attribute is written in three steps. BeginWriteAttribute emits ' class="'
            // and records the source offsets of the prefix and suffix and a count of one value
            // part. WriteAttributeValue adds the computed value, and EndWriteAttribute closes the
            // quote.
            BeginWriteAttribute("class", " class=\"", 28585, "\"", 28659, 1);
#line 537 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
// ViewData["ViewAllUsers"] must hold a bool. A missing entry unboxes null and throws
// NullReferenceException, and a value of another type throws InvalidCastException. True yields
// "btn-group " and false yields "btn-group hidden". The hidden class only hides the group, so the
// checkbox stays part of the panel either way.
WriteAttributeValue("", 28593, "btn-group " + ((bool)ViewData["ViewAllUsers"] ? "" : "hidden"), 28593, 66, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(28660, 166, true);
            WriteLiteral(" style=\"margin-left:16px\">\r\n        <label name=\"userActivateLabel\" id=\"userActivateLabel\">\r\n            <input type=\"checkbox\" name=\"userActivate\" id=\"userActivate\" ");
            EndContext();
#line 540 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                        // DefaultViewAllUsers follows the same unboxing
                                                                        // rule. When it is true, a bare " checked " is
                                                                        // written inside the open input tag, so the
                                                                        // all-users checkbox starts ticked. When it is
                                                                        // false, the tag continues straight to its
                                                                        // autocomplete attribute.
                                                                        if ((bool)ViewData["DefaultViewAllUsers"])
                                                                        {

#line default
#line hidden
            BeginContext(28879, 9, true);
            WriteLiteral(" checked ");
            EndContext();
#line 540 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                          }

#line default
#line hidden
            BeginContext(28900, 76, true);
            // The checkbox's onchange calls activateUser, which keeps the label class and
            // #chkUserActivate in step with the box. The label text that follows is written
            // separately, encoded.
            WriteLiteral(" autocomplete=\"off\" onchange=\"activateUser()\"><span style=\"margin-left:5px\">");
            EndContext();
            BeginContext(28977, 18, false);
#line 540 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                                              // Write HTML-encodes the label, unlike the
                                                                                                                                              // WriteLiteral calls around it. With the default
                                                                                                                                              // encoder, non-ASCII letters in the German text may
                                                                                                                                              // come out as numeric character references, which
                                                                                                                                              // browsers display as the original characters.
                                                                                                                                              Write(_lbSchAllUsers);

#line default
#line hidden
            EndContext();
            BeginContext(28995, 314, true);
            // Six radios in a Bootstrap data-toggle button group each call repeatSelectChange with
            // a lowercase frequency name. That name is the one the script compares against and
            // stores in selectedOccurrence. The minutely, hourly and daily inputs all carry
            // checked, while only the minutely label carries active, matching the minutely zone
            // being the one shown at first.
            WriteLiteral(@"</span>
        </label>
    </div>
    <br />
    <div class=""btn-group"" data-toggle=""buttons"" style=""margin-left:16px"">
        <label class=""btn btn-scheduling-form active"">
            <input type=""radio"" name=""options"" id=""minutely"" onchange=""repeatSelectChange('minutely')"" autocomplete=""off"" checked> ");
            EndContext();
            BeginContext(29310, 12, false);
#line 543 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                   Write(_lbSchMinutely);

#line default
#line hidden
            EndContext();
            BeginContext(29322, 196, true);
            WriteLiteral(@"
        </label>
        <label class=""btn btn-scheduling-form"">
            <input type=""radio"" name=""options"" id=""hourly"" onchange=""repeatSelectChange('hourly')"" autocomplete=""off"" checked> ");
            EndContext();
            BeginContext(29519, 10, false);
#line 546 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                 Write(_lbSchHourly);

#line default
#line hidden
            EndContext();
            BeginContext(29529, 193, true);
            WriteLiteral(@"
        </label>
        <label class=""btn btn-scheduling-form"">
            <input type=""radio"" name=""options"" id=""daily"" onchange=""repeatSelectChange('daily')"" autocomplete=""off"" checked>");
            EndContext();
            BeginContext(29723, 9, false);
#line 549 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                               Write(_lbSchDaily);

#line default
#line hidden
            EndContext();
            BeginContext(29732, 187, true);
            WriteLiteral(@"
        </label>
        <label class=""btn btn-scheduling-form"">
            <input type=""radio"" name=""options"" id=""weekly"" onchange=""repeatSelectChange('weekly')"" autocomplete=""off"">");
            EndContext();
            BeginContext(29920, 10, false);
#line 552 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                Write(_lbSchWeekly);

#line default
#line hidden
            EndContext();
            BeginContext(29930, 189, true);
            WriteLiteral(@"
        </label>
        <label class=""btn btn-scheduling-form"">
            <input type=""radio"" name=""options"" id=""monthly"" autocomplete=""off"" onchange=""repeatSelectChange('monthly')"">");
            EndContext();
            BeginContext(30120, 11, false);
#line 555 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                Write(_lbSchMonthly);

#line default
#line hidden
            EndContext();
            BeginContext(30131, 187, true);
            WriteLiteral(@"
        </label>
        <label class=""btn btn-scheduling-form"">
            <input type=""radio"" name=""options"" id=""yearly"" autocomplete=""off"" onchange=""repeatSelectChange('yearly')"">");
            EndContext();
            BeginContext(30319, 10, false);
#line 558 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                               Write(_lbSchYearly);

#line default
#line hidden
            EndContext();
            BeginContext(30329, 238, true);
            // The minutely zone is the only zone written without display:none, so it is what the
            // user sees before any frequency change. Each zone has the same layout: a repeat
            // interval, a time range (minutely and hourly zones only), a start picker, and a Stop
            // group with Never, After and On date. Below those come a hidden After count panel and
            // a hidden Stop-on date panel.
            WriteLiteral(@"
        </label>
    </div>
</div>

<div id=""minutelyZone"">
    <div class=""well"">
        <div class=""form-inline"">
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(30568, 15, false);
#line 566 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbSchRe);

#line default
#line hidden
            EndContext();
            BeginContext(30583, 133, true);
            // The minutely repeat box is the tooltip target set up at the start of the shared
            // script: its name, repeatMinute, and data-toggle="tooltip" mark it. The title
            // attribute it displays follows immediately.
            WriteLiteral("</span>\r\n                <input type=\"text\" id=\"repeatMinute\" class=\"form-control input-sm\" name=\"repeatMinute\" data-toggle=\"tooltip\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 30716, "\"", 30744, 1);
#line 567 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
// Tasks.ScheduleTitle is passed with isLiteral false, so its text is HTML-encoded into the title
// attribute. The focus-triggered tooltip then displays that text beside the box.
WriteAttributeValue("", 30724, Tasks.ScheduleTitle, 30724, 20, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(30745, 60, true);
            WriteLiteral(" />\r\n                <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(30806, 17, false);
#line 568 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbSchMinut);

#line default
#line hidden
            EndContext();
            BeginContext(30823, 215, true);
            WriteLiteral(@"</span>
            </div>
        </div>

        <div class=""form-inline"">
            <br />
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on "">");
            EndContext();
            BeginContext(31039, 13, false);
#line 574 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbTimeRan);

#line default
#line hidden
            EndContext();
            BeginContext(31052, 534, true);
            // Two time inputs bound a daily window, 00:00 to 23:59 by default, and post as
            // timeRangeX and timeRangeY. The hourly zone has its own pair with an h suffix,
            // timeRangeXh and timeRangeYh, and the daily, weekly, monthly and yearly zones have
            // none.
            WriteLiteral(@" </span>
                <input type=""time"" id=""timeRangeX"" class=""form-control input-sm"" name=""timeRangeX"" size=""5"" value=""00:00"" /><input type=""time"" id=""timeRangeY"" class=""form-control input-sm"" name=""timeRangeY"" size=""5"" value=""23:59"" />
            </div>
        </div>

        <div class=""form-inline"">
            <br />
            <div class=""input-group input-append date form_datetime dateITA schedule-start-time col-lg-5 col-md-7"" id=""dtStartTimeMinutely"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(31587, 13, false);
#line 580 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStartTime);

#line default
#line hidden
            EndContext();
            BeginContext(31600, 681, true);
            // This setup selects every .form_datetime group present when the script runs. The
            // Stop-on groups carry that class too, so they receive the same options. Each later
            // zone repeats the same call with the same options. All pickers use the dd/mm/yyyy
            // hh:ii pattern, which validateStartTimeAndStopOn also parses.
            WriteLiteral(@"</span>
                <input type=""text"" id=""schedule_time_minute"" name=""schedule_time_minute"" class=""form-control input-sm"">
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
            </div>

            <script type=""text/javascript"">
                        $("".form_datetime"").datetimepicker({
                            format: ""dd/mm/yyyy hh:ii"",
                            autoclose: true,
                            todayBtn: true,
                            startDate: """);
            EndContext();
            BeginContext(32282, 55, false);
#line 590 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                            // The earliest selectable start is the server's local
                                            // time plus one minute, formatted yyyy-MM-dd HH:mm on
                                            // a 24-hour clock. A render at 09:59 gives 10:00, and
                                            // a render at 23:59 moves to 00:00 of the following
                                            // day. The bound is computed once per render, not when
                                            // the user opens the picker.
                                            Write(DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(32337, 338, true);
            WriteLiteral(@""",
                            minuteStep: 10,
                            pickerPosition: ""top-left""
                        });
            </script>
        </div>
        <br />

        <div class=""form-inline"">
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(32676, 8, false);
#line 598 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStop);

#line default
#line hidden
            EndContext();
            BeginContext(32684, 348, true);
            // In the Stop group, each label's onclick calls validationAction(kind, frequency),
            // with kind 'after', 'on' or 'never', and each radio's onchange calls stopSelect with
            // the combined name. The Never label starts active and its radio checked, in line with
            // stopNever's initial 'on'.
            WriteLiteral(@"</span>

                <div class=""btn-group"" data-toggle=""buttons"">
                    <label class=""btn btn-scheduling-form "" id=""afterMinutelyLabel"" onclick=""validationAction('after','minutely')"">
                        <input type=""radio"" name=""options"" id=""afterMinutelyCheck"" onchange=""stopSelect('afterMinutely')"" autocomplete=""off"">");
            EndContext();
            BeginContext(33033, 9, false);
#line 601 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                          Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(33042, 305, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""onDateMinutelyLabel"" onclick=""validationAction('on','minutely')"">
                        <input type=""radio"" name=""options"" id=""onDateMinutelyCheck"" onchange=""stopSelect('onDateMinutely')"" autocomplete=""off"">");
            EndContext();
            BeginContext(33348, 10, false);
#line 604 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                          Write(_lbOnDate);

#line default
#line hidden
            EndContext();
            BeginContext(33358, 320, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form active"" id=""neverMinutelyLabel"" onclick=""validationAction('never','minutely')"">
                        <input type=""radio"" name=""options"" id=""neverMinutelyCheck"" autocomplete=""off"" onchange=""stopSelect('neverMinutely')"" checked>");
            EndContext();
            BeginContext(33679, 9, false);
#line 607 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                                                                                                                           Write(_lbNever);

#line default
#line hidden
            EndContext();
            BeginContext(33688, 308, true);
            WriteLiteral(@"
                    </label>

                </div>
            </div>

            <div class=""form-inline"" style=""display:none"" id=""displayMinuteAfter"">
                <br />
                <div class=""input-group col-lg-5 col-md-7"">
                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(33997, 9, false);
#line 615 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(34006, 182, true);
            WriteLiteral("</span>\r\n                    <input type=\"text\" id=\"minute_after\" class=\"form-control input-sm\" name=\"stopAfterMinute\" />\r\n                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(34189, 15, false);
#line 617 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbOcc);

#line default
#line hidden
            EndContext();
            BeginContext(34204, 347, true);
            WriteLiteral(@"</span>
                </div>
            </div>

            <div class=""form-inline"" style=""display:none"" id=""displayMinuteStopOn"">
                <br />

                <div class=""input-group input-append date form_datetime dateITA col-lg-5 col-md-7"" id=""dtsStopMinutely"">
                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(34552, 10, false);
#line 624 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbStopOn);

#line default
#line hidden
            EndContext();
            BeginContext(34562, 887, true);
            // A change on the #dtsStopMinutely group re-checks the minutely stop date against
            // #schedule_time_minute through validateStartTimeAndStopOn. The stop input posts as
            // schedule_time_on, the same name used by the hidden input and by the daily, weekly,
            // monthly and yearly stop fields.
            WriteLiteral(@"</span>
                    <input type=""text"" id=""minute_time_on"" name=""schedule_time_on"" class=""form-control input-sm"">
                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                </div>

                <script type=""text/javascript"">
                $(""#dtsStopMinutely"").change(function (ev) {
                    validateStartTimeAndStopOn($(""#schedule_time_minute"").val(), $(""#minute_time_on""));
                })
                $("".minute_time_on"").datetimepicker({
                                format: ""dd/mm/yyyy hh:ii"",
                                autoclose: true,
                                todayBtn: true,
                                startDate: """);
            EndContext();
            BeginContext(35450, 41, false);
#line 636 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                            // Stop-on pickers get the current server time as their
                                            // lower bound, one minute earlier than the start
                                            // pickers' bound. The order of stop against the actual
                                            // chosen start is enforced only by
                                            // validateStartTimeAndStopOn when the group changes.
                                            Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(35491, 507, true);
            // Each zone writes an empty hidden dailyTspId input, and the weekly zone writes two,
            // making seven inputs with that name. The panel therefore posts seven dailyTspId
            // values, each empty unless something sets it.
            WriteLiteral(@""",
                                minuteStep: 10,
                                pickerPosition: ""top-left""
                            });
                </script>
            </div>

            <input type=""hidden"" name=""dailyTspId"" />
        </div>
    </div>
</div>



<div id=""hourlyZone"" style=""display:none"">
    <div class=""well"">
        <div class=""form-inline"">
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(35999, 15, false);
#line 652 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbSchRe);

#line default
#line hidden
            EndContext();
            BeginContext(36014, 167, true);
            // The hourly zone's interval box, #repeatHour, is one of the six repeat boxes that
            // repeatSelectChange empties on every frequency change. Unlike the minutely box, it
            // has no tooltip.
            WriteLiteral("</span>\r\n                <input type=\"text\" id=\"repeatHour\" class=\"form-control input-sm\" name=\"repeatHour\" />\r\n                <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(36182, 15, false);
#line 654 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbSchHour);

#line default
#line hidden
            EndContext();
            BeginContext(36197, 215, true);
            WriteLiteral(@"</span>
            </div>
        </div>

        <div class=""form-inline"">
            <br />
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on "">");
            EndContext();
            BeginContext(36413, 13, false);
#line 660 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbTimeRan);

#line default
#line hidden
            EndContext();
            BeginContext(36426, 513, true);
            WriteLiteral(@" </span>
                <input type=""time"" id=""timeRangeXh"" class=""form-control input-sm"" name=""timeRangeXh"" size=""5"" value=""00:00"" /><input type=""time"" id=""timeRangeYh"" class=""form-control input-sm"" name=""timeRangeYh"" size=""5"" value=""23:59"" />
            </div>
        </div>

        <div class=""form-inline"">
            <br />
            <div class=""input-group input-append date form_datetime dateITA schedule-start-time col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(36940, 13, false);
#line 666 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStartTime);

#line default
#line hidden
            EndContext();
            BeginContext(36953, 639, true);
            // The hourly start field, #schedule_time_hour, posts under its own name and is not
            // among the four schedule_time1 inputs. It is therefore emptied by the other zones'
            // branches in repeatSelectChange, not by the reset at the top of that function.
            WriteLiteral(@"</span>
                <input type=""text"" id=""schedule_time_hour"" name=""schedule_time_hour"" class=""form-control input-sm"">
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
            </div>


            <script type=""text/javascript"">
                $("".form_datetime"").datetimepicker({
                    format: ""dd/mm/yyyy hh:ii"",
                    autoclose: true,
                    todayBtn: true,
                    startDate: """);
            EndContext();
            BeginContext(37593, 55, false);
#line 676 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                            // This bound is the same now-plus-one-minute value as
                                            // the minutely start picker's, recomputed at this
                                            // point in the render, so the two normally agree to
                                            // the minute.
                                            Write(DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(37648, 314, true);
            WriteLiteral(@""",
                    minuteStep: 10,
                    pickerPosition: ""top-left""
                });
            </script>
        </div>
        <br />

        <div class=""form-inline"">
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(37963, 8, false);
#line 684 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStop);

#line default
#line hidden
            EndContext();
            BeginContext(37971, 341, true);
            // The hourly Stop radios pass afterHourly, onDateHourly and neverHourly to stopSelect,
            // and the label clicks pass 'hourly' to validationAction.
            WriteLiteral(@"</span>

                <div class=""btn-group"" data-toggle=""buttons"">
                    <label class=""btn btn-scheduling-form "" id=""afterHourlyLabel"" onclick=""validationAction('after','hourly')"">
                        <input type=""radio"" name=""options"" id=""afterHourlyCheck"" onchange=""stopSelect('afterHourly')"" autocomplete=""off""> ");
            EndContext();
            BeginContext(38313, 9, false);
#line 687 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                           Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(38322, 297, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""onDateHourlyLabel"" onclick=""validationAction('on','hourly')"">
                        <input type=""radio"" name=""options"" id=""onDateHourlyCheck"" onchange=""stopSelect('onDateHourly')"" autocomplete=""off"">");
            EndContext();
            BeginContext(38620, 10, false);
#line 690 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                           Write(_lbOnDate);

#line default
#line hidden
            EndContext();
            BeginContext(38630, 313, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form active"" id=""neverHourlyLabel"" onclick=""validationAction('never','hourly')"">
                        <input type=""radio"" name=""options"" id=""neverHourlyCheck"" autocomplete=""off"" onchange=""stopSelect('neverHourly')"" checked> ");
            EndContext();
            BeginContext(38944, 9, false);
#line 693 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                                                                                                                            Write(_lbNever);

#line default
#line hidden
            EndContext();
            BeginContext(38953, 306, true);
            WriteLiteral(@"
                    </label>

                </div>
            </div>

            <div class=""form-inline"" style=""display:none"" id=""displayHourAfter"">
                <br />
                <div class=""input-group col-lg-5 col-md-7"">
                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(39260, 9, false);
#line 701 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(39269, 178, true);
            WriteLiteral("</span>\r\n                    <input type=\"text\" id=\"hour_after\" class=\"form-control input-sm\" name=\"stopAfterHour\" />\r\n                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(39448, 15, false);
#line 703 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbOcc);

#line default
#line hidden
            EndContext();
            BeginContext(39463, 346, true);
            WriteLiteral(@"</span>
                </div>
            </div>

            <div class=""form-inline"" style=""display:none"" id=""displayHourStopOn"">
                <br />

                <div class=""input-group  input-append date form_datetime dateITA col-lg-5 col-md-7"" id=""dtsStopOnHourly"">
                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(39810, 10, false);
#line 710 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbStopOn);

#line default
#line hidden
            EndContext();
            BeginContext(39820, 925, true);
            // A change on the #dtsStopOnHourly group validates #hour_time_on against
            // #schedule_time_hour. This is the one stop-date input that posts under its own name,
            // schedule_time_on_hour.
            WriteLiteral(@"</span>
                    <input type=""text"" id=""hour_time_on"" name=""schedule_time_on_hour"" class=""form-control input-sm"">
                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                </div>

                <script type=""text/javascript"">
                    $(""#dtsStopOnHourly"").change(function (ev) {
                        validateStartTimeAndStopOn($(""#schedule_time_hour"").val(), $(""#hour_time_on""));
                    })
                    $("".schedule_time_on_hour"").datetimepicker({
                                    format: ""dd/mm/yyyy hh:ii"",
                                    autoclose: true,
                                    todayBtn: true,
                                    startDate: """);
            EndContext();
            BeginContext(40746, 41, false);
#line 722 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(40787, 516, true);
            WriteLiteral(@""",
                                    minuteStep: 10,
                                    pickerPosition: ""top-left""
                                });
                </script>
            </div>

            <input type=""hidden"" name=""dailyTspId"" />
        </div>
    </div>

</div>

<div id=""dailyZone"" style=""display:none"">
    <div class=""well"">
        <div class=""form-inline"">
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(41304, 15, false);
#line 738 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbSchRe);

#line default
#line hidden
            EndContext();
            BeginContext(41319, 165, true);
            // The daily zone has no time-range inputs. Its interval box is #repeatDay, and its
            // start field, written below, is #schedule_time1, the first of the four inputs named
            // schedule_time1.
            WriteLiteral("</span>\r\n                <input type=\"text\" id=\"repeatDay\" class=\"form-control input-sm\" name=\"repeatDay\" />\r\n                <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(41485, 14, false);
#line 740 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbSchDay);

#line default
#line hidden
            EndContext();
            BeginContext(41499, 272, true);
            WriteLiteral(@"</span>
            </div>
        </div>
        <div class=""form-inline"">
            <br />
            <div class=""input-group input-append date form_datetime dateITA schedule-start-time col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(41772, 13, false);
#line 745 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStartTime);

#line default
#line hidden
            EndContext();
            BeginContext(41785, 631, true);
            WriteLiteral(@"</span>
                <input type=""text"" id=""schedule_time1"" name=""schedule_time1"" class=""form-control input-sm"">
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
            </div>


            <script type=""text/javascript"">
                $("".form_datetime"").datetimepicker({
                    format: ""dd/mm/yyyy hh:ii"",
                    autoclose: true,
                    todayBtn: true,
                    startDate: """);
            EndContext();
            BeginContext(42417, 55, false);
#line 755 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                            Write(DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(42472, 314, true);
            WriteLiteral(@""",
                    minuteStep: 10,
                    pickerPosition: ""top-left""
                });
            </script>
        </div>
        <br />

        <div class=""form-inline"">
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(42787, 8, false);
#line 763 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStop);

#line default
#line hidden
            EndContext();
            BeginContext(42795, 337, true);
            // The daily Stop radios pass afterDaily, onDateDaily and neverDaily, and these names
            // are handled in the same if/else-if chain as minutely and hourly.
            WriteLiteral(@"</span>

                <div class=""btn-group"" data-toggle=""buttons"">
                    <label class=""btn btn-scheduling-form "" id=""afterDailyLabel"" onclick=""validationAction('after','daily')"">
                        <input type=""radio"" name=""options"" id=""afterDailyCheck"" onchange=""stopSelect('afterDaily')"" autocomplete=""off""> ");
            EndContext();
            BeginContext(43133, 9, false);
#line 766 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                         Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(43142, 293, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""onDateDailyLabel"" onclick=""validationAction('on','daily')"">
                        <input type=""radio"" name=""options"" id=""onDateDailyCheck"" onchange=""stopSelect('onDateDaily')"" autocomplete=""off"">");
            EndContext();
            BeginContext(43436, 10, false);
#line 769 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                         Write(_lbOnDate);

#line default
#line hidden
            EndContext();
            BeginContext(43446, 309, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form active"" id=""neverDailyLabel"" onclick=""validationAction('never','daily')"">
                        <input type=""radio"" name=""options"" id=""neverDailyCheck"" autocomplete=""off"" onchange=""stopSelect('neverDaily')"" checked> ");
            EndContext();
            BeginContext(43756, 9, false);
#line 772 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                                                                                                                         Write(_lbNever);

#line default
#line hidden
            EndContext();
            BeginContext(43765, 305, true);
            WriteLiteral(@"
                    </label>

                </div>
            </div>

            <div class=""form-inline"" style=""display:none"" id=""displayDayAfter"">
                <br />
                <div class=""input-group col-lg-5 col-md-7"">
                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(44071, 9, false);
#line 780 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(44080, 173, true);
            WriteLiteral("</span>\r\n                    <input type=\"text\" id=\"day_after\" class=\"form-control input-sm\" name=\"stopAfter\" />\r\n                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(44254, 15, false);
#line 782 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbOcc);

#line default
#line hidden
            EndContext();
            BeginContext(44269, 344, true);
            WriteLiteral(@"</span>
                </div>
            </div>

            <div class=""form-inline"" style=""display:none"" id=""displayDayStopOn"">
                <br />

                <div class=""input-group  input-append date form_datetime dateITA col-lg-5 col-md-7"" id=""dtsStopOnDaily"">
                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(44614, 10, false);
#line 789 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbStopOn);

#line default
#line hidden
            EndContext();
            BeginContext(44624, 921, true);
            // A change on the #dtsStopOnDaily group validates #day_time_on against the daily start
            // field #schedule_time1. A stop earlier than that start is cleared and reported with
            // an alert.
            WriteLiteral(@"</span>
                    <input type=""text"" id=""day_time_on"" name=""schedule_time_on"" class=""form-control input-sm"">
                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                </div>

                <script type=""text/javascript"">
                    $(""#dtsStopOnDaily"").change(function (ev) {
                        validateStartTimeAndStopOn($(""#schedule_time1"").val(), $(""#day_time_on""));
                    })
                                $("".schedule_time_on1"").datetimepicker({
                                    format: ""dd/mm/yyyy hh:ii"",
                                    autoclose: true,
                                    todayBtn: true,
                                    startDate: """);
            EndContext();
            BeginContext(45546, 41, false);
#line 801 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(45587, 519, true);
            WriteLiteral(@""",
                                    minuteStep: 10,
                                    pickerPosition: ""top-left""
                                });
                </script>
            </div>

            <input type=""hidden"" name=""dailyTspId"" />
        </div>
    </div>

</div>

<div id=""weeklyZone"" style=""display:none"">
    <div class=""well"">
        <div class=""form-inline"">

            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(46107, 15, false);
#line 818 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbSchRe);

#line default
#line hidden
            EndContext();
            BeginContext(46122, 167, true);
            // The weekly interval box, #repeatWeek, counts weeks. The day-of-week row below
            // decides which days inside each repeated week are selected.
            WriteLiteral("</span>\r\n                <input type=\"text\" id=\"repeatWeek\" class=\"form-control input-sm\" name=\"repeatWeek\" />\r\n                <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(46290, 15, false);
#line 820 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbSchWeek);

#line default
#line hidden
            EndContext();
            BeginContext(46305, 238, true);
            WriteLiteral(@"</span>
            </div>


        </div>
        <div class=""form-inline"">

            <br />
            <div class=""input-group col-lg-5 col-md-7"" style=""width:400px"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(46544, 9, false);
#line 827 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbSchDaily);

#line default
#line hidden
            EndContext();
            BeginContext(46553, 1899, true);
            // Seven checkboxes post as repM, repT, repW, repTh, repFr, repSa and repSu. A checkbox
            // is submitted only when ticked, with the value "on" because none sets a value, so an
            // unticked day is simply absent from the form data. Each onchange passes CheckDay the
            // short code for its own id; the Th box, for example, passes 'th' to flip #thChk.
            WriteLiteral(@"</span>

                <div class=""btn-group"" data-toggle=""buttons"">
                    <label class=""btn btn-scheduling-form"" id=""day1"">
                        <input type=""checkbox"" name=""repM"" id=""mChk"" autocomplete=""off"" onchange=""CheckDay('m')""> M
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""day2"">
                        <input type=""checkbox"" name=""repT"" id=""tChk"" autocomplete=""off"" onchange=""CheckDay('t')"">T
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""day3"">
                        <input type=""checkbox"" name=""repW"" id=""wChk"" autocomplete=""off"" onchange=""CheckDay('w')""> W
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""day4"">
                        <input type=""checkbox"" name=""repTh"" id=""thChk"" autocomplete=""off"" onchange=""CheckDay('th')""> Th
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""day5"">
    ");
            WriteLiteral(@"                    <input type=""checkbox"" name=""repFr"" id=""fChk"" autocomplete=""off"" onchange=""CheckDay('f')""> F
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""day6"">
                        <input type=""checkbox"" name=""repSa"" id=""saChk"" autocomplete=""off"" onchange=""CheckDay('sa')""> Sa
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""day7"">
                        <input type=""checkbox"" name=""repSu"" id=""suChk"" autocomplete=""off"" onchange=""CheckDay('su')""> Su
                    </label>
                </div>
            </div>
        </div>
        <div class=""form-inline"">
            <br />
            <div class=""input-group input-append date form_datetime dateITA schedule-start-time col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(48453, 13, false);
#line 856 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStartTime);

#line default
#line hidden
            EndContext();
            BeginContext(48466, 634, true);
            // The weekly start field's id is schedule_time_on2 but its posted name is
            // schedule_time1. repeatSelectChange fills it from the default start time when
            // 'weekly' is chosen, and the weekly stop-date check reads it by id.
            WriteLiteral(@"</span>
                <input type=""text"" id=""schedule_time_on2"" name=""schedule_time1"" class=""form-control input-sm"">
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
            </div>


            <script type=""text/javascript"">
                $("".form_datetime"").datetimepicker({
                    format: ""dd/mm/yyyy hh:ii"",
                    autoclose: true,
                    todayBtn: true,
                    startDate: """);
            EndContext();
            BeginContext(49101, 55, false);
#line 866 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                            Write(DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(49156, 318, true);
            WriteLiteral(@""",
                    minuteStep: 10,
                    pickerPosition: ""top-left""
                });
            </script>
        </div>
        <br />



        <div class=""form-inline"">
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(49475, 8, false);
#line 880 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStop);

#line default
#line hidden
            EndContext();
            BeginContext(49483, 340, true);
            // The weekly radios pass afterWeekly, onDateWeekly and neverWeekly, which are handled
            // only by the weekly if chain inside stopSelect.
            WriteLiteral(@"</span>

                <div class=""btn-group"" data-toggle=""buttons"">
                    <label class=""btn btn-scheduling-form"" id=""afterWeeklyLabel"" onclick=""validationAction('after','weekly')"">
                        <input type=""radio"" name=""options"" id=""afterWeeklyCheck"" onchange=""stopSelect('afterWeekly')"" autocomplete=""off""> ");
            EndContext();
            BeginContext(49824, 9, false);
#line 883 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                   Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(49833, 297, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""onDateWeeklyLabel"" onclick=""validationAction('on','weekly')"">
                        <input type=""radio"" name=""options"" id=""onDateWeeklyCheck"" onchange=""stopSelect('onDateWeekly')"" autocomplete=""off"">");
            EndContext();
            BeginContext(50131, 10, false);
#line 886 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                   Write(_lbOnDate);

#line default
#line hidden
            EndContext();
            BeginContext(50141, 313, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form active"" id=""neverWeeklyLabel"" onclick=""validationAction('never','weekly')"">
                        <input type=""radio"" name=""options"" id=""neverWeeklyCheck"" autocomplete=""off"" onchange=""stopSelect('neverWeekly')"" checked> ");
            EndContext();
            BeginContext(50455, 9, false);
#line 889 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                                                                                                                   Write(_lbNever);

#line default
#line hidden
            EndContext();
            BeginContext(50464, 309, true);
            WriteLiteral(@"
                    </label>

                </div>
            </div>

            <div class=""form-inline"" style=""display:none"" id=""displayDayAfterWeek"">
                <br />
                <div class=""input-group col-lg-5 col-md-7"">
                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(50774, 9, false);
#line 897 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(50783, 178, true);
            WriteLiteral("</span>\r\n                    <input type=\"text\" id=\"week_after\" class=\"form-control input-sm\" name=\"stopAfterWeek\" />\r\n                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(50962, 15, false);
#line 899 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbOcc);

#line default
#line hidden
            EndContext();
            BeginContext(50977, 349, true);
            WriteLiteral(@"</span>
                </div>
            </div>

            <div class=""form-inline"" style=""display:none"" id=""displayDayStopOnWeek"">
                <br />

                <div class=""input-group  input-append date form_datetime dateITA col-lg-5 col-md-7"" id=""dtsStopOnWeekly"">
                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(51327, 10, false);
#line 906 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbStopOn);

#line default
#line hidden
            EndContext();
            BeginContext(51337, 946, true);
            // A change on the #dtsStopOnWeekly group validates #week_time_on against the weekly
            // start field #schedule_time_on2.
            WriteLiteral(@"</span>
                    <input type=""text"" id=""week_time_on"" name=""schedule_time_on"" class=""form-control input-sm"">
                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                    <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
                </div>

                <script type=""text/javascript"">
                    $(""#dtsStopOnWeekly"").change(function (ev) {
                        validateStartTimeAndStopOn($(""#schedule_time_on2"").val(), $(""#week_time_on""));
                    })
                                    $("".schedule_time_on"").datetimepicker({
                                        format: ""dd/mm/yyyy hh:ii"",
                                        autoclose: true,
                                        todayBtn: true,
                                        startDate: """);
            EndContext();
            BeginContext(52284, 41, false);
#line 918 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                    Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(52325, 632, true);
            WriteLiteral(@""",
                                        minuteStep: 10,
                                        pickerPosition: ""top-left""
                                    });
                </script>
            </div>

            <input type=""hidden"" name=""dailyTspId"" />
        </div>


        <input type=""hidden"" name=""dailyTspId"" />
    </div>
</div>
<div id=""monthlyZone"" style=""display:none"">
    <div class=""well"">
        <div class=""form-inline"">


            <div class=""form-inline"">
                <div class=""input-group col-lg-5 col-md-7"">
                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(52958, 15, false);
#line 940 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbSchRe);

#line default
#line hidden
            EndContext();
            BeginContext(52973, 177, true);
            // The monthly repeat row sits in a form-inline nested inside another form-inline,
            // unlike the flat rows of the first four zones. The interval box is #repeatMonth.
            WriteLiteral("</span>\r\n                    <input type=\"text\" id=\"repeatMonth\" class=\"form-control input-sm\" name=\"repeatMonth\" />\r\n                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(53151, 16, false);
#line 942 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbSchMonth);

#line default
#line hidden
            EndContext();
            BeginContext(53167, 296, true);
            WriteLiteral(@"</span>
                </div>
            </div>
        </div>
        <div class=""form-inline"">
            <br />
            <div class=""input-group input-append date form_datetime dateITA schedule-start-time col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(53464, 13, false);
#line 948 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStartTime);

#line default
#line hidden
            EndContext();
            BeginContext(53477, 633, true);
            WriteLiteral(@"</span>
                <input type=""text"" id=""schedule_time_on_3"" name=""schedule_time1"" class=""form-control input-sm"">
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
            </div>

            <script type=""text/javascript"">
                $("".form_datetime"").datetimepicker({
                    format: ""dd/mm/yyyy hh:ii"",
                    autoclose: true,
                    todayBtn: true,
                    startDate: """);
            EndContext();
            BeginContext(54111, 55, false);
#line 958 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                            Write(DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(54166, 318, true);
            WriteLiteral(@""",
                    minuteStep: 10,
                    pickerPosition: ""top-left""
                });
            </script>

        </div>
        <br />


        <div class=""form-inline"">
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(54485, 8, false);
#line 968 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStop);

#line default
#line hidden
            EndContext();
            BeginContext(54493, 342, true);
            // The monthly labels pass 'monthly' to validationAction, while the monthly radios pass
            // the shorter afterMonth, onDateMonth and neverMonth to stopSelect; the two handlers
            // therefore expect different spellings.
            WriteLiteral(@"</span>

                <div class=""btn-group"" data-toggle=""buttons"">
                    <label class=""btn btn-scheduling-form"" id=""afterMonthlyLabel"" onclick=""validationAction('after','monthly')"">
                        <input type=""radio"" name=""options"" id=""afterMonthlyCheck"" onchange=""stopSelect('afterMonth')"" autocomplete=""off""> ");
            EndContext();
            BeginContext(54836, 9, false);
#line 971 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                    Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(54845, 299, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""onDateMonthlyLabel"" onclick=""validationAction('on','monthly')"">
                        <input type=""radio"" name=""options"" id=""onDateMonthlyCheck"" onchange=""stopSelect('onDateMonth')"" autocomplete=""off"">");
            EndContext();
            BeginContext(55145, 10, false);
#line 974 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                    Write(_lbOnDate);

#line default
#line hidden
            EndContext();
            BeginContext(55155, 315, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form active"" id=""neverMonthlyLabel"" onclick=""validationAction('never','monthly')"">
                        <input type=""radio"" name=""options"" id=""neverMonthlyCheck"" autocomplete=""off"" onchange=""stopSelect('neverMonth')"" checked> ");
            EndContext();
            BeginContext(55471, 9, false);
#line 977 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                                                                                                                     Write(_lbNever);

#line default
#line hidden
            EndContext();
            BeginContext(55480, 307, true);
            WriteLiteral(@"
                    </label>

                </div>
            </div>
        </div>

        <div class=""form-inline"" style=""display:none"" id=""displayMonthAfter"">
            <br />
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(55788, 9, false);
#line 985 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(55797, 172, true);
            WriteLiteral("</span>\r\n                <input type=\"text\" id=\"month_after\" name=\"stopAfterMonth\" class=\"form-control input-sm\" />\r\n                <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(55970, 15, false);
#line 987 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbOcc);

#line default
#line hidden
            EndContext();
            BeginContext(55985, 324, true);
            WriteLiteral(@"</span>
            </div>
        </div>

        <div class=""form-inline"" style=""display:none"" id=""displayMonthStopOn"">
            <br />

            <div class=""input-group  input-append date form_datetime dateITA col-lg-5 col-md-7"" id=""dtsStopOnMonthly"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(56310, 10, false);
#line 993 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbStopOn);

#line default
#line hidden
            EndContext();
            BeginContext(56320, 898, true);
            // A change on the #dtsStopOnMonthly group validates #month_time_on against the monthly
            // start field #schedule_time_on_3.
            WriteLiteral(@"</span>
                <input type=""text"" id=""month_time_on"" name=""schedule_time_on"" class=""form-control input-sm"">
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
            </div>

            <script type=""text/javascript"">
                $(""#dtsStopOnMonthly"").change(function (ev) {
                    validateStartTimeAndStopOn($(""#schedule_time_on_3"").val(), $(""#month_time_on""));
                })
                                $("".schedule_time_on"").datetimepicker({
                                    format: ""dd/mm/yyyy hh:ii"",
                                    autoclose: true,
                                    todayBtn: true,
                                    startDate: """);
            EndContext();
            BeginContext(57219, 41, false);
#line 1005 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                    Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(57260, 538, true);
            WriteLiteral(@""",
                                    minuteStep: 10,
                                    pickerPosition: ""top-left""
                                });
            </script>
        </div>

        <input type=""hidden"" name=""dailyTspId"" />
    </div>

</div>
<div id=""yearlyZone"" style=""display:none"">
    <div class=""well"">
        <div class=""form-inline"">


            <div class=""form-inline"">
                <div class=""input-group col-lg-5 col-md-7"">
                    <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(57799, 15, false);
#line 1022 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbSchRe);

#line default
#line hidden
            EndContext();
            BeginContext(57814, 175, true);
            // The yearly interval box, #repeatYear, is the last of the six repeat boxes that
            // repeatSelectChange empties whenever the frequency changes.
            WriteLiteral("</span>\r\n                    <input type=\"text\" id=\"repeatYear\" class=\"form-control input-sm\" name=\"repeatYear\" />\r\n                    <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(57990, 15, false);
#line 1024 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                      Write(_lbSchYear);

#line default
#line hidden
            EndContext();
            BeginContext(58005, 296, true);
            WriteLiteral(@"</span>
                </div>
            </div>
        </div>
        <div class=""form-inline"">
            <br />
            <div class=""input-group input-append date form_datetime dateITA schedule-start-time col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(58302, 13, false);
#line 1031 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStartTime);

#line default
#line hidden
            EndContext();
            BeginContext(58315, 635, true);
            WriteLiteral(@"</span>
                <input type=""text"" id=""schedule_time_on_4"" name=""schedule_time1"" class=""form-control input-sm"">
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
            </div>


            <script type=""text/javascript"">
                $("".form_datetime"").datetimepicker({
                    format: ""dd/mm/yyyy hh:ii"",
                    autoclose: true,
                    todayBtn: true,
                    startDate: """);
            EndContext();
            BeginContext(58951, 55, false);
#line 1041 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                            Write(DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(59006, 316, true);
            WriteLiteral(@""",
                    minuteStep: 10,
                    pickerPosition: ""top-left""
                });
            </script>
        </div>
        <br />


        <div class=""form-inline"">
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(59323, 8, false);
#line 1049 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                   Write(_lbStop);

#line default
#line hidden
            EndContext();
            BeginContext(59331, 337, true);
            // The yearly labels pass 'yearly' to validationAction, while the yearly radios pass
            // afterYear, onDateYear and neverYear to stopSelect, in the same shortened form as the
            // monthly names.
            WriteLiteral(@"</span>

                <div class=""btn-group"" data-toggle=""buttons"">
                    <label class=""btn btn-scheduling-form"" id=""afterYearlyLabel"" onclick=""validationAction('after','yearly')"">
                        <input type=""radio"" name=""options"" id=""afterYearlyCheck"" onchange=""stopSelect('afterYear')"" autocomplete=""off"">");
            EndContext();
            BeginContext(59669, 9, false);
#line 1052 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                   Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(59678, 295, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form"" id=""onDateYearlyLabel"" onclick=""validationAction('on','yearly')"">
                        <input type=""radio"" name=""options"" id=""onDateYearlyCheck"" onchange=""stopSelect('onDateYear')"" autocomplete=""off"">");
            EndContext();
            BeginContext(59974, 10, false);
#line 1055 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                   Write(_lbOnDate);

#line default
#line hidden
            EndContext();
            BeginContext(59984, 310, true);
            WriteLiteral(@"
                    </label>
                    <label class=""btn btn-scheduling-form active"" id=""neverYearlyLabel"" onclick=""validationAction('never','yearly')"">
                        <input type=""radio"" name=""options"" id=""neverYearlyCheck"" autocomplete=""off"" onchange=""stopSelect('neverYear')"" checked>");
            EndContext();
            BeginContext(60295, 9, false);
#line 1058 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                                                                                                                                                                                   Write(_lbNever);

#line default
#line hidden
            EndContext();
            BeginContext(60304, 306, true);
            WriteLiteral(@"
                    </label>

                </div>
            </div>
        </div>

        <div class=""form-inline"" style=""display:none"" id=""displayYearAfter"">
            <br />
            <div class=""input-group col-lg-5 col-md-7"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(60611, 9, false);
#line 1066 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbAfter);

#line default
#line hidden
            EndContext();
            BeginContext(60620, 170, true);
            WriteLiteral("</span>\r\n                <input type=\"text\" id=\"year_after\" class=\"form-control input-sm\" name=\"stopAfterYear\" />\r\n                <span class=\"input-group-addon add-on\">");
            EndContext();
            BeginContext(60791, 15, false);
#line 1068 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbOcc);

#line default
#line hidden
            EndContext();
            BeginContext(60806, 322, true);
            WriteLiteral(@"</span>
            </div>
        </div>

        <div class=""form-inline"" style=""display:none"" id=""displayYearStopOn"">
            <br />

            <div class=""input-group  input-append date form_datetime dateITA col-lg-5 col-md-7"" id=""dtsStopOnYearly"">
                <span class=""input-group-addon add-on"">");
            EndContext();
            BeginContext(61129, 10, false);
#line 1074 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                  Write(_lbStopOn);

#line default
#line hidden
            EndContext();
            BeginContext(61139, 895, true);
            // A change on the #dtsStopOnYearly group validates #year_time_on against the yearly
            // start field #schedule_time_on_4.
            WriteLiteral(@"</span>
                <input type=""text"" id=""year_time_on"" name=""schedule_time_on"" class=""form-control input-sm"">
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-remove""></i></span>
                <span class=""input-group-addon add-on""><i class=""glyphicon glyphicon-calendar glyphicon-dashboard""></i></span>
            </div>

            <script type=""text/javascript"">
                $(""#dtsStopOnYearly"").change(function (ev) {
                    validateStartTimeAndStopOn($(""#schedule_time_on_4"").val(), $(""#year_time_on""));
                })
                                $("".schedule_time_on"").datetimepicker({
                                    format: ""dd/mm/yyyy hh:ii"",
                                    autoclose: true,
                                    todayBtn: true,
                                    startDate: """);
            EndContext();
            BeginContext(62035, 41, false);
#line 1086 "E:\LifeCycleClient\RALVIDOR.Flowster.Web.Views\Views\Tasks\ModalScheduled.cshtml"
                                                    Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
            EndContext();
            BeginContext(62076, 276, true);
            WriteLiteral(@""",
                                    minuteStep: 10,
                                    pickerPosition: ""top-left""
                                });
            </script>
        </div>




        <input type=""hidden"" name=""dailyTspId"" />
    </div>
</div>
");
            // Closes the last literal, which ends with the yearly zone's closing div. The yearly
            // zone is the final markup this page writes.
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Supplies the HttpContext whose _culture cookie chooses the label language at the start
        /// of ExecuteAsync. Like every RazorInject property here, it is set when the page is
        /// activated, before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        /// <summary>
        /// These RazorInject properties are filled by the same activation step and are available to
        /// the page body through their property names.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
