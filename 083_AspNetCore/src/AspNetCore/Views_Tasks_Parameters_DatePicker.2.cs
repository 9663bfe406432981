/*
 * Renders one date parameter of a workflow form as an HTML list item with date-picker inputs,
 * validation hooks and inline scripts. It first reads which named entries exist in Model.Config.
 * It then turns Model.DefaultValue into a DateTime called selectedDate and trims DefaultValue
 * itself, and those values feed every input's value and data-date. Three JavaScript handler
 * functions, named after Model.Id, are written once near the top. Inline scripts further down call
 * them as the browser parses them, so that block must stay ahead of the markup. Separate Regex,
 * ItemsFromGlobal and MinDateValue sections then each emit their own input variants, and more than
 * one of them can render for the same parameter.
 */
using System;
using System.Linq;

namespace AspNetCore
{
public partial class Views_Tasks_Parameters_DatePicker : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> {
  #pragma warning disable 1998
        /// <summary>
        /// Renders the whole view in one pass, in a fixed order. It first computes configuration
        /// flags and normalises DefaultValue and selectedDate, because every later section reads
        /// those values. It then writes the shared handler script, the optional start-button script
        /// and the opening li element. Last come the validator registration, the label and
        /// description, and each date section whose Config entry exists.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
// Each BeginContext/EndContext pair brackets one write and passes the page's instrumentation a
// position, a length and whether the text is a fixed literal. The pairs do not change the HTML
// that is produced, so they can be ignored when following the output.
BeginContext(242, 2, true);
            WriteLiteral("\r\n");
EndContext();
            // A null Today counts as false here. Only an explicit true turns on the clamping below
            // that moves a past default date forward to today.
            var isToday = Model.Today.HasValue ? Model.Today.Value : false;
            // Each flag only records whether some Config entry has that exact Name, whatever its
            // Value is. Any also makes duplicate entries count once. The Disable entry sets
            // renderingHidden, while the Hidden entry sets isHidden, and the two lead to different
            // markup further down.
            var renderingHidden = Model.Config.Any(x => x.Name == "Disable");
            var isHidden = Model.Config.Any(x => x.Name == "Hidden");
            var itemsFromGlobal = Model.Config.Any(x => x.Name == "ItemsFromGlobal");
            var visibilityExpression = Model.Config.Any(x => x.Name == "VisibilityExpression");
            var isRequired = Model.Config.Any(x => x.Name == "IsRequired");
            var hasRegex = Model.Config.Any(x => x.Name == "Regex");
            var hasRegexMessage = Model.Config.Any(x => x.Name == "RegexMessage");
            // ConfigLst chooses between the "input-group date" layout, which has a clear icon and
            // a calendar icon, and the "input-append" layout, which has an add-on icon, inside
            // each section below.
            var hasConfigList = Model.Config.Any(x => x.Name == "ConfigLst");
            var hasMinDateValue = Model.Config.Any(x => x.Name == "MinDateValue");
            // hasMaxDateValue looks only at the Config entry, not at Model.MaxDateValue. It
            // decides whether the first two parse formats carry a time part and how the default
            // value is trimmed further down.
            var hasMaxDateValue = Model.Config.Any(x => x.Name == "MaxDateValue");
            // Replacing a null DefaultValue with an empty string lets the many later
            // DefaultValue.ToString() calls run without a null check. An empty value then means
            // "no default" throughout the view.
            Model.DefaultValue = Model.DefaultValue ?? "";

            // ParseExact tries these patterns in turn. With a MaxDateValue entry the first two
            // expect a time, either "h:mm:ss tt" or "hh:mm". Without one, both are plain
            // "dd/MM/yyyy", which the list repeats later. The rest accept single-digit days or
            // months and 24-hour times, so "7/03/yyyy 14:05" matches "d/MM/yyyy HH:mm".
            var datePickerFormats = new[] { "dd/MM/yyyy" + (hasMaxDateValue ? " h:mm:ss tt" : ""), "dd/MM/yyyy" + (hasMaxDateValue ? " hh:mm" : ""), "dd/MM/yyyy h:mm:ss tt", "dd/M/yyyy h:mm:ss tt", "dd/MM/yyyy hh:mm", "dd/MM/yyyy", "d/MM/yyyy", "dd/MM/yyyy HH:mm", "d/MM/yyyy HH:mm" };

            // A non-empty DefaultValue must match one of the formats, or DateTime.ParseExact
            // throws a FormatException and the page fails to render. An empty value gives
            // DateTime.Now for now, and the empty-value step below replaces it with todayDate.
            DateTime selectedDate = (Model.DefaultValue).ToString() != string.Empty ? DateTime.ParseExact((Model.DefaultValue).ToString(), datePickerFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None) : DateTime.Now;
            var dateTime = DateTime.Now;
            // Formatting the current time and parsing it back drops seconds and milliseconds.
            // Because "hh" is a 12-hour field written with no AM/PM marker, a render at 15:40
            // comes back as 03:40 on the same day. The Date part never changes, and that is all
            // the .Date comparisons below read.
            var todayDate = DateTime.ParseExact(dateTime.ToString("dd/MM/yyyy hh:mm", System.Globalization.CultureInfo.InvariantCulture), "dd/MM/yyyy hh:mm", System.Globalization.CultureInfo.InvariantCulture);

            // valueToCheck is a string copy of the default. The trimming below writes it back to
            // DefaultValue, but selectedDate has already been parsed and keeps the full time.
            var valueToCheck = (Model.DefaultValue).ToString();
            // An empty default makes selectedDate equal to todayDate, not the raw DateTime.Now
            // parsed above. Both share the same calendar day.
            var foldedDate = string.IsNullOrEmpty((Model.DefaultValue).ToString());
            if (foldedDate == true)
            {
                selectedDate = todayDate;
            }
            // Two or more slashes mark a value that has a full day/month/year part. Only such
            // values are trimmed, and a value with no slashes passes through unchanged.
            var countSlashes = valueToCheck.Count(f => f == '/');
            if (countSlashes >= 2)
            {
                if (hasMaxDateValue)
                {
                    // With a MaxDateValue entry the value keeps its date and hour and minute, but
                    // drops everything from the last colon on. For example, a time part "9:15:00
                    // AM" becomes "9:15", because the last colon precedes the seconds. The value
                    // must contain a colon for this cut to find a position.
                    var index = valueToCheck.LastIndexOf(":");
                    valueToCheck = valueToCheck.Remove(index);
                    Model.DefaultValue = valueToCheck;
                }
                else
                {
                    // Without a MaxDateValue entry only the text before the first space is kept.
                    // For example, "dd/MM/yyyy 9:15:00 AM" becomes just its date, which matches
                    // the plain "dd/MM/yyyy" pattern that the hidden-parameter sections parse
                    // later.
                    valueToCheck = valueToCheck.Split(' ')[0];
                    Model.DefaultValue = valueToCheck;
                }
            }

            // The Today rule means the parameter may not hold a date before today. This block
            // warns about hidden or disabled values that break the rule and moves past defaults
            // forward to today.
            if (isToday == true)
            {
                // A hidden or disabled parameter shows the user no picker, so a past default
                // cannot be fixed on screen. Only when a Regex entry also exists does the view
                // block the start action with the script below.
                if (renderingHidden || isHidden)
                {
                    try
                    {
                        // The comparison uses .Date on both sides, so a default from earlier today
                        // is not "prior". The check runs before the clamp further down, which is
                        // why it still sees the original past date.
                        if (hasRegex && selectedDate.Date < todayDate.Date)
                        {
// The emitted ready handler disables the element with id startButton and sets a title that
// explains the Today rule. The datepickerOnClickMinMax handler written below re-enables that
// element and clears the title after any date change.
BeginContext(3096, 428, true);
            WriteLiteral(@"
                        <script>
                        $(document).ready(function () {
                            $('#startButton').prop('disabled', true);
                            $(""#startButton"").attr('title', 'Today validation is set. Not allowed to set values prior to workflow start date (in hidden or disabled parameters)');
                        });
                        </script>
                    ");
EndContext();
                        }
                    }
                    catch
                    {

                    }
                }
                // A default that lies before today is replaced by todayDate. For example, a
                // default from three days ago becomes today's date with todayDate's time of day,
                // and every later value and defaultDate output then shows today.
                if (selectedDate.Date < todayDate.Date)
                {
                    selectedDate = todayDate;
                    // The clamped default is stored as a date-only string. The later
                    // DefaultValue-based values and ParseExact calls therefore see "dd/MM/yyyy",
                    // which every format list in this view accepts.
                    Model.DefaultValue = selectedDate.ToString("dd/MM/yyyy");
                }
            }
BeginContext(3810, 42, true);
            // This script block defines three handler functions. Each name ends with Model.Id, so
            // several date parameters on one page each get their own datepickerOnClick,
            // datepickerOnClickNoMinMax and datepickerOnClickMinMax functions without clashing.
            WriteLiteral("\r\n<script>\r\n    function datepickerOnClick");
EndContext();
BeginContext(3854, 8, false);
               // Model.Id is written through Write, which HTML-encodes it. It becomes part of both
               // the function name and the "#dp_" element selector, so it has to form a valid
               // identifier and id fragment.
               Write(Model.Id);
EndContext();
BeginContext(3863, 47, true);
            WriteLiteral("(htmlEl, startDate, endDate) {\r\n        $(\'#dp_");
EndContext();
BeginContext(3911, 8, false);
   Write(Model.Id);
EndContext();
BeginContext(3919, 1382, true);
            // On changeDate the handler hides the picker and reads the chosen date. It then builds
            // comparable Date objects for that date and for the startDate and endDate strings.
            // Those strings must be in dd/MM/yyyy form, because split('/') reads index 0 as day, 1
            // as month and 2 as year.
            WriteLiteral(@"')
            .datepicker({
                clearBtn: true
            })
            .on('changeDate', function (ev) {
                $(this).datepicker('hide');

                var valoare = $(this).datepicker('getDate');
                console.log(valoare);
                //var datFormat = valoare.split('/');
                var day = valoare.getDate();
                var month = valoare.getMonth() + 1;
                var year = valoare.getFullYear();

                var dateFormatted = new Date(year, month, day);
                console.log(dateFormatted);
                var startedDate = startDate ;
                var endedDate = endDate;
                var dateSF = startedDate.split('/');
                var days = dateSF[0];
                var months = dateSF[1];
                var years = dateSF[2];
                var dateStartedFormatted = new Date(years,months, days);
                var dateEF = endedDate.split('/');
                var daye = dateEF[0];
     ");
// Both bounds are built with the same constructor call from day, month and year parts as the
// picked date, so the three values can be compared directly. The picked date must lie within both
// bounds, inclusive, before the Today rule is checked.
WriteLiteral(@"           var monthe = dateEF[1];
                var yeare = dateEF[2];
                var dateStartedEndFormatted = new Date(yeare, monthe, daye);

                if((dateFormatted >= dateStartedFormatted) && (dateFormatted<=dateStartedEndFormatted))
                {
                    var dateToday = """";

                    var isToday = '");
EndContext();
BeginContext(5302, 11, false);
               // A Today value of true or false is written as "True" or "False", and toLowerCase
               // makes the script compare against 'true'. A null Today writes nothing, so the
               // empty string never equals 'true' and the Today check is skipped.
               Write(Model.Today);
EndContext();
BeginContext(5313, 101, true);
            WriteLiteral("\'.toLowerCase();\r\n                    if (isToday == \'true\') {\r\n                        dateToday = \'");
EndContext();
BeginContext(5415, 69, false);
                          // dateToday is selectedDate's date, fixed when the page is rendered.
                          // Under the Today rule the clamp above has already moved selectedDate to
                          // today or later, so this is the earliest date the picker accepts.
                          Write(selectedDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
EndContext();
BeginContext(5484, 549, true);
            // The today string is split the same way as the bounds. A picked date before it
            // triggers an alert with the localised message and resets the picker to dateToday.
            WriteLiteral(@"';

                        var dateFormattedToday = dateToday;
                        var datFormatToday = dateFormattedToday.split('/');
                        var dayToday = datFormatToday[0];
                        var monthToday = datFormatToday[1];
                        var yearToday = datFormatToday[2];
                        var dateFormattedTodayJS = new Date(yearToday, monthToday, dayToday);
                        if (dateFormatted < dateFormattedTodayJS)
                        {
                            alert( '");
EndContext();
BeginContext(6034, 37, false);
                             // The localised resource text goes inside a single-quoted JavaScript
                             // string. Write HTML-encodes it, so quotes in the resource are
                             // emitted as entities rather than as raw quote characters.
                             Write(RALVIDOR.Flowster.Web.Resources.Tasks.TodayValidationMsgOnlyForAlerts);
EndContext();
BeginContext(6071, 780, true);
            // For an out-of-range pick the picker is set to the nearer bound, endedDate when the
            // pick is too late and startDate when it is too early. The alert then names both
            // bounds in their dd/MM/yyyy form.
            WriteLiteral(@"');
                            $(this).datepicker('setDate', dateToday);
                            console.log(dateToday);
                        }
                    }
                } else {
                    if(dateFormatted > dateStartedEndFormatted) {
                        $(this).datepicker('setDate', endedDate);
                        console.log(endedDate);
                    } else if(dateFormatted < dateStartedFormatted) {
                        $(this).datepicker('setDate', startDate);
                        console.log(startDate);
                    }

                    alert('Please select a valid date between ' + startDate + ' and ' + endedDate);
                }
        });
    }

    function datepickerOnClickNoMinMax");
EndContext();
BeginContext(6853, 8, false);
                           // The NoMinMax variant has no range parameters. It only enforces the
                           // Today rule, and is used where MinDateValue or MaxDateValue is
                           // missing.
                           Write(Model.Id);
EndContext();
BeginContext(6862, 27, true);
            WriteLiteral("(htmlEl) {\r\n        $(\'#dp_");
EndContext();
BeginContext(6890, 8, false);
   Write(Model.Id);
EndContext();
BeginContext(6898, 218, true);
            WriteLiteral(@"').datepicker({
            clearBtn: true
        }).on('changeDate',
            function (ev) {
                $(this).datepicker('hide');

                var dateToday = """";
                var isToday = '");
EndContext();
BeginContext(7117, 11, false);
               Write(Model.Today);
EndContext();
BeginContext(7128, 93, true);
            WriteLiteral("\'.toLowerCase();\r\n                if (isToday == \'true\') {\r\n                    dateToday = \'");
EndContext();
BeginContext(7222, 69, false);
                      // As in the range handler, the render-time selectedDate is the floor. When
                      // Today is not true, dateToday stays empty and the handler does nothing
                      // after hiding the picker.
                      Write(selectedDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
EndContext();
BeginContext(7291, 1076, true);
            // The picked date and dateToday are rebuilt as Date objects with the same
            // day/month/year construction, so a pick earlier than the render-time floor is
            // detected and reset.
            WriteLiteral(@"';
                    console.log(dateToday);
                    var value = $(this).datepicker('getDate');
                    //var dateSplitted = value.split('/');
                    console.log(value);
                    var day = value.getDate();
                    var month = value.getMonth() + 1;
                    var year = value.getFullYear();

                    var dateFormatted3 = new Date(year, month, day);
                    console.log(dateFormatted3);
                    var dateFormattedToday3 = dateToday;
                    var datFormatToday3 = dateFormattedToday3.split('/');


                    var dayToday3 = datFormatToday3[0];
                    var monthToday3 = datFormatToday3[1];
                    var yearToday3 = datFormatToday3[2];

                    var dateFormattedTodayJS3 = new Date(yearToday3, monthToday3, dayToday3);
                    console.log(dateFormattedTodayJS3);
                    if (dateFormatted3 < dateFormattedTodayJS3)
  ");
WriteLiteral("                  {\r\n                        alert(\'");
EndContext();
BeginContext(8368, 37, false);
                         Write(RALVIDOR.Flowster.Web.Resources.Tasks.TodayValidationMsgOnlyForAlerts);
EndContext();
BeginContext(8405, 172, true);
            WriteLiteral("\');\r\n                        $(this).datepicker(\'setDate\', dateToday);\r\n                    }\r\n                }\r\n        });\r\n    }\r\n\r\n    function datepickerOnClickMinMax");
EndContext();
BeginContext(8579, 8, false);
                          // The MinMax variant repeats the range and Today checks of
                          // datepickerOnClick. It also re-enables the element with id startButton
                          // on every change.
                          Write(Model.Id);
EndContext();
BeginContext(8588, 47, true);
            WriteLiteral("(htmlEl, startDate, endDate) {\r\n        $(\'#dp_");
EndContext();
BeginContext(8636, 8, false);
   Write(Model.Id);
EndContext();
BeginContext(8644, 1377, true);
            // Re-enabling startButton and clearing its title here undoes the disabling written by
            // the Today script above and by the ItemsFromGlobal block below. Only the
            // ItemsFromGlobal section's input-append layout calls this variant.
            WriteLiteral(@"').datepicker({
            clearBtn: true
        }).on('changeDate',
            function (ev) {
                $(this).datepicker('hide');

                $('#startButton').prop('disabled', false);
                $('#startButton').attr('title', '');

                var valoare = $(this).datepicker('getDate');
                //var datFormat = valoare.split('/');

                var day = valoare.getDate();
                var month = valoare.getMonth() + 1;
                var year = valoare.getFullYear();

                var dateFormatted = new Date(year, month, day);
                var startedDate = startDate;
                var endedDate = endDate;
                var dateSF = startedDate.split('/');
                var days = dateSF[0];
                var months = dateSF[1];
                var years = dateSF[2];
                var dateStartedFormatted = new Date(years, months, days);
                var dateEF = endedDate.split('/');
                var daye = dateEF");
// Here the range handler's comparison is repeated. A pick between the two bounds, inclusive, goes
// on to the Today check, and anything else falls to the snapping branch.
WriteLiteral("[0];\r\n                var monthe = dateEF[1];\r\n                var yeare = dateEF[2];\r\n                var dateStartedEndFormatted = new Date(yeare, monthe, daye);\r\n                if ((dateFormatted >= dateStartedFormatted) && (dateFormatted <= dateStartedEndFormatted)) {\r\n                    var dateToday1 = \"\";\r\n                    var isToday1 = \'");
EndContext();
BeginContext(10022, 11, false);
                   Write(Model.Today);
EndContext();
BeginContext(10033, 103, true);
            WriteLiteral("\'.toLowerCase();\r\n                    if (isToday1 == \'true\') {\r\n                        dateToday1 = \'");
EndContext();
BeginContext(10137, 69, false);
                           // This is the same render-time floor as in the other two handlers, so
                           // all three agree on the earliest allowed date for this parameter.
                           Write(selectedDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
EndContext();
BeginContext(10206, 538, true);
            WriteLiteral(@"';

                        var dateFormattedToday1 = dateToday1;
                        var datFormatToday1 = dateFormattedToday1.split('/');
                        var dayToday1 = datFormatToday1[0];
                        var monthToday1 = datFormatToday1[1];
                        var yearToday1 = datFormatToday1[2];
                        var dateFormattedTodayJS1 = new Date(yearToday1, monthToday1, dayToday1);
                        if (dateFormatted < dateFormattedTodayJS1) {
                            alert('");
EndContext();
BeginContext(10745, 37, false);
                             Write(RALVIDOR.Flowster.Web.Resources.Tasks.TodayValidationMsgOnlyForAlerts);
EndContext();
BeginContext(10782, 607, true);
            // Out-of-range handling matches datepickerOnClick: the picker snaps to the nearer
            // bound and an alert lists the allowed range.
            WriteLiteral(@"');
                            $(this).datepicker('setDate', dateToday1);
                        }
                    }
                } else {
                    if (dateFormatted > dateStartedEndFormatted) {
                        $(this).datepicker('setDate', endedDate);
                    } else if (dateFormatted < dateStartedFormatted) {
                        $(this).datepicker('setDate', startDate);
                    }
                    alert('Please select a valid date between ' + startDate + ' and ' + endedDate);
                }
            });
    }
</script>

");
EndContext();
        // For parameters whose items come from the global set, a ready handler may disable
        // startButton when the current date lies outside MinDateValue or MaxDateValue and no
        // default supplies a value.
        if (itemsFromGlobal)
        {
BeginContext(11425, 86, true);
            WriteLiteral("        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n");
EndContext();
                // The check needs MinDateValue, an empty default and today's date before the
                // minimum. todayDate.Date is at midnight and is compared with the full
                // MinDateValue, so a minimum later on the same day still counts as "after today".
                // For example, a minimum at 10:00 today disables the button.
                if (Model.MinDateValue.HasValue && string.IsNullOrEmpty((Model.DefaultValue).ToString()) && todayDate.Date < Model.MinDateValue)
                {
BeginContext(11720, 273, true);
            WriteLiteral("\r\n                    $(\'#startButton\').prop(\'disabled\', true);\r\n                    $(\"#startButton\").attr(\'title\', \'Validation is set. Not allowed to set current date smaller or greater than the chosen min/max value (in hidden or disabled parameters)\');\r\n                ");
EndContext();
                }
                // The maximum check mirrors the minimum check. Today's midnight later than
                // MaxDateValue disables startButton with the same title, so a maximum earlier
                // today does not trigger it.
                if (Model.MaxDateValue.HasValue && string.IsNullOrEmpty((Model.DefaultValue).ToString()) && todayDate.Date > Model.MaxDateValue)
                {
BeginContext(12209, 273, true);
            WriteLiteral("\r\n                    $(\'#startButton\').prop(\'disabled\', true);\r\n                    $(\"#startButton\").attr(\'title\', \'Validation is set. Not allowed to set current date smaller or greater than the chosen min/max value (in hidden or disabled parameters)\');\r\n                ");
EndContext();
                }
BeginContext(12525, 32, true);
            WriteLiteral("        });\r\n        </script>\r\n");
EndContext();
        }
BeginContext(12567, 37, true);
            // The list item's id is "paramList_" plus Model.Id, which gives other scripts a
            // per-parameter handle on the whole block.
            WriteLiteral("\r\n        <li class=\"list-group-item\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 12604, "\"", 12628, 2);
WriteAttributeValue("", 12609, "paramList_", 12609, 10, true);
WriteAttributeValue("", 12619, Model.Id, 12619, 9, false);
EndWriteAttribute();
BeginContext(12629, 1, true);
            WriteLiteral(" ");
EndContext();
                          // The item is hidden inline for a Disable entry or a
                          // VisibilityExpression entry. A Hidden entry does not hide the item
                          // here. It only changes which input markup is written further down.
                          if (renderingHidden || visibilityExpression)
                         {
BeginContext(12684, 22, true);
            WriteLiteral(" style=\"display:none\" ");
EndContext();
                         }
BeginContext(12715, 3, true);
            WriteLiteral(">\r\n");
EndContext();
              // Every parameter gets a jQuery validator method named "regex_" plus Model.Name. A
              // required one gets a real regex test, and any other gets a method that always
              // passes, so the inputs' regex_ class always refers to a registered method.
              if (isRequired)
            {
BeginContext(12758, 158, true);
            // The default message is English. The culture cookie and a RegexMessage entry, checked
            // next, can replace it before addMethod receives it.
            WriteLiteral("                <script type=\"text/javascript\">\r\n\r\n\r\n            $(document).ready(function () {\r\n\r\n             var regexMessage = \"Regex doesn\'t match.\"\r\n\r\n");
EndContext();
                // HttpContextAccessor supplies the current request. Only an exact cookie value
                // "c=de-DE|uic=de-DE" switches to the German message, and any other culture or a
                // missing cookie keeps the English text.
                var regionCookie = HttpContextAccessor.HttpContext;
                var cookieValue = regionCookie.Request.Cookies["_culture"];

                if (cookieValue == "c=de-DE|uic=de-DE")
                {
BeginContext(13156, 20, true);
            WriteLiteral("                    ");
EndContext();
BeginContext(13178, 65, true);
            WriteLiteral(" regexMessage = \"Eingabe stimmt nicht mit der Vorgabe überein\";\r\n");
EndContext();
                }
                // A RegexMessage entry overrides both built-in messages. Its Value is written
                // HTML-encoded inside a single-quoted JavaScript string, so the text can contain
                // quotes without ending the string.
                var regexMessageSingle = Model.Config.FirstOrDefault(x => x.Name == "RegexMessage");

                if (regexMessageSingle != null)
                {
BeginContext(13441, 19, true);
            WriteLiteral("                   ");
EndContext();
BeginContext(13462, 17, true);
            WriteLiteral(" regexMessage = \'");
EndContext();
BeginContext(13480, 24, false);
                                         Write(regexMessageSingle.Value);
EndContext();
BeginContext(13504, 4, true);
            WriteLiteral("\';\r\n");
EndContext();
                }
BeginContext(13544, 45, true);
            // The method name must match the "regex_" class that each input below carries. The
            // input's class is what ties it to this validation rule.
            WriteLiteral("                $.validator.addMethod(\"regex_");
EndContext();
BeginContext(13590, 10, false);
                                             Write(Model.Name);
EndContext();
BeginContext(13600, 103, true);
            WriteLiteral("\", function (value, element) {\r\n                    var re = XRegExp(parseHtmlEntities(ReplaceUmlauts(\'");
EndContext();
BeginContext(13704, 83, false);
                                                                                // A required parameter must have a Regex entry,
                                                                                // because First throws when none exists. Backslashes
                                                                                // are doubled so the pattern survives the JavaScript
                                                                                // string literal. For example, \d is written as \\d
                                                                                // and the browser reads it back as \d before XRegExp
                                                                                // compiles it.
                                                                                Write(Model.Config.First(x => x.Name == "Regex").Value.Replace("\\", "\\\\"));
EndContext();
BeginContext(13787, 156, true);
            // this.optional(element) lets an empty input pass, so only a non-empty value has to
            // match the pattern.
            WriteLiteral("\')));\r\n                    return this.optional(element) || re.test(value);\r\n                }, regexMessage);\r\n            });\r\n                </script>\r\n");
EndContext();
            }
            else
            {
BeginContext(14197, 139, true);
            // For a parameter that is not required, the method is still registered but returns
            // true for every value. The input markup below can therefore use the same class in
            // every case.
            WriteLiteral("                <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $.validator.addMethod(\"regex_");
EndContext();
BeginContext(14337, 10, false);
                                             Write(Model.Name);
EndContext();
BeginContext(14347, 134, true);
            WriteLiteral("\", function(value, element) {\r\n                    return true;\r\n                }, \'\');\r\n            });\r\n                </script>\r\n");
EndContext();
            }
BeginContext(14496, 153, true);
            // The label shows DisplayName HTML-encoded. The wrapper divs opened here are closed
            // only at the end of the view, after all date sections.
            WriteLiteral("\r\n            <div class=\"form-group parameter-main-wrapper\">\r\n                <div class=\"col-lg-12\">\r\n                    <label class=\"control-label\">");
EndContext();
BeginContext(14650, 17, false);
                                            Write(Model.DisplayName);
EndContext();
BeginContext(14667, 12, true);
            WriteLiteral("</label>\r\n\r\n");
EndContext();
                    // Optional parameters get the localised "Optional" text in parentheses next to
                    // the label.
                    if (Model.IsOptional)
                    {
BeginContext(14750, 1, true);
            WriteLiteral("(");
EndContext();
BeginContext(14752, 14, false);
                                    Write(RALVIDOR.Flowster.Web.Resources.Tasks.Optional);
EndContext();
BeginContext(14766, 1, true);
            WriteLiteral(")");
EndContext();
                    }
BeginContext(14777, 43, true);
            WriteLiteral("\r\n                    <button type=\"button\"");
EndContext();
BeginWriteAttribute("onclick", " onclick=\"", 14820, "\"", 14912, 3);
WriteAttributeValue("", 14830, "triggerDependencyCheck($(this),", 14830, 31, true);
// ViewData["triggerOnEmpty"] must be set, since ToString is called on it. Lower-casing turns a
// boolean's "True" or "False" into a JavaScript literal, so the click becomes
// triggerDependencyCheck($(this), true).
WriteAttributeValue(" ", 14861, ViewData["triggerOnEmpty"].ToString().ToLower(), 14862, 48, false);
WriteAttributeValue("", 14910, ");", 14910, 2, true);
EndWriteAttribute();
BeginContext(14913, 196, true);
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n                </div>\r\n\r\n                <div class=\"col-lg-12\">\r\n                    ");
EndContext();
BeginContext(15110, 27, false);
               // Description is written as-is, so any markup it contains is rendered as HTML
               // rather than shown as text.
               Write(Html.Raw(Model.Description));
EndContext();
BeginContext(15137, 48, true);
            WriteLiteral("\r\n                </div>\r\n\r\n                <div");
EndContext();
BeginWriteAttribute("class", " class=\"", 15185, "\"", 15271, 3);
WriteAttributeValue("", 15193, "col-lg-12", 15193, 9, true);
WriteAttributeValue(" ", 15202, "parameter-wrapper", 15203, 18, true);
// hasDependencies is added only when at least one dependent exists. It gives client code a class
// for telling apart parameters that affect others.
WriteAttributeValue(" ", 15220, Model.Dependents.Any() ? "hasDependencies" : "", 15221, 50, false);
EndWriteAttribute();
BeginContext(15272, 3, true);
            WriteLiteral(">\r\n");
EndContext();
                    // The Regex, ItemsFromGlobal and MinDateValue sections are independent ifs. A
                    // parameter whose Config holds several of these entries renders several inputs
                    // with the same name and dp_ id.
                    if (hasRegex)
                    {
                        // Within the Regex section the visible picker is written only when a
                        // RegexMessage entry also exists. The hidden and disabled variants further
                        // down depend only on Hidden and Disable.
                        if (hasRegexMessage)
                        {
                            // The ConfigLst layout uses the calendar icon's showDateTimePicker
                            // function and writes values with a time, "dd/MM/yyyy HH:mm". The
                            // other layout uses the datepickerOnClick handlers and date-only
                            // values.
                            if (hasConfigList)
                            {
BeginContext(15492, 49, true);
            WriteLiteral("                    <div class=\"input-group date\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 15541, "\"", 15558, 2);
WriteAttributeValue("", 15546, "dp_", 15546, 3, true);
WriteAttributeValue("", 15549, Model.Id, 15549, 9, false);
EndWriteAttribute();
BeginContext(15559, 26, true);
            WriteLiteral(" style=\"z-index: 10;\">\r\n\r\n");
EndContext();
                        // One of three inputs is written depending on Today. Null Today shows
                        // selectedDate, and true Today shows either the default or today. When
                        // Today holds false, none of the three conditions match and no input is
                        // written in this layout.
                        if (!Model.Today.HasValue)
                        {
BeginContext(15665, 34, true);
            WriteLiteral("                            <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 15699, "\"", 15903, 6);
WriteAttributeValue("", 15707, "form-control", 15707, 12, true);
WriteAttributeValue(" ", 15719, "thevalue", 15720, 9, true);
WriteAttributeValue(" ", 15728, "regex_", 15729, 7, true);
WriteAttributeValue("", 15735, Model.Name, 15735, 11, false);
// A parameter with a Disable entry gets extra class text built from MinDateValue and the raw
// MinDateValue and MaxDateValue config strings. Such a parameter must have Model.MinDateValue and
// both config entries, because .Value and First throw otherwise. Html.Raw keeps the quotes and
// parentheses unencoded.
WriteAttributeValue(" ", 15746, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 15747, 79, false);
WriteAttributeValue(" ", 15826, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 15827, 76, false);
EndWriteAttribute();
BeginContext(15904, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(15915, 8, false);
            // data-id and data-pgid carry the parameter and group identifiers. The clear icon
            // below finds this input by data-id.
            Write(Model.Id);
EndContext();
BeginContext(15923, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(15937, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(15961, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("value", " value=\"", 15962, "\"", 16046, 1);
// With no Today rule the value is selectedDate with a 24-hour time. For example, a default parsed
// as 3:45 PM shows as 15:45.
WriteAttributeValue("", 15970, selectedDate.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture), 15970, 76, false);
EndWriteAttribute();
BeginContext(16047, 17, true);
            WriteLiteral(" data-dependson=\"");
EndContext();
BeginContext(16065, 101, false);
            // data-dependson joins the DependsOn values with commas, and data-dependencies joins
            // the Dependents keys. An empty collection gives an empty attribute.
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(16166, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(16188, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(16238, 1, true);
            WriteLiteral("\"");
EndContext();
// Each change calls CheckDependencies with the same lower-cased triggerOnEmpty flag as the refresh
// button, so both paths run the dependency logic with one setting.
BeginWriteAttribute("onchange", " onchange=\"", 16239, "\"", 16323, 3);
WriteAttributeValue("", 16250, "CheckDependencies(this,", 16250, 23, true);
WriteAttributeValue(" ", 16273, ViewData["triggerOnEmpty"].ToString().ToLower(), 16274, 48, false);
WriteAttributeValue("", 16322, ")", 16322, 1, true);
EndWriteAttribute();
BeginContext(16324, 32, true);
            // The input is read-only, so dates can only be entered through the picker icons or
            // cleared by the remove icon.
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 16356, "\"", 16374, 1);
WriteAttributeValue("", 16363, Model.Name, 16363, 11, false);
EndWriteAttribute();
BeginContext(16375, 5, true);
            WriteLiteral(" />\r\n");
EndContext();
                        }
                        else if (Model.Today.HasValue && Model.Today.Value && selectedDate < DateTime.Now)
                        {
BeginContext(16546, 34, true);
            WriteLiteral("                            <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 16580, "\"", 16784, 6);
WriteAttributeValue("", 16588, "form-control", 16588, 12, true);
WriteAttributeValue(" ", 16600, "thevalue", 16601, 9, true);
WriteAttributeValue(" ", 16609, "regex_", 16610, 7, true);
WriteAttributeValue("", 16616, Model.Name, 16616, 11, false);
WriteAttributeValue(" ", 16627, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 16628, 79, false);
WriteAttributeValue(" ", 16707, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 16708, 76, false);
EndWriteAttribute();
BeginContext(16785, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(16796, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(16804, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(16818, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(16842, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("value", " value=\"", 16843, "\"", 17062, 1);
// DefaultValue is tested with "as string", so a non-string default counts as blank. The value is
// then today's date and time rather than selectedDate.
WriteAttributeValue("", 16851, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? selectedDate.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture) : todayDate.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture), 16851, 211, false);
EndWriteAttribute();
BeginContext(17063, 20, true);
            WriteLiteral(" data-dependencies=\"");
EndContext();
BeginContext(17084, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(17134, 18, true);
            WriteLiteral("\" data-dependson=\"");
EndContext();
BeginContext(17153, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(17254, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 17255, "\"", 17339, 3);
WriteAttributeValue("", 17266, "CheckDependencies(this,", 17266, 23, true);
WriteAttributeValue(" ", 17289, ViewData["triggerOnEmpty"].ToString().ToLower(), 17290, 48, false);
WriteAttributeValue("", 17338, ")", 17338, 1, true);
EndWriteAttribute();
BeginContext(17340, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 17372, "\"", 17390, 1);
WriteAttributeValue("", 17379, Model.Name, 17379, 11, false);
EndWriteAttribute();
BeginContext(17391, 5, true);
            WriteLiteral(" />\r\n");
EndContext();
                        }
                        else if (Model.Today.HasValue && Model.Today.Value)
                        {
BeginContext(17529, 34, true);
            WriteLiteral("                            <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 17563, "\"", 17767, 6);
WriteAttributeValue("", 17571, "form-control", 17571, 12, true);
WriteAttributeValue(" ", 17583, "thevalue", 17584, 9, true);
WriteAttributeValue(" ", 17592, "regex_", 17593, 7, true);
WriteAttributeValue("", 17599, Model.Name, 17599, 11, false);
WriteAttributeValue(" ", 17610, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 17611, 79, false);
WriteAttributeValue(" ", 17690, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 17691, 76, false);
EndWriteAttribute();
BeginContext(17768, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(17779, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(17787, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(17801, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(17825, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("value", " value=\"", 17826, "\"", 17910, 1);
// Same formatting as the no-Today branch: day/month/year followed by a 24-hour hour and minute.
WriteAttributeValue("", 17834, selectedDate.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture), 17834, 76, false);
EndWriteAttribute();
BeginContext(17911, 17, true);
            WriteLiteral(" data-dependson=\"");
EndContext();
BeginContext(17929, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(18030, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(18052, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(18102, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 18103, "\"", 18187, 3);
WriteAttributeValue("", 18114, "CheckDependencies(this,", 18114, 23, true);
WriteAttributeValue(" ", 18137, ViewData["triggerOnEmpty"].ToString().ToLower(), 18138, 48, false);
WriteAttributeValue("", 18186, ")", 18186, 1, true);
EndWriteAttribute();
BeginContext(18188, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 18220, "\"", 18238, 1);
WriteAttributeValue("", 18227, Model.Name, 18227, 11, false);
EndWriteAttribute();
BeginContext(18239, 5, true);
            WriteLiteral(" />\r\n");
EndContext();
                        }
BeginContext(18273, 126, true);
            // The remove icon clears every element whose data-id equals Model.Id. Because the
            // selector matches by attribute, it also clears the duplicate inputs when more than
            // one section rendered.
            WriteLiteral("                        <span class=\"input-group-addon\">\r\n                            <span class=\"glyphicon glyphicon-remove\"");
EndContext();
BeginWriteAttribute("onclick", " onclick=\"", 18399, "\"", 18442, 3);
WriteAttributeValue("", 18409, "$(\'*[data-id=", 18409, 13, true);
WriteAttributeValue("", 18422, Model.Id, 18422, 9, false);
WriteAttributeValue("", 18431, "]\').val(\'\')", 18431, 11, true);
EndWriteAttribute();
BeginContext(18443, 171, true);
            WriteLiteral("></span>\r\n                        </span>\r\n                        <span class=\"input-group-addon\">\r\n                            <span class=\"glyphicon glyphicon-calendar\"");
EndContext();
BeginWriteAttribute("onclick", " onclick=\"", 18614, "\"", 18655, 3);
WriteAttributeValue("", 18624, "showDateTimePicker", 18624, 18, true);
// The calendar icon calls showDateTimePicker plus Model.Id. That function is defined in the script
// written right after this div, so it exists before any click can happen.
WriteAttributeValue("", 18642, Model.Id, 18642, 11, false);
WriteAttributeValue("", 18653, "()", 18653, 2, true);
EndWriteAttribute();
BeginContext(18656, 71, true);
            WriteLiteral("></span>\r\n                        </span>\r\n                    </div>\r\n");
EndContext();
                                // If either bound is missing, the picker is limited only by the
                                // Today rule. If both exist, it is given a start and an end bound
                                // instead.
                                if (!Model.MinDateValue.HasValue || !Model.MaxDateValue.HasValue)
                                {
BeginContext(18863, 128, true);
            WriteLiteral("                                    <script type=\"text/javascript\">\r\n                                function showDateTimePicker");
EndContext();
BeginContext(18993, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(19002, 53, true);
            WriteLiteral("() {\r\n                                        $(\'#dp_");
EndContext();
BeginContext(19056, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(19064, 94, true);
            // The format string uses the picker's own tokens, not .NET's: "ii" is minutes and "mm"
            // is month. The output still follows the same day/month/year order as the server's
            // values.
            WriteLiteral("\').datetimepicker({\r\n                                            format: \'dd/mm/yyyy hh:ii\',\r\n");
EndContext();
                                    // Without the Today rule the picker opens on selectedDate,
                                    // with one subtracted from the month because JavaScript months
                                    // count from zero. For example, Month 3 is written as 2.
                                    if (!isToday)
                                    {
BeginContext(19273, 69, true);
            WriteLiteral("\r\n                                             defaultDate: new Date(");
EndContext();
BeginContext(19343, 21, false);
            Write(selectedDate.Year);
EndContext();
BeginContext(19364, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(19367, 22, false);
            Write(selectedDate.Month);
EndContext();
BeginContext(19389, 6, true);
            WriteLiteral(" - 1, ");
EndContext();
BeginContext(19396, 20, false);
            Write(selectedDate.Day);
EndContext();
BeginContext(19416, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(19419, 21, false);
            Write(selectedDate.Hour);
EndContext();
BeginContext(19440, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(19443, 23, false);
            Write(selectedDate.Second);
EndContext();
BeginContext(19466, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(19469, 28, false);
            Write(selectedDate.Millisecond);
EndContext();
BeginContext(19497, 48, true);
            WriteLiteral("),\r\n                                            ");
EndContext();
                                    }
                                    else
                                    {
BeginContext(19704, 115, true);
            // With the Today rule no default date is set. The picker's start bound is the
            // browser's current time, which blocks earlier dates in the picker itself.
            WriteLiteral("\r\n                                             startDate: new Date(),\r\n                                            ");
EndContext();
                                    }
BeginContext(19874, 192, true);
            WriteLiteral(@"                                            autoclose: true
                                        });
                                    }
                                    </script>
");
EndContext();
                                }
                                else
                                {
BeginContext(20174, 132, true);
            WriteLiteral("                                    <script type=\"text/javascript\">\r\n                                    function showDateTimePicker");
EndContext();
BeginContext(20308, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(20317, 52, true);
            WriteLiteral("(){\r\n                                        $(\'#dp_");
EndContext();
BeginContext(20370, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(20378, 290, true);
            // With both bounds the picker opens on the current date. Its start is MinDateValue,
            // with the month reduced by one for JavaScript.
            WriteLiteral(@"').datetimepicker({
                                            format: 'dd/mm/yyyy hh:ii',
                                            defaultDate: new Date(),
                                            autoclose: true,
                                            startDate: new Date(");
EndContext();
BeginContext(20669, 29, false);
            // Year, zero-based month and day of MinDateValue are written as separate numbers, so
            // the emitted Date does not depend on culture-specific date strings.
            Write(Model.MinDateValue.Value.Year);
EndContext();
BeginContext(20698, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(20700, 30, false);
            Write(Model.MinDateValue.Value.Month);
EndContext();
BeginContext(20730, 3, true);
            WriteLiteral("-1,");
EndContext();
BeginContext(20734, 28, false);
            Write(Model.MinDateValue.Value.Day);
EndContext();
BeginContext(20762, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(20764, 29, false);
            Write(Model.MinDateValue.Value.Hour);
EndContext();
BeginContext(20793, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(20795, 31, false);
            Write(Model.MinDateValue.Value.Second);
EndContext();
BeginContext(20826, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(20828, 36, false);
            Write(Model.MinDateValue.Value.Millisecond);
EndContext();
BeginContext(20864, 66, true);
            WriteLiteral("),\r\n                                            endDate: new Date(");
EndContext();
BeginContext(20931, 29, false);
            Write(Model.MaxDateValue.Value.Year);
EndContext();
BeginContext(20960, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(20962, 30, false);
            Write(Model.MaxDateValue.Value.Month);
EndContext();
BeginContext(20992, 3, true);
            WriteLiteral("-1,");
EndContext();
BeginContext(20996, 28, false);
            Write(Model.MaxDateValue.Value.Day);
EndContext();
BeginContext(21024, 3, true);
            // One is added to the maximum day, so the end bound sits a day past MaxDateValue's
            // day. JavaScript rolls an overflowing day into the next month, so day 31 written as
            // 32 becomes the first of the following month.
            WriteLiteral("+1,");
EndContext();
BeginContext(21028, 29, false);
            Write(Model.MaxDateValue.Value.Hour);
EndContext();
BeginContext(21057, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(21059, 31, false);
            Write(Model.MaxDateValue.Value.Second);
EndContext();
BeginContext(21090, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(21092, 36, false);
            Write(Model.MaxDateValue.Value.Millisecond);
EndContext();
BeginContext(21128, 134, true);
            WriteLiteral(")\r\n                                        });\r\n                                    }\r\n                                    </script>\r\n");
EndContext();
                                }
                            }
                            else
                            {
// The input-append layout uses the datepickerOnClick handlers through an inline script in its
// add-on icon, rather than a separately defined showDateTimePicker function.
BeginContext(21393, 74, true);
            WriteLiteral("                                <div class=\"input-group input-append date\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 21467, "\"", 21484, 2);
WriteAttributeValue("", 21472, "dp_", 21472, 3, true);
WriteAttributeValue("", 21475, Model.Id, 21475, 9, false);
EndWriteAttribute();
BeginContext(21485, 12, true);
            WriteLiteral(" data-date=\"");
EndContext();
BeginContext(21499, 402, false);
            // data-date is the current date and time when the default is blank or Today is true.
            // Otherwise it is the parsed default as a date only, which must match
            // datePickerFormats or ParseExact throws.
            Write(string.IsNullOrWhiteSpace(Model.DefaultValue?.ToString()) || (Model.Today.HasValue && Model.Today.Value) ? DateTime.Now.ToString("dd/MM/yyyy hh:mm", System.Globalization.CultureInfo.InvariantCulture) : DateTime.ParseExact((Model.DefaultValue).ToString(), datePickerFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
EndContext();
BeginContext(21902, 55, true);
            WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;\">\r\n");
EndContext();
                            // The same three Today cases as in the other layout choose the input's
                            // value, but here selectedDate is written without a time.
                            if (!Model.Today.HasValue)
                            {
BeginContext(22061, 46, true);
            WriteLiteral("                                        <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 22107, "\"", 22311, 6);
WriteAttributeValue("", 22115, "form-control", 22115, 12, true);
WriteAttributeValue(" ", 22127, "thevalue", 22128, 9, true);
WriteAttributeValue(" ", 22136, "regex_", 22137, 7, true);
WriteAttributeValue("", 22143, Model.Name, 22143, 11, false);
WriteAttributeValue(" ", 22154, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 22155, 79, false);
WriteAttributeValue(" ", 22234, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 22235, 76, false);
EndWriteAttribute();
BeginContext(22312, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(22323, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(22331, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(22345, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(22369, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("value", " value=\"", 22370, "\"", 22448, 1);
WriteAttributeValue("", 22378, selectedDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), 22378, 70, false);
EndWriteAttribute();
BeginContext(22449, 17, true);
            WriteLiteral(" data-dependson=\"");
EndContext();
BeginContext(22467, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(22568, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(22590, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(22640, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 22641, "\"", 22725, 3);
WriteAttributeValue("", 22652, "CheckDependencies(this,", 22652, 23, true);
WriteAttributeValue(" ", 22675, ViewData["triggerOnEmpty"].ToString().ToLower(), 22676, 48, false);
WriteAttributeValue("", 22724, ")", 22724, 1, true);
EndWriteAttribute();
BeginContext(22726, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 22758, "\"", 22776, 1);
WriteAttributeValue("", 22765, Model.Name, 22765, 11, false);
EndWriteAttribute();
BeginContext(22777, 5, true);
            WriteLiteral(" />\r\n");
EndContext();
                            }
                            else if (Model.Today.HasValue && Model.Today.Value && selectedDate < DateTime.Now)
                            {
BeginContext(22984, 46, true);
            WriteLiteral("                                        <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 23030, "\"", 23234, 6);
WriteAttributeValue("", 23038, "form-control", 23038, 12, true);
WriteAttributeValue(" ", 23050, "thevalue", 23051, 9, true);
WriteAttributeValue(" ", 23059, "regex_", 23060, 7, true);
WriteAttributeValue("", 23066, Model.Name, 23066, 11, false);
WriteAttributeValue(" ", 23077, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 23078, 79, false);
WriteAttributeValue(" ", 23157, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 23158, 76, false);
EndWriteAttribute();
BeginContext(23235, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(23246, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(23254, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(23268, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(23292, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("value", " value=\"", 23293, "\"", 23394, 1);
// In this variant a non-blank string default is written as stored, which is date-only after the
// clamp. The fallback todayDate is written with its default string conversion rather than a fixed
// pattern.
WriteAttributeValue("", 23301, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? (Model.DefaultValue) : (todayDate), 23301, 93, false);
EndWriteAttribute();
BeginContext(23395, 17, true);
            WriteLiteral(" data-dependson=\"");
EndContext();
BeginContext(23413, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(23514, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(23536, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(23586, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 23587, "\"", 23671, 3);
WriteAttributeValue("", 23598, "CheckDependencies(this,", 23598, 23, true);
WriteAttributeValue(" ", 23621, ViewData["triggerOnEmpty"].ToString().ToLower(), 23622, 48, false);
WriteAttributeValue("", 23670, ")", 23670, 1, true);
EndWriteAttribute();
BeginContext(23672, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 23704, "\"", 23722, 1);
WriteAttributeValue("", 23711, Model.Name, 23711, 11, false);
EndWriteAttribute();
BeginContext(23723, 5, true);
            WriteLiteral(" />\r\n");
EndContext();
                            }
                            else if (Model.Today.HasValue && Model.Today.Value)
                            {
BeginContext(23897, 46, true);
            WriteLiteral("                                        <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 23943, "\"", 24147, 6);
WriteAttributeValue("", 23951, "form-control", 23951, 12, true);
WriteAttributeValue(" ", 23963, "thevalue", 23964, 9, true);
WriteAttributeValue(" ", 23972, "regex_", 23973, 7, true);
WriteAttributeValue("", 23979, Model.Name, 23979, 11, false);
WriteAttributeValue(" ", 23990, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 23991, 79, false);
WriteAttributeValue(" ", 24070, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 24071, 76, false);
EndWriteAttribute();
BeginContext(24148, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(24159, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(24167, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(24181, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(24205, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("value", " value=\"", 24206, "\"", 24284, 1);
// selectedDate is written date-only, which matches the data-date-format of dd/mm/yyyy declared on
// the surrounding div.
WriteAttributeValue("", 24214, selectedDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), 24214, 70, false);
EndWriteAttribute();
BeginContext(24285, 17, true);
            WriteLiteral(" data-dependson=\"");
EndContext();
BeginContext(24303, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(24404, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(24426, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(24476, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 24477, "\"", 24561, 3);
WriteAttributeValue("", 24488, "CheckDependencies(this,", 24488, 23, true);
WriteAttributeValue(" ", 24511, ViewData["triggerOnEmpty"].ToString().ToLower(), 24512, 48, false);
WriteAttributeValue("", 24560, ")", 24560, 1, true);
EndWriteAttribute();
BeginContext(24562, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 24594, "\"", 24612, 1);
WriteAttributeValue("", 24601, Model.Name, 24601, 11, false);
EndWriteAttribute();
BeginContext(24613, 5, true);
            WriteLiteral(" />\r\n");
EndContext();
                            }
BeginContext(24659, 2, true);
            WriteLiteral("\r\n");
EndContext();
                                // Without both bounds the add-on binds the Today-only handler.
                                // With both bounds it binds the range handler, passing the bounds
                                // as dd/MM/yyyy strings.
                                if (!Model.MinDateValue.HasValue || !Model.MaxDateValue.HasValue)
                                {
BeginContext(24804, 158, true);
            WriteLiteral("                                        <span class=\"input-group-addon add-on\">\r\n                                            <i class=\"glyphicon glyphicon-th\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 24962, "\"", 24980, 2);
WriteAttributeValue("", 24967, "dpi_", 24967, 4, true);
WriteAttributeValue("", 24971, Model.Id, 24971, 9, false);
EndWriteAttribute();
BeginContext(24981, 126, true);
            // This inline call runs as soon as the browser parses it, binding changeDate on dp_
            // plus Model.Id. It works only because the handler functions were written in the
            // script block near the top of this view.
            WriteLiteral("></i>\r\n                                            <script>\r\n                                        datepickerOnClickNoMinMax");
EndContext();
BeginContext(25109, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(25118, 113, true);
            WriteLiteral("(this);\r\n                                            </script>\r\n                                        </span>\r\n");
EndContext();
                                }
                                else
                                {
                                    // Invariant dd/MM/yyyy output keeps slashes as separators in
                                    // every culture, so the handlers' split('/') yields day, month
                                    // and year in positions 0, 1 and 2.
                                    var minDate = Model.MinDateValue.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                    var maxDate = Model.MaxDateValue.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
BeginContext(25625, 158, true);
            WriteLiteral("                                        <span class=\"input-group-addon add-on\">\r\n                                            <i class=\"glyphicon glyphicon-th\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 25783, "\"", 25801, 2);
WriteAttributeValue("", 25788, "dpi_", 25788, 4, true);
WriteAttributeValue("", 25792, Model.Id, 25792, 9, false);
EndWriteAttribute();
BeginContext(25802, 118, true);
            WriteLiteral("></i>\r\n                                            <script>\r\n                                        datepickerOnClick");
EndContext();
BeginContext(25922, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(25931, 8, true);
            WriteLiteral("(this, \'");
EndContext();
BeginContext(25940, 10, false);
            Write(minDate);
EndContext();
BeginContext(25950, 4, true);
            WriteLiteral("\', \'");
EndContext();
BeginContext(25955, 8, false);
            Write(maxDate);
EndContext();
BeginContext(25963, 109, true);
            WriteLiteral("\');\r\n                                            </script>\r\n                                        </span>\r\n");
EndContext();
                                }
BeginContext(26111, 40, true);
            WriteLiteral("                                </div>\r\n");
EndContext();
                            }
                        }
                        // The Hidden entry adds a read-only input whose data-date and value come
                        // from DefaultValue parsed with datePickerFormats. Here an empty or
                        // non-matching default makes ParseExact throw, so hidden parameters need a
                        // parseable default.
                        if (isHidden)
                        {
BeginContext(26286, 70, true);
            WriteLiteral("                            <div class=\"input-group input-append date\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 26356, "\"", 26373, 2);
WriteAttributeValue("", 26361, "dp_", 26361, 3, true);
WriteAttributeValue("", 26364, Model.Id, 26364, 9, false);
EndWriteAttribute();
BeginContext(26374, 12, true);
            WriteLiteral(" data-date=\"");
EndContext();
BeginContext(26387, 146, false);
            // The default is re-parsed from its trimmed form rather than taken from selectedDate.
            // Under the Today rule the clamp has already written the date-only string back into
            // DefaultValue.
            Write(DateTime.ParseExact((Model.DefaultValue).ToString(), datePickerFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
EndContext();
BeginContext(26533, 95, true);
            WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;\">\r\n\r\n                                <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 26628, "\"", 26824, 6);
WriteAttributeValue("", 26636, "form-control", 26636, 12, true);
WriteAttributeValue(" ", 26648, "thevalue", 26649, 9, true);
WriteAttributeValue(" ", 26657, "regex_", 26658, 7, true);
WriteAttributeValue("", 26664, Model.Name, 26664, 11, false);
WriteAttributeValue(" ", 26675, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 26676, 79, false);
WriteAttributeValue(" ", 26755, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 26756, 68, false);
EndWriteAttribute();
// The value is the same parsed default, date only. No onclick handler is bound to this add-on
// icon, so the hidden parameter's date is not changed through a picker here.
BeginWriteAttribute("value", " value=\"", 26825, "\"", 26980, 1);
WriteAttributeValue("", 26833, DateTime.ParseExact((Model.DefaultValue).ToString(), datePickerFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), 26833, 147, false);
EndWriteAttribute();
BeginContext(26981, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(26992, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(27000, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(27014, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(27038, 18, true);
            WriteLiteral("\" data-dependson=\"");
EndContext();
BeginContext(27057, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(27158, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 27159, "\"", 27243, 3);
WriteAttributeValue("", 27170, "CheckDependencies(this,", 27170, 23, true);
WriteAttributeValue(" ", 27193, ViewData["triggerOnEmpty"].ToString().ToLower(), 27194, 48, false);
WriteAttributeValue("", 27242, ")", 27242, 1, true);
EndWriteAttribute();
BeginContext(27244, 20, true);
            WriteLiteral(" data-dependencies=\"");
EndContext();
BeginContext(27265, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(27315, 33, true);
            WriteLiteral("\" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 27348, "\"", 27366, 1);
WriteAttributeValue("", 27355, Model.Name, 27355, 11, false);
EndWriteAttribute();
BeginContext(27367, 109, true);
            WriteLiteral(" />\r\n                                <span class=\"input-group-addon add-on\"><i class=\"glyphicon glyphicon-th\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 27476, "\"", 27494, 2);
WriteAttributeValue("", 27481, "dpi_", 27481, 4, true);
WriteAttributeValue("", 27485, Model.Id, 27485, 9, false);
EndWriteAttribute();
BeginContext(27495, 52, true);
            WriteLiteral("></i></span>\r\n\r\n                            </div>\r\n");
EndContext();
                        }
                        // The Disable entry writes an input inside a div hidden with display:none.
                        // Its value still takes part in form submission under Model.Name.
                        if (renderingHidden)
                        {
BeginContext(27649, 70, true);
            WriteLiteral("                            <div class=\"input-group input-append date\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 27719, "\"", 27736, 2);
WriteAttributeValue("", 27724, "dp_", 27724, 3, true);
WriteAttributeValue("", 27727, Model.Id, 27727, 9, false);
EndWriteAttribute();
BeginContext(27737, 12, true);
            WriteLiteral(" data-date=\"");
EndContext();
BeginContext(27750, 262, false);
            // Only two formats are accepted here. Without a MaxDateValue entry both are
            // "dd/MM/yyyy", so the default must be date-only. The trimming near the top gives
            // exactly that, for example "dd/MM/yyyy 9:15:00 AM" is reduced to its date before this
            // parse.
            Write(DateTime.ParseExact((Model.DefaultValue).ToString(), new[] { "dd/MM/yyyy" + (hasMaxDateValue ? " h:mm:ss tt" : ""), "dd/MM/yyyy" + (hasMaxDateValue ? " hh:mm" : "") }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
EndContext();
BeginContext(28012, 106, true);
            WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;display:none;\">\r\n                                <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 28118, "\"", 28314, 6);
WriteAttributeValue("", 28126, "form-control", 28126, 12, true);
WriteAttributeValue(" ", 28138, "thevalue", 28139, 9, true);
WriteAttributeValue(" ", 28147, "regex_", 28148, 7, true);
WriteAttributeValue("", 28154, Model.Name, 28154, 11, false);
WriteAttributeValue(" ", 28165, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 28166, 79, false);
WriteAttributeValue(" ", 28245, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 28246, 68, false);
EndWriteAttribute();
BeginWriteAttribute("value", " value=\"", 28315, "\"", 28586, 1);
// The value repeats the data-date parse with the same two formats, so both attributes always carry
// the same date-only string.
WriteAttributeValue("", 28323, DateTime.ParseExact((Model.DefaultValue).ToString(), new[] { "dd/MM/yyyy" + (hasMaxDateValue ? " h:mm:ss tt" : ""), "dd/MM/yyyy" + (hasMaxDateValue ? " hh:mm" : "") }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), 28323, 263, false);
EndWriteAttribute();
BeginContext(28587, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(28598, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(28606, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(28620, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(28644, 18, true);
            WriteLiteral("\" data-dependson=\"");
EndContext();
BeginContext(28663, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(28764, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(28786, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(28836, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 28837, "\"", 28921, 3);
WriteAttributeValue("", 28848, "CheckDependencies(this,", 28848, 23, true);
WriteAttributeValue(" ", 28871, ViewData["triggerOnEmpty"].ToString().ToLower(), 28872, 48, false);
WriteAttributeValue("", 28920, ")", 28920, 1, true);
EndWriteAttribute();
BeginContext(28922, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 28954, "\"", 28972, 1);
WriteAttributeValue("", 28961, Model.Name, 28961, 11, false);
EndWriteAttribute();
BeginContext(28973, 41, true);
            WriteLiteral(" />\r\n                            </div>\r\n");
EndContext();
                        }
                    }
BeginContext(29064, 2, true);
            WriteLiteral("\r\n");
EndContext();
                    // The ItemsFromGlobal section mirrors the Regex section's layouts, but falls
                    // back to DefaultValue or today's date instead of selectedDate. Its
                    // input-append layout uses the MinMax handler, which re-enables startButton.
                    if (itemsFromGlobal)
                    {
                        if (hasRegexMessage)
                        {
                            if (hasConfigList)
                            {
BeginContext(29282, 61, true);
            WriteLiteral("                                <div class=\'input-group date\'");
EndContext();
BeginWriteAttribute("id", " id=\"", 29343, "\"", 29360, 2);
WriteAttributeValue("", 29348, "dp_", 29348, 3, true);
WriteAttributeValue("", 29351, Model.Id, 29351, 9, false);
EndWriteAttribute();
BeginContext(29361, 66, true);
            WriteLiteral(" style=\"z-index: 10;\">\r\n                                    <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 29427, "\"", 29647, 6);
WriteAttributeValue("", 29435, "form-control", 29435, 12, true);
WriteAttributeValue(" ", 29447, "thevalue", 29448, 9, true);
WriteAttributeValue(" ", 29456, "regex_", 29457, 7, true);
WriteAttributeValue("", 29463, Model.Name, 29463, 11, false);
WriteAttributeValue(" ", 29474, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 29475, 79, false);
// This class text is built the same way as in the Regex section, so a Disable parameter here has
// the same requirements on MinDateValue and the config entries.
WriteAttributeValue(" ", 29554, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 29555, 92, false);
EndWriteAttribute();
BeginContext(29648, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(29659, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(29667, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(29681, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(29705, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("value", " value=\"", 29706, "\"", 29864, 1);
// A non-blank string default is written as stored. Otherwise today is written with the 12-hour
// "hh" field, so an afternoon render such as 15:40 shows 03:40.
WriteAttributeValue("", 29714, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? Model.DefaultValue : todayDate.ToString("dd/MM/yyyy hh:mm", System.Globalization.CultureInfo.InvariantCulture), 29714, 150, false);
EndWriteAttribute();
BeginContext(29865, 17, true);
            WriteLiteral(" data-dependson=\"");
EndContext();
BeginContext(29883, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(29984, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(30006, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(30056, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 30057, "\"", 30141, 3);
WriteAttributeValue("", 30068, "CheckDependencies(this,", 30068, 23, true);
WriteAttributeValue(" ", 30091, ViewData["triggerOnEmpty"].ToString().ToLower(), 30092, 48, false);
WriteAttributeValue("", 30140, ")", 30140, 1, true);
EndWriteAttribute();
BeginContext(30142, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 30174, "\"", 30192, 1);
WriteAttributeValue("", 30181, Model.Name, 30181, 11, false);
EndWriteAttribute();
BeginContext(30193, 155, true);
            WriteLiteral(" />\r\n                                    <span class=\"input-group-addon\">\r\n                                        <span class=\"glyphicon glyphicon-remove\"");
EndContext();
BeginWriteAttribute("onclick", " onclick=\"", 30348, "\"", 30391, 3);
WriteAttributeValue("", 30358, "$(\'*[data-id=", 30358, 13, true);
WriteAttributeValue("", 30371, Model.Id, 30371, 9, false);
WriteAttributeValue("", 30380, "]\').val(\'\')", 30380, 11, true);
EndWriteAttribute();
BeginContext(30392, 207, true);
            WriteLiteral("></span>\r\n                                    </span>\r\n                                    <span class=\"input-group-addon\">\r\n                                        <span class=\"glyphicon glyphicon-calendar\"");
EndContext();
BeginWriteAttribute("onclick", " onclick=\"", 30599, "\"", 30640, 3);
WriteAttributeValue("", 30609, "showDateTimePicker", 30609, 18, true);
WriteAttributeValue("", 30627, Model.Id, 30627, 11, false);
WriteAttributeValue("", 30638, "()", 30638, 2, true);
EndWriteAttribute();
BeginContext(30641, 95, true);
            WriteLiteral("></span>\r\n                                    </span>\r\n                                </div>\r\n");
EndContext();
                                // The showDateTimePicker function for this section follows the
                                // same rules as in the Regex section: the Today rule or
                                // selectedDate when a bound is missing, and both bounds otherwise.
                                if (!Model.MinDateValue.HasValue || !Model.MaxDateValue.HasValue)
                                {
BeginContext(30872, 128, true);
            WriteLiteral("                                    <script type=\"text/javascript\">\r\n                                function showDateTimePicker");
EndContext();
BeginContext(31002, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(31011, 48, true);
            WriteLiteral("(){\r\n                                    $(\'#dp_");
EndContext();
BeginContext(31060, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(31068, 90, true);
            WriteLiteral("\').datetimepicker({\r\n                                        format: \'dd/mm/yyyy hh:ii\',\r\n");
EndContext();
                                    // Without the Today rule the picker opens on selectedDate,
                                    // again with the month lowered by one for JavaScript's
                                    // zero-based months.
                                    if (!isToday)
                                    {
BeginContext(31265, 66, true);
            WriteLiteral("\r\n                                          defaultDate: new Date(");
EndContext();
BeginContext(31332, 21, false);
            Write(selectedDate.Year);
EndContext();
BeginContext(31353, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(31356, 22, false);
            Write(selectedDate.Month);
EndContext();
BeginContext(31378, 6, true);
            WriteLiteral(" - 1, ");
EndContext();
BeginContext(31385, 20, false);
            Write(selectedDate.Day);
EndContext();
BeginContext(31405, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(31408, 21, false);
            Write(selectedDate.Hour);
EndContext();
BeginContext(31429, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(31432, 23, false);
            Write(selectedDate.Second);
EndContext();
BeginContext(31455, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(31458, 28, false);
            Write(selectedDate.Millisecond);
EndContext();
BeginContext(31486, 45, true);
            WriteLiteral("),\r\n                                         ");
EndContext();
                                    }
                                    else
                                    {
BeginContext(31678, 109, true);
            WriteLiteral("\r\n                                          startDate: new Date(),\r\n                                         ");
EndContext();
                                    }
BeginContext(31839, 180, true);
            WriteLiteral("                                        autoclose: true\r\n                                    });\r\n                                }\r\n                                    </script>\r\n");
EndContext();
                                }
                                else
                                {
BeginContext(32127, 128, true);
            WriteLiteral("                                    <script type=\"text/javascript\">\r\n                                function showDateTimePicker");
EndContext();
BeginContext(32257, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(32266, 48, true);
            WriteLiteral("(){\r\n                                    $(\'#dp_");
EndContext();
BeginContext(32315, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(32323, 274, true);
            WriteLiteral("\').datetimepicker({\r\n                                        format: \'dd/mm/yyyy hh:ii\',\r\n                                        defaultDate: new Date(),\r\n                                        autoclose: true,\r\n                                        startDate: new Date(");
EndContext();
BeginContext(32598, 29, false);
            // The start bound is built from MinDateValue's parts in the same order as in the Regex
            // section.
            Write(Model.MinDateValue.Value.Year);
EndContext();
BeginContext(32627, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(32629, 30, false);
            Write(Model.MinDateValue.Value.Month);
EndContext();
BeginContext(32659, 3, true);
            WriteLiteral("-1,");
EndContext();
BeginContext(32663, 28, false);
            Write(Model.MinDateValue.Value.Day);
EndContext();
BeginContext(32691, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(32693, 29, false);
            Write(Model.MinDateValue.Value.Hour);
EndContext();
BeginContext(32722, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(32724, 31, false);
            Write(Model.MinDateValue.Value.Second);
EndContext();
BeginContext(32755, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(32757, 36, false);
            Write(Model.MinDateValue.Value.Millisecond);
EndContext();
BeginContext(32793, 62, true);
            WriteLiteral("),\r\n                                        endDate: new Date(");
EndContext();
BeginContext(32856, 29, false);
            Write(Model.MaxDateValue.Value.Year);
EndContext();
BeginContext(32885, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(32887, 30, false);
            Write(Model.MaxDateValue.Value.Month);
EndContext();
BeginContext(32917, 3, true);
            WriteLiteral("-1,");
EndContext();
BeginContext(32921, 28, false);
            Write(Model.MaxDateValue.Value.Day);
EndContext();
BeginContext(32949, 3, true);
            // As before, the end bound is one day past MaxDateValue's day and relies on JavaScript
            // rolling an overflowing day into the next month.
            WriteLiteral("+1,");
EndContext();
BeginContext(32953, 29, false);
            Write(Model.MaxDateValue.Value.Hour);
EndContext();
BeginContext(32982, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(32984, 31, false);
            Write(Model.MaxDateValue.Value.Second);
EndContext();
BeginContext(33015, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(33017, 36, false);
            Write(Model.MaxDateValue.Value.Millisecond);
EndContext();
BeginContext(33053, 126, true);
            WriteLiteral(")\r\n                                    });\r\n                                }\r\n                                    </script>\r\n");
EndContext();
                                }
                            }
                            else
                            {
BeginContext(33310, 74, true);
            WriteLiteral("                                <div class=\"input-group input-append date\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 33384, "\"", 33401, 2);
WriteAttributeValue("", 33389, "dp_", 33389, 3, true);
WriteAttributeValue("", 33392, Model.Id, 33392, 9, false);
EndWriteAttribute();
BeginContext(33402, 12, true);
            WriteLiteral(" data-date=\"");
EndContext();
BeginContext(33415, 65, false);
            // data-date is always the current date here, whatever the default. The input below
            // carries the default itself.
            Write(DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
EndContext();
BeginContext(33480, 97, true);
            WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;\">\r\n                                    <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 33577, "\"", 33797, 6);
WriteAttributeValue("", 33585, "form-control", 33585, 12, true);
WriteAttributeValue(" ", 33597, "thevalue", 33598, 9, true);
WriteAttributeValue(" ", 33606, "regex_", 33607, 7, true);
WriteAttributeValue("", 33613, Model.Name, 33613, 11, false);
WriteAttributeValue(" ", 33624, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 33625, 79, false);
WriteAttributeValue(" ", 33704, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 33705, 92, false);
EndWriteAttribute();
BeginContext(33798, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(33809, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(33817, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(33831, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(33855, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("value", " value=\"", 33856, "\"", 34007, 1);
// A non-blank string default is written as stored. Otherwise today's date is written date-only,
// matching the dd/mm/yyyy data-date-format.
WriteAttributeValue("", 33864, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? Model.DefaultValue : todayDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), 33864, 143, false);
EndWriteAttribute();
BeginContext(34008, 17, true);
            WriteLiteral(" data-dependson=\"");
EndContext();
BeginContext(34026, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(34127, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(34149, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(34199, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 34200, "\"", 34284, 3);
WriteAttributeValue("", 34211, "CheckDependencies(this,", 34211, 23, true);
WriteAttributeValue(" ", 34234, ViewData["triggerOnEmpty"].ToString().ToLower(), 34235, 48, false);
WriteAttributeValue("", 34283, ")", 34283, 1, true);
EndWriteAttribute();
BeginContext(34285, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 34317, "\"", 34335, 1);
WriteAttributeValue("", 34324, Model.Name, 34324, 11, false);
EndWriteAttribute();
BeginContext(34336, 5, true);
            WriteLiteral(" />\r\n");
EndContext();
                                // The bound check tests MaxDateValue first, but the condition is
                                // the same as elsewhere: one missing bound selects the Today-only
                                // handler.
                                if (!Model.MaxDateValue.HasValue || !Model.MinDateValue.HasValue)
                                {
BeginContext(34500, 158, true);
            WriteLiteral("                                        <span class=\"input-group-addon add-on\">\r\n                                            <i class=\"glyphicon glyphicon-th\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 34658, "\"", 34676, 2);
WriteAttributeValue("", 34663, "dpi_", 34663, 4, true);
WriteAttributeValue("", 34667, Model.Id, 34667, 9, false);
EndWriteAttribute();
BeginContext(34677, 84, true);
            WriteLiteral("></i>\r\n                                            <script>datepickerOnClickNoMinMax");
EndContext();
BeginContext(34763, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(34772, 67, true);
            WriteLiteral("(this);</script>\r\n                                        </span>\r\n");
EndContext();
                                }
                                else
                                {
                                    var minDate = Model.MinDateValue.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                    var maxDate = Model.MaxDateValue.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
BeginContext(35233, 158, true);
            WriteLiteral("                                        <span class=\"input-group-addon add-on\">\r\n                                            <i class=\"glyphicon glyphicon-th\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 35391, "\"", 35409, 2);
WriteAttributeValue("", 35396, "dpi_", 35396, 4, true);
WriteAttributeValue("", 35400, Model.Id, 35400, 9, false);
EndWriteAttribute();
BeginContext(35410, 82, true);
            // With both bounds the MinMax handler is bound, so any change re-enables startButton
            // in addition to the range and Today checks. Its inline script sits inside the icon
            // element and runs as the page is parsed.
            WriteLiteral(">\r\n                                                <script>datepickerOnClickMinMax");
EndContext();
BeginContext(35494, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(35503, 8, true);
            WriteLiteral("(this, \'");
EndContext();
BeginContext(35512, 9, false);
            Write(minDate);
EndContext();
BeginContext(35521, 4, true);
            WriteLiteral("\', \'");
EndContext();
BeginContext(35526, 7, false);
            Write(maxDate);
EndContext();
BeginContext(35533, 113, true);
            WriteLiteral("\');</script>\r\n                                            </i>\r\n                                        </span>\r\n");
EndContext();
                                }
BeginContext(35687, 42, true);
            WriteLiteral("\r\n                                </div>\r\n");
EndContext();
                            }
                        }
                        // This hidden variant takes DefaultValue or today's date, so unlike the
                        // Regex section it does not need a parseable default.
                        if (isHidden)
                        {
BeginContext(35862, 70, true);
            WriteLiteral("                            <div class=\"input-group input-append date\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 35932, "\"", 35949, 2);
WriteAttributeValue("", 35937, "dp_", 35937, 3, true);
WriteAttributeValue("", 35940, Model.Id, 35940, 9, false);
EndWriteAttribute();
BeginContext(35950, 12, true);
            WriteLiteral(" data-date=\"");
EndContext();
BeginContext(35963, 65, false);
            Write(DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
EndContext();
BeginContext(36028, 95, true);
            WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;\">\r\n\r\n                                <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 36123, "\"", 36355, 6);
WriteAttributeValue("", 36131, "form-control", 36131, 12, true);
WriteAttributeValue(" ", 36143, "thevalue", 36144, 9, true);
WriteAttributeValue(" ", 36152, "regex_", 36153, 7, true);
WriteAttributeValue("", 36159, Model.Name, 36159, 11, false);
WriteAttributeValue(" ", 36170, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 36171, 79, false);
WriteAttributeValue(" ", 36250, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 36251, 104, false);
EndWriteAttribute();
BeginContext(36356, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(36367, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(36375, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(36389, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(36413, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("value", " value=\"", 36414, "\"", 36566, 1);
// DefaultValue is checked with "as string", so a non-string default falls back to today's date in
// invariant dd/MM/yyyy form.
WriteAttributeValue("", 36422, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? Model.DefaultValue : DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), 36422, 144, false);
EndWriteAttribute();
BeginContext(36567, 17, true);
            WriteLiteral(" data-dependson=\"");
EndContext();
BeginContext(36585, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(36686, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(36708, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(36758, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 36759, "\"", 36843, 3);
WriteAttributeValue("", 36770, "CheckDependencies(this,", 36770, 23, true);
WriteAttributeValue(" ", 36793, ViewData["triggerOnEmpty"].ToString().ToLower(), 36794, 48, false);
WriteAttributeValue("", 36842, ")", 36842, 1, true);
EndWriteAttribute();
BeginContext(36844, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 36876, "\"", 36894, 1);
WriteAttributeValue("", 36883, Model.Name, 36883, 11, false);
EndWriteAttribute();
BeginContext(36895, 109, true);
            WriteLiteral(" />\r\n                                <span class=\"input-group-addon add-on\"><i class=\"glyphicon glyphicon-th\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 37004, "\"", 37022, 2);
WriteAttributeValue("", 37009, "dpi_", 37009, 4, true);
WriteAttributeValue("", 37013, Model.Id, 37013, 9, false);
EndWriteAttribute();
BeginContext(37023, 52, true);
            WriteLiteral("></i></span>\r\n\r\n                            </div>\r\n");
EndContext();
                        }
                        // This disabled variant is hidden with display:none and uses the same
                        // value rule as the hidden variant above.
                        if (renderingHidden)
                        {
BeginContext(37177, 70, true);
            WriteLiteral("                            <div class=\"input-group input-append date\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 37247, "\"", 37264, 2);
WriteAttributeValue("", 37252, "dp_", 37252, 3, true);
WriteAttributeValue("", 37255, Model.Id, 37255, 9, false);
EndWriteAttribute();
BeginContext(37265, 12, true);
            WriteLiteral(" data-date=\"");
EndContext();
BeginContext(37278, 65, false);
            Write(DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
EndContext();
BeginContext(37343, 108, true);
            WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;display:none;\">\r\n\r\n                                <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 37451, "\"", 37683, 6);
WriteAttributeValue("", 37459, "form-control", 37459, 12, true);
WriteAttributeValue(" ", 37471, "thevalue", 37472, 9, true);
WriteAttributeValue(" ", 37480, "regex_", 37481, 7, true);
WriteAttributeValue("", 37487, Model.Name, 37487, 11, false);
WriteAttributeValue(" ", 37498, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 37499, 79, false);
WriteAttributeValue(" ", 37578, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 37579, 104, false);
EndWriteAttribute();
BeginContext(37684, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(37695, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(37703, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(37717, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(37741, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("value", " value=\"", 37742, "\"", 37894, 1);
// The value rule matches the hidden variant above, so a disabled and a hidden ItemsFromGlobal
// parameter submit the same default.
WriteAttributeValue("", 37750, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? Model.DefaultValue : DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), 37750, 144, false);
EndWriteAttribute();
BeginContext(37895, 17, true);
            WriteLiteral(" data-dependson=\"");
EndContext();
BeginContext(37913, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(38014, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(38036, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(38086, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 38087, "\"", 38171, 3);
WriteAttributeValue("", 38098, "CheckDependencies(this,", 38098, 23, true);
WriteAttributeValue(" ", 38121, ViewData["triggerOnEmpty"].ToString().ToLower(), 38122, 48, false);
WriteAttributeValue("", 38170, ")", 38170, 1, true);
EndWriteAttribute();
BeginContext(38172, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 38204, "\"", 38222, 1);
WriteAttributeValue("", 38211, Model.Name, 38211, 11, false);
EndWriteAttribute();
BeginContext(38223, 41, true);
            WriteLiteral(" />\r\n                            </div>\r\n");
EndContext();
                        }
                    }
BeginContext(38314, 2, true);
            WriteLiteral("\r\n");
EndContext();
                    // The MinDateValue section renders whenever that Config entry exists. It is
                    // not limited to parameters that have a Regex or an ItemsFromGlobal entry.
                    if (hasMinDateValue)
                    {
                        if (hasConfigList)
                        {
BeginContext(38448, 57, true);
            WriteLiteral("                            <div class=\'input-group date\'");
EndContext();
BeginWriteAttribute("id", " id=\"", 38505, "\"", 38522, 2);
WriteAttributeValue("", 38510, "dp_", 38510, 3, true);
WriteAttributeValue("", 38513, Model.Id, 38513, 9, false);
EndWriteAttribute();
BeginContext(38523, 26, true);
            WriteLiteral(" style=\"z-index: 10;\">\r\n\r\n");
EndContext();
                            // A non-blank default adds a value parsed with datePickerFormats. It
                            // must match one of them, or ParseExact throws, and an empty default
                            // gives an input without a value attribute.
                            if (!string.IsNullOrWhiteSpace((Model.DefaultValue).ToString()))
                            {
BeginContext(38681, 42, true);
            WriteLiteral("                                    <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 38723, "\"", 38919, 6);
WriteAttributeValue("", 38731, "form-control", 38731, 12, true);
WriteAttributeValue(" ", 38743, "thevalue", 38744, 9, true);
WriteAttributeValue(" ", 38752, "regex_", 38753, 7, true);
WriteAttributeValue("", 38759, Model.Name, 38759, 11, false);
WriteAttributeValue(" ", 38770, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 38771, 79, false);
WriteAttributeValue(" ", 38850, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 38851, 68, false);
EndWriteAttribute();
BeginContext(38920, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(38931, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(38939, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(38953, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(38977, 18, true);
            WriteLiteral("\" data-dependson=\"");
EndContext();
BeginContext(38996, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(39097, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(39119, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(39169, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 39170, "\"", 39254, 3);
WriteAttributeValue("", 39181, "CheckDependencies(this,", 39181, 23, true);
WriteAttributeValue(" ", 39204, ViewData["triggerOnEmpty"].ToString().ToLower(), 39205, 48, false);
WriteAttributeValue("", 39253, ")", 39253, 1, true);
EndWriteAttribute();
BeginContext(39255, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 39287, "\"", 39305, 1);
WriteAttributeValue("", 39294, Model.Name, 39294, 11, false);
EndWriteAttribute();
BeginWriteAttribute("value", " value=\"", 39306, "\"", 39461, 1);
// The parsed default is written date-only, even though the picker format used by
// showDateTimePicker includes hours and minutes.
WriteAttributeValue("", 39314, DateTime.ParseExact((Model.DefaultValue).ToString(), datePickerFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), 39314, 147, false);
EndWriteAttribute();
BeginContext(39462, 155, true);
            WriteLiteral(" />\r\n                                    <span class=\"input-group-addon\">\r\n                                        <span class=\"glyphicon glyphicon-remove\"");
EndContext();
BeginWriteAttribute("onclick", " onclick=\"", 39617, "\"", 39660, 3);
WriteAttributeValue("", 39627, "$(\'*[data-id=", 39627, 13, true);
WriteAttributeValue("", 39640, Model.Id, 39640, 9, false);
WriteAttributeValue("", 39649, "]\').val(\'\')", 39649, 11, true);
EndWriteAttribute();
BeginContext(39661, 207, true);
            WriteLiteral("></span>\r\n                                    </span>\r\n                                    <span class=\"input-group-addon\">\r\n                                        <span class=\"glyphicon glyphicon-calendar\"");
EndContext();
BeginWriteAttribute("onclick", " onclick=\"", 39868, "\"", 39909, 3);
WriteAttributeValue("", 39878, "showDateTimePicker", 39878, 18, true);
WriteAttributeValue("", 39896, Model.Id, 39896, 11, false);
WriteAttributeValue("", 39907, "()", 39907, 2, true);
EndWriteAttribute();
BeginContext(39910, 55, true);
            WriteLiteral("></span>\r\n                                    </span>\r\n");
EndContext();
                            }
                            else
                            {
// With no default, the input starts empty and is filled only through the picker.
BeginContext(40073, 42, true);
            WriteLiteral("                                    <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 40115, "\"", 40315, 6);
WriteAttributeValue("", 40123, "form-control", 40123, 12, true);
WriteAttributeValue(" ", 40135, "thevalue", 40136, 9, true);
WriteAttributeValue(" ", 40144, "regex_", 40145, 7, true);
WriteAttributeValue("", 40151, Model.Name, 40151, 11, false);
WriteAttributeValue(" ", 40162, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 40163, 79, false);
WriteAttributeValue(" ", 40242, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 40243, 72, false);
EndWriteAttribute();
BeginContext(40316, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(40327, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(40335, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(40349, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(40373, 18, true);
            WriteLiteral("\" data-dependson=\"");
EndContext();
BeginContext(40392, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(40493, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(40515, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(40565, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 40566, "\"", 40650, 3);
WriteAttributeValue("", 40577, "CheckDependencies(this,", 40577, 23, true);
WriteAttributeValue(" ", 40600, ViewData["triggerOnEmpty"].ToString().ToLower(), 40601, 48, false);
WriteAttributeValue("", 40649, ")", 40649, 1, true);
EndWriteAttribute();
BeginContext(40651, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 40683, "\"", 40701, 1);
WriteAttributeValue("", 40690, Model.Name, 40690, 11, false);
EndWriteAttribute();
BeginContext(40702, 5, true);
            WriteLiteral(" />\r\n");
EndContext();
                            }
// These remove and calendar icons are written for both the empty and the non-empty default. The
// calendar icon calls the showDateTimePicker function defined just after this div.
BeginContext(40742, 142, true);
            WriteLiteral("                                <span class=\"input-group-addon\">\r\n                                    <span class=\"glyphicon glyphicon-remove\"");
EndContext();
BeginWriteAttribute("onclick", " onclick=\"", 40884, "\"", 40927, 3);
WriteAttributeValue("", 40894, "$(\'*[data-id=", 40894, 13, true);
WriteAttributeValue("", 40907, Model.Id, 40907, 9, false);
WriteAttributeValue("", 40916, "]\').val(\'\')", 40916, 11, true);
EndWriteAttribute();
BeginContext(40928, 195, true);
            WriteLiteral("></span>\r\n                                </span>\r\n                                <span class=\"input-group-addon\">\r\n                                    <span class=\"glyphicon glyphicon-calendar\"");
EndContext();
BeginWriteAttribute("onclick", " onclick=\"", 41123, "\"", 41164, 3);
WriteAttributeValue("", 41133, "showDateTimePicker", 41133, 18, true);
WriteAttributeValue("", 41151, Model.Id, 41151, 11, false);
WriteAttributeValue("", 41162, "()", 41162, 2, true);
EndWriteAttribute();
BeginContext(41165, 87, true);
            WriteLiteral("></span>\r\n                                </span>\r\n                            </div>\r\n");
EndContext();
                            // Bound handling follows the other sections: if one bound is missing,
                            // the picker uses either selectedDate or the current time, and if both
                            // exist it gets start and end bounds.
                            if (!Model.MinDateValue.HasValue || !Model.MaxDateValue.HasValue)
                            {
BeginContext(41382, 120, true);
            WriteLiteral("                                <script type=\"text/javascript\">\r\n                            function showDateTimePicker");
EndContext();
BeginContext(41504, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(41513, 44, true);
            WriteLiteral("(){\r\n                                $(\'#dp_");
EndContext();
BeginContext(41558, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(41566, 86, true);
            WriteLiteral("\').datetimepicker({\r\n                                    format: \'dd/mm/yyyy hh:ii\',\r\n");
EndContext();
                                // isToday chooses between opening on selectedDate and blocking
                                // dates before the browser's current time.
                                if (!isToday)
                                {
BeginContext(41755, 66, true);
            WriteLiteral("\r\n                                          defaultDate: new Date(");
EndContext();
BeginContext(41822, 21, false);
            Write(selectedDate.Year);
EndContext();
BeginContext(41843, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(41846, 22, false);
            Write(selectedDate.Month);
EndContext();
BeginContext(41868, 6, true);
            WriteLiteral(" - 1, ");
EndContext();
BeginContext(41875, 20, false);
            Write(selectedDate.Day);
EndContext();
BeginContext(41895, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(41898, 21, false);
            Write(selectedDate.Hour);
EndContext();
BeginContext(41919, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(41922, 23, false);
            Write(selectedDate.Second);
EndContext();
BeginContext(41945, 2, true);
            WriteLiteral(", ");
EndContext();
BeginContext(41948, 28, false);
            Write(selectedDate.Millisecond);
EndContext();
BeginContext(41976, 44, true);
            WriteLiteral("),\r\n                                        ");
EndContext();
                                }
                                else
                                {
BeginContext(42158, 108, true);
            WriteLiteral("\r\n                                          startDate: new Date(),\r\n                                        ");
EndContext();
                                }
BeginContext(42314, 164, true);
            WriteLiteral("                                    autoclose: true\r\n                                });\r\n                            }\r\n                                </script>\r\n");
EndContext();
                            }
                            else
                            {
BeginContext(42574, 120, true);
            WriteLiteral("                                <script type=\"text/javascript\">\r\n                            function showDateTimePicker");
EndContext();
BeginContext(42696, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(42705, 44, true);
            WriteLiteral("(){\r\n                                $(\'#dp_");
EndContext();
BeginContext(42750, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(42758, 258, true);
            WriteLiteral("\').datetimepicker({\r\n                                    format: \'dd/mm/yyyy hh:ii\',\r\n                                    defaultDate: new Date(),\r\n                                    autoclose: true,\r\n                                    startDate: new Date(");
EndContext();
BeginContext(43017, 29, false);
            // The start bound uses MinDateValue's year, zero-based month and day, just as the
            // other sections do.
            Write(Model.MinDateValue.Value.Year);
EndContext();
BeginContext(43046, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(43048, 30, false);
            Write(Model.MinDateValue.Value.Month);
EndContext();
BeginContext(43078, 3, true);
            WriteLiteral("-1,");
EndContext();
BeginContext(43082, 28, false);
            Write(Model.MinDateValue.Value.Day);
EndContext();
BeginContext(43110, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(43112, 29, false);
            Write(Model.MinDateValue.Value.Hour);
EndContext();
BeginContext(43141, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(43143, 31, false);
            Write(Model.MinDateValue.Value.Second);
EndContext();
BeginContext(43174, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(43176, 36, false);
            Write(Model.MinDateValue.Value.Millisecond);
EndContext();
BeginContext(43212, 58, true);
            WriteLiteral("),\r\n                                    endDate: new Date(");
EndContext();
BeginContext(43271, 29, false);
            Write(Model.MaxDateValue.Value.Year);
EndContext();
BeginContext(43300, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(43302, 30, false);
            Write(Model.MaxDateValue.Value.Month);
EndContext();
BeginContext(43332, 3, true);
            WriteLiteral("-1,");
EndContext();
BeginContext(43336, 28, false);
            Write(Model.MaxDateValue.Value.Day);
EndContext();
BeginContext(43364, 3, true);
            // The end bound again adds one to MaxDateValue's day, letting JavaScript roll the
            // value into the next month when needed.
            WriteLiteral("+1,");
EndContext();
BeginContext(43368, 29, false);
            Write(Model.MaxDateValue.Value.Hour);
EndContext();
BeginContext(43397, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(43399, 31, false);
            Write(Model.MaxDateValue.Value.Second);
EndContext();
BeginContext(43430, 1, true);
            WriteLiteral(",");
EndContext();
BeginContext(43432, 36, false);
            Write(Model.MaxDateValue.Value.Millisecond);
EndContext();
BeginContext(43468, 114, true);
            WriteLiteral(")\r\n                                });\r\n                            }\r\n                                </script>\r\n");
EndContext();
                            }
                        }
                        else
                        {
// The input-append layout of this section uses the datepickerOnClick handlers, not the
// showDateTimePicker function.
BeginContext(43697, 70, true);
            WriteLiteral("                            <div class=\"input-group input-append date\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 43767, "\"", 43784, 2);
WriteAttributeValue("", 43772, "dp_", 43772, 3, true);
WriteAttributeValue("", 43775, Model.Id, 43775, 9, false);
EndWriteAttribute();
BeginContext(43785, 69, true);
            // data-date is left empty here. The input's own value, when present, is the only
            // initial date for this layout.
            WriteLiteral(" data-date=\"\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;\">\r\n\r\n");
EndContext();
                            // A non-blank default writes selectedDate date-only. This is already
                            // the clamped date when the Today rule applies.
                            if (!string.IsNullOrWhiteSpace((Model.DefaultValue).ToString()))
                            {
BeginContext(43986, 42, true);
            WriteLiteral("                                    <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 44028, "\"", 44224, 6);
WriteAttributeValue("", 44036, "form-control", 44036, 12, true);
WriteAttributeValue(" ", 44048, "thevalue", 44049, 9, true);
WriteAttributeValue(" ", 44057, "regex_", 44058, 7, true);
WriteAttributeValue("", 44064, Model.Name, 44064, 11, false);
WriteAttributeValue(" ", 44075, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 44076, 79, false);
WriteAttributeValue(" ", 44155, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 44156, 68, false);
EndWriteAttribute();
BeginContext(44225, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(44236, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(44244, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(44258, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(44282, 18, true);
            WriteLiteral("\" data-dependson=\"");
EndContext();
BeginContext(44301, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(44402, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(44424, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(44474, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 44475, "\"", 44559, 3);
WriteAttributeValue("", 44486, "CheckDependencies(this,", 44486, 23, true);
WriteAttributeValue(" ", 44509, ViewData["triggerOnEmpty"].ToString().ToLower(), 44510, 48, false);
WriteAttributeValue("", 44558, ")", 44558, 1, true);
EndWriteAttribute();
BeginContext(44560, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 44592, "\"", 44610, 1);
WriteAttributeValue("", 44599, Model.Name, 44599, 11, false);
EndWriteAttribute();
BeginWriteAttribute("value", " value=\"", 44611, "\"", 44689, 1);
WriteAttributeValue("", 44619, selectedDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), 44619, 70, false);
EndWriteAttribute();
BeginContext(44690, 5, true);
            WriteLiteral(" />\r\n");
EndContext();
                            }
                            else
                            {
BeginContext(44803, 42, true);
            WriteLiteral("                                    <input");
EndContext();
BeginWriteAttribute("class", " class=\"", 44845, "\"", 45045, 6);
WriteAttributeValue("", 44853, "form-control", 44853, 12, true);
WriteAttributeValue(" ", 44865, "thevalue", 44866, 9, true);
WriteAttributeValue(" ", 44874, "regex_", 44875, 7, true);
WriteAttributeValue("", 44881, Model.Name, 44881, 11, false);
WriteAttributeValue(" ", 44892, Html.Raw(renderingHidden ? ($"minDatePickerOnSingleCondition({Model.MinDateValue.Value},'{Model.Config.First(x => x.Name == "MinDateValue").Value}', '{Model.Config.First(x => x.Name == "MaxDateValue").Value}')") : ""), 44893, 79, false);
WriteAttributeValue(" ", 44972, Html.Raw((renderingHidden && Model.MinDateValue.HasValue) ? ($"minDatePickerV1({Model.MinDateValue.Value})") : ""), 44973, 72, false);
EndWriteAttribute();
BeginContext(45046, 10, true);
            WriteLiteral(" data-id=\"");
EndContext();
BeginContext(45057, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(45065, 13, true);
            WriteLiteral("\" data-pgid=\"");
EndContext();
BeginContext(45079, 24, false);
            Write(Model.IdWfParameterGroup);
EndContext();
BeginContext(45103, 18, true);
            WriteLiteral("\" data-dependson=\"");
EndContext();
BeginContext(45122, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(x => x.Value).ToArray()));
EndContext();
BeginContext(45223, 21, true);
            WriteLiteral("\" data-dependencies=\"");
EndContext();
BeginContext(45245, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
EndContext();
BeginContext(45295, 1, true);
            WriteLiteral("\"");
EndContext();
BeginWriteAttribute("onchange", " onchange=\"", 45296, "\"", 45380, 3);
WriteAttributeValue("", 45307, "CheckDependencies(this,", 45307, 23, true);
WriteAttributeValue(" ", 45330, ViewData["triggerOnEmpty"].ToString().ToLower(), 45331, 48, false);
WriteAttributeValue("", 45379, ")", 45379, 1, true);
EndWriteAttribute();
BeginContext(45381, 32, true);
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
EndContext();
BeginWriteAttribute("name", " name=\"", 45413, "\"", 45431, 1);
WriteAttributeValue("", 45420, Model.Name, 45420, 11, false);
EndWriteAttribute();
BeginContext(45432, 5, true);
            WriteLiteral(" />\r\n");
EndContext();
                            }
BeginContext(45472, 2, true);
            WriteLiteral("\r\n");
EndContext();
                            // One missing bound binds the Today-only handler. With both bounds the
                            // range handler is bound, and unlike in the ItemsFromGlobal section
                            // this one leaves startButton alone.
                            if (!Model.MinDateValue.HasValue || !Model.MaxDateValue.HasValue)
                            {
BeginContext(45609, 150, true);
            WriteLiteral("                                    <span class=\"input-group-addon add-on\">\r\n                                        <i class=\"glyphicon glyphicon-th\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 45759, "\"", 45777, 2);
WriteAttributeValue("", 45764, "dpi_", 45764, 4, true);
WriteAttributeValue("", 45768, Model.Id, 45768, 9, false);
EndWriteAttribute();
BeginContext(45778, 80, true);
            WriteLiteral("></i>\r\n                                        <script>datepickerOnClickNoMinMax");
EndContext();
BeginContext(45860, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(45869, 63, true);
            WriteLiteral("(this);</script>\r\n                                    </span>\r\n");
EndContext();
                            }
                            else
                            {
                                // The bounds are formatted with the invariant culture as
                                // dd/MM/yyyy, the only shape the handlers' split('/') parsing
                                // accepts.
                                var minDate = Model.MinDateValue.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                var maxDate = Model.MaxDateValue.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
BeginContext(46308, 150, true);
            WriteLiteral("                                    <span class=\"input-group-addon add-on\">\r\n                                        <i class=\"glyphicon glyphicon-th\"");
EndContext();
BeginWriteAttribute("id", " id=\"", 46458, "\"", 46476, 2);
WriteAttributeValue("", 46463, "dpi_", 46463, 4, true);
WriteAttributeValue("", 46467, Model.Id, 46467, 9, false);
EndWriteAttribute();
BeginContext(46477, 72, true);
            WriteLiteral(">\r\n                                            <script>datepickerOnClick");
EndContext();
BeginContext(46551, 8, false);
            Write(Model.Id);
EndContext();
BeginContext(46560, 8, true);
            WriteLiteral("(this, \'");
EndContext();
BeginContext(46569, 10, false);
            Write(minDate);
EndContext();
BeginContext(46579, 4, true);
            WriteLiteral("\', \'");
EndContext();
BeginContext(46584, 8, false);
            Write(maxDate);
EndContext();
BeginContext(46592, 105, true);
            WriteLiteral("\');</script>\r\n                                        </i>\r\n                                    </span>\r\n");
EndContext();
                            }
BeginContext(46732, 36, true);
            WriteLiteral("                            </div>\r\n");
EndContext();
                        }
                    }
// These tags close the parameter wrapper, the form group and the list item opened before the date
// sections, so every section above must leave its own divs balanced.
BeginContext(46818, 63, true);
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n\r\n        </li>\r\n");
EndContext();
        }
    }
}
