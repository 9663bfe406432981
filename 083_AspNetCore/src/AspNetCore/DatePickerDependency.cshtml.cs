/*
 * Renders the date-picker markup and inline script for one workflow parameter, choosing the layout
 * from which option strings appear in Model.Config and from Model.Today and the min/max date
 * values. ExecuteAsync first works out a default date: it parses Model.DefaultValue against
 * several exact formats, trims time parts off Model.DefaultValue itself, and moves past dates up
 * to today when Today is set. It then runs a series of independent if-blocks, so a parameter
 * carrying several options can get more than one input written. The private helpers write the
 * shared fragments (ids, class lists, data and dependency attributes, the onchange handler,
 * JavaScript Date arguments), all reading the same Model and ViewData. Model.DefaultValue is
 * reassigned during rendering, so later reparses see the trimmed string, while the local
 * defaultValue keeps the earlier parse.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"5d47fa8b36ffbf13054c572578c2b0a4e3a3572e955225a8c15d53e6d2ef26ef", @"/Views/Tasks/Dependencies/DatePickerDependency.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Dependencies_DatePickerDependency : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Emits all output through WriteLiteral, Write and the attribute helpers in document
        /// order, so the order of the blocks below is the order of the HTML. Every block depends on
        /// the flags and dates prepared in its first lines.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // A null Today is treated the same as false.
            bool today = (Model.Today == null) ? false : Model.Today.Value;
            // Each flag is true when at least one config entry has exactly that option string.
            // Only the presence of the option is checked; its value is never read. MIN_DATE_VALUE
            // and MIN_DATE are separate options, so one can be set without the other.
            bool hasMinMax = Model.Config.Any(x => x.Option == "MIN_DATE_VALUE");
            bool hasMin = Model.Config.Any(x => x.Option == "MIN_DATE");
            bool hasMax = Model.Config.Any(x => x.Option == "MAX_DATE");
            bool readOnly = Model.Config.Any(x => x.Option == "READ_ONLY");
            bool readOnlyDisplayMask = Model.Config.Any(x => x.Option == "READ_ONLY_DISPLAY_MASK");
            bool hidden = Model.Config.Any(x => x.Option == "HIDDEN");
            bool disabled = Model.Config.Any(x => x.Option == "DISABLED");
            bool hidePrevious = Model.Config.Any(x => x.Option == "HIDE_PREVIOUS");
            // An empty default falls back to the current time. Otherwise the text must match one
            // of the listed patterns under the invariant culture, or ParseExact throws
            // FormatException. For example, "05/03/2024 2:30:00 PM" matches "dd/MM/yyyy h:mm:ss
            // tt" and gives 5 March 2024 14:30:00.
            DateTime defaultValue = ((System.Object)Model.DefaultValue).ToString() == string.Empty ? DateTime.Now : DateTime.ParseExact(((System.Object)Model.DefaultValue).ToString(), new List<string> { "dd/MM/yyyy h:mm:ss tt", "dd/M/yyyy h:mm:ss tt", "dd/MM/yyyy hh:mm", "dd/MM/yyyy", "dd/MM/yyyy HH:mm" }.ToArray(), System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None);
            // Formatting now with "dd/MM/yyyy HH:mm" and parsing it back drops the seconds and
            // sub-second ticks, so 14:30:45.123 becomes 14:30:00. This gives a stable "today" for
            // comparisons and fallbacks.
            DateTime today_parsed = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture), "dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            // Keeps the raw default text so the time part can be trimmed below before it is
            // written back to the model.
            string hours = ((System.Object)Model.DefaultValue).ToString();
            // When the default is empty, the seconds-free today_parsed replaces the DateTime.Now
            // chosen above.
            if (string.IsNullOrEmpty(((System.Object)Model.DefaultValue).ToString()))
            {
                defaultValue = today_parsed;
            }
            // Two or more colons mean the text carries seconds, as in "05/03/2024 2:30:00 PM"
            // (count 2). A value like "05/03/2024 14:30" (count 1) is left unchanged.
            int count = hours.Count(x => x == ':');
            if (count >= 2)
            {
                if (hidePrevious){
                    // Cuts the text at the last colon, so "05/03/2024 2:30:00 PM" becomes
                    // "05/03/2024 2:30". The hour and minute stay in the model for the time-aware
                    // parse in ParseDefaultDate(true).
                    hours = hours.Remove(hours.LastIndexOf(":"));
                    Model.DefaultValue = hours;
                } else {
                    // Keeps only the date before the first space, so "05/03/2024 2:30:00 PM"
                    // becomes "05/03/2024". This fits the date-only patterns that the later
                    // reparses try first.
                    hours = hours.Split(' ')[0];
                    Model.DefaultValue = hours;
                }
            }

            // Today validation: the default may not lie before the current day.
            if (today)
            {
                if (hasMinMax || hasMin){
                    // Any exception inside this guard is swallowed, so the start-button script is
                    // simply not written.
                    try{
                        //DETECT IF HAS DIRECT SET VALUE ON HIDDEN OR DISABLED PARAMETER
                        if (readOnly && defaultValue.Date < today_parsed.Date)
                        {
                            // Disables #startButton in the browser and sets its tooltip when a
                            // read-only parameter already holds a date before today. A user cannot
                            // correct such a value in the form.
                            WriteLiteral("\r\n        <script>\r\n            $(document).ready(function () {\r\n                $('#startButton').prop('disabled', true);\r\n                $(\"#startButton\").attr('title', 'Today validation is set. Not allowed to set values prior to workflow start date (in hidden or disabled parameters)');\r\n            });\r\n        </script>\r\n    ");
                        }
                    }catch{}
                }

                // The comparison uses dates only, so an earlier time on the current day is kept.
                // For example, a default of 01/01/2020 on 05/03/2024 becomes today_parsed, and
                // Model.DefaultValue becomes "05/03/2024".
                if (defaultValue.Date < today_parsed.Date)
                {
                    defaultValue = today_parsed;
                    Model.DefaultValue = defaultValue.ToString("dd/MM/yyyy");
                }
            }
            // Inside the read-only branch, the display-mask block and the MIN_DATE and
            // MIN_DATE_VALUE blocks are checked separately, so all three can be written for one
            // parameter.
            if (readOnly)
            {
                if (readOnlyDisplayMask)
                {
                    // In the hidden form, a calendar icon calls showDateTimePicker{Id}(), and that
                    // function is defined by the script written a few lines below.
                    if (hidden)
                    {
                        WriteLiteral("        <div class=\"input-group date\"");
                        WriteElementId("dp_");
                        WriteLiteral(" style=\"z-index: 10;\">\r\n");
                        // Picks the input from Today. When Today is null, the full date-time is
                        // written. When Today is true and the default is earlier than now, the
                        // branch below is used. Otherwise, when Today is true, the plain default
                        // is written. When Today is false, none of these branches match and no
                        // input is written at all.
                        if (!Model.Today.HasValue)
                        {
                            WriteValueInput("                ", dci, defaultValue.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture));
                        }
                        else if (Model.Today.HasValue && Model.Today.Value && defaultValue < DateTime.Now)
                        {
                            WriteLiteral("                <input");
                            WriteRegexClass(dcj);
                            WriteParameterIds();
                            WriteLiteral("\"");
                            // The value falls back to today_parsed when Model.DefaultValue is not
                            // a non-blank string. This input writes data-dependencies before
                            // data-dependson, the reverse of WriteValueInput.
                            WriteSingleAttribute("value", !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? defaultValue.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture) : today_parsed.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture));
                            WriteLiteral(" data-dependencies=\"");
                            WriteDependents();
                            WriteLiteral("\" data-dependson=\"");
                            WriteDependsOn();
                            WriteLiteral("\"");
                            WriteCheckDependencies();
                            WriteReadOnlyName();
                            WriteLiteral(" />\r\n");
                        }
                        else if (Model.Today == true)
                        {
                            WriteValueInput("                ", dck, defaultValue.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture));
                        }
                        WriteLiteral("            <span class=\"input-group-addon\">\r\n                <span class=\"glyphicon glyphicon-calendar\"");
                        WriteShowPickerClick();
                        WriteLiteral("></span>\r\n            </span>\r\n        </div>\r\n");

                        // If either bound is missing, the picker gets a single defaultDate or a
                        // startDate. Only when both bounds exist does it get a startDate/endDate
                        // range.
                        if (Model.MinDateValue == null || Model.MaxDateValue == null)
                        {
                            WriteLiteral("<script type=\"text/javascript\">\r\n                                function showDateTimePicker");
                            Write(Model.Id);
                            WriteLiteral("() {\r\n                                        $('#dp_");
                            Write(Model.Id);
                            WriteLiteral("').datetimepicker({\r\n                                            format: 'dd/mm/yyyy hh:ii',\r\n");
                            if (!today)
                            {
                                WriteLiteral("\r\n                                               defaultDate: new Date(");
                                // " - 1, " follows the month because JavaScript Date months are
                                // zero-based. For example, 5 March 2024 14:30 is written as "2024,
                                // 3 - 1, 5, 14, 30, 0".
                                WriteJsDateArguments(defaultValue, ", ", " - 1, ", ", ");
                                WriteLiteral("),\r\n                                             ");
                            }
                            else
                            {
                                // With Today set, the picker starts at the browser's current time
                                // instead of at the default date.
                                WriteLiteral("\r\n                                               startDate: new Date(),\r\n                                             ");
                            }
                            WriteLiteral("                                            autoclose: true\r\n                                        });\r\n                                    }\r\n</script>\r\n");
                        }
                        else
                        {
                            WriteLiteral("<script type=\"text/javascript\">\r\n                                    function showDateTimePicker");
                            Write(Model.Id);
                            WriteLiteral("(){\r\n                                        $('#dp_");
                            Write(Model.Id);
                            WriteLiteral("').datetimepicker({\r\n                                            format: 'dd/mm/yyyy hh:ii',\r\n                                            defaultDate: new Date(),\r\n                                            autoclose: true,\r\n                                            startDate: new Date(");
                            // Writes the min date arguments, then this text to open endDate, then
                            // the max date arguments. The script literal above and the one below
                            // close the two Date calls.
                            WriteDateRange("),\r\n                                            endDate: new Date(");
                            WriteLiteral(")\r\n                                        });\r\n                                    }\r\n</script>\r\n");
                        }
                    }
                    else
                    {
                        // In the visible display-mask form, the value is written into data-date
                        // and the input, and a click handler is wired to the icon script.
                        WriteLiteral("<div class=\"input-group input-append date\"");
                        WriteElementId("dp_");
                        WriteLiteral(" data-date=\"");
                        // When Today is true, data-date is now formatted with "hh", a 12-hour
                        // clock with no AM/PM. Otherwise Model.DefaultValue is parsed again, and
                        // by this point it may already have been trimmed or replaced by today. A
                        // text that matches none of the patterns throws here.
                        Write(Model.Today == true
                            ? DateTime.Now.ToString("dd/MM/yyyy hh:mm", System.Globalization.CultureInfo.InvariantCulture)
                            : DateTime.ParseExact(((System.Object)Model.DefaultValue).ToString(), new List<String> { "dd/MM/yyyy", "dd/MM/yyyy h:mm:ss tt", "dd/M/yyyy h:mm:ss tt", "dd/MM/yyyy hh:mm", "dd/MM/yyyy", "dd/MM/yyyy HH:mm" }.ToArray(), System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                        WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;\">\r\n");
                        if (!Model.Today.HasValue)
                        {
                            WriteValueInput("    ", dcl, defaultValue.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                        }
                        else if (Model.Today.HasValue && Model.Today.Value && defaultValue < DateTime.Now)
                        {
                            // Either the model's default text or the DateTime today_parsed is
                            // passed in. The DateTime is not given an explicit pattern here,
                            // unlike in the sibling branches.
                            WriteValueInput("    ", dcm, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? Model.DefaultValue : today_parsed);
                        }
                        else if (Model.Today == true)
                        {
                            WriteValueInput("    ", dcn, defaultValue.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                        }
                        // The icon script calls a page function named from the parameter id. With
                        // both bounds present it also passes them as dd/MM/yyyy strings.
                        if (Model.MinDateValue == null || Model.MaxDateValue == null)
                        {
                            WriteLiteral("    <span class=\"input-group-addon add-on\">\r\n        <i class=\"glyphicon glyphicon-th\"");
                            WriteElementId("dpi_");
                            WriteLiteral("></i>\r\n        <script>\r\n                                        datepickerOnClickNoMinMax");
                            Write(Model.Id);
                            WriteLiteral("(this);\r\n        </script>\r\n    </span>\r\n");
                        }
                        else
                        {
                            // Both bounds are known to be non-null here, because the if above
                            // handles the case where either one is missing.
                            var Min = Model.MinDateValue.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture); var Max = Model.MaxDateValue.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            WriteLiteral("    <span class=\"input-group-addon add-on\">\r\n        <i class=\"glyphicon glyphicon-th\"");
                            WriteElementId("dpi_");
                            WriteLiteral("></i>\r\n        <script>\r\n                                        datepickerOnClick");
                            Write(Model.Id);
                            WriteLiteral("(this, '");
                            Write(Min);
                            WriteLiteral("', '");
                            Write(Max);
                            WriteLiteral("');\r\n        </script>\r\n    </span>\r\n");
                        }
                        WriteLiteral("</div>\r\n");
                    }
                }
                // The value and data-date both come from ParseDefaultDate(hidePrevious), which
                // reparses the already trimmed Model.DefaultValue. Without hidePrevious,
                // "05/03/2024" fits "dd/MM/yyyy"; text that fits no pattern throws
                // FormatException.
                if (hasMin)
                {
                    WriteLiteral("<div class=\"input-group input-append date\"");
                    WriteElementId("dp_");
                    WriteLiteral(" data-date=\"");
                    Write(ParseDefaultDate(hidePrevious).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;\">\r\n    <input");
                    WriteRegexClass(dco);
                    WriteSingleAttribute("value", ParseDefaultDate(hidePrevious).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    WriteParameterIds();
                    WriteLiteral("\" data-dependson=\"");
                    WriteDependsOn();
                    WriteLiteral("\"");
                    WriteCheckDependencies();
                    WriteLiteral(" data-dependencies=\"");
                    WriteDependents();
                    WriteLiteral("\"");
                    WriteReadOnlyName();
                    WriteLiteral(" />\r\n    <span class=\"input-group-addon add-on\"><i class=\"glyphicon glyphicon-th\"");
                    WriteElementId("dpi_");
                    WriteLiteral("></i></span>\r\n</div>\r\n");
                }
                // This block matches the MIN_DATE block, but the container is styled display:none,
                // so the input sits in the page without being shown and without an icon addon.
                if (hasMinMax)
                {
                    WriteLiteral("<div class=\"input-group input-append date\"");
                    WriteElementId("dp_");
                    WriteLiteral(" data-date=\"");
                    Write(ParseDefaultDate(hidePrevious).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;display:none;\">\r\n    <input");
                    WriteRegexClass(dcp);
                    WriteSingleAttribute("value", ParseDefaultDate(hidePrevious).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    WriteParameterIds();
                    WriteLiteral("\" data-dependson=\"");
                    WriteDependsOn();
                    WriteLiteral("\" data-dependencies=\"");
                    WriteDependents();
                    WriteLiteral("\"");
                    WriteCheckDependencies();
                    WriteReadOnlyName();
                    WriteLiteral(" />\r\n</div>\r\n");
                }
            }
            // The MAX_DATE block runs whether or not READ_ONLY is set. Its inner blocks mirror the
            // read-only ones but fall back to the current date instead of reparsing.
            if (hasMax)
            {
                if (readOnlyDisplayMask)
                {
                    if (hidden)
                    {
                        WriteLiteral("<div class='input-group date'");
                        WriteElementId("dp_");
                        WriteLiteral(" style=\"z-index: 10;\">\r\n");
                        // The fallback uses "hh", so 14:30 on 5 March 2024 becomes "05/03/2024
                        // 02:30" with no AM/PM.
                        WriteValueInput("    ", dcq, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? Model.DefaultValue : today_parsed.ToString("dd/MM/yyyy hh:mm", System.Globalization.CultureInfo.InvariantCulture));
                        WriteLiteral("    <span class=\"input-group-addon\">\r\n        <span class=\"glyphicon glyphicon-calendar\"");
                        WriteShowPickerClick();
                        WriteLiteral("></span>\r\n    </span>\r\n</div>\r\n");
                        if (Model.MinDateValue == null || Model.MaxDateValue == null)
                        {
                            WriteLiteral("<script type=\"text/javascript\">\r\n                                function showDateTimePicker");
                            Write(Model.Id);
                            WriteLiteral("(){\r\n                                    $('#dp_");
                            Write(Model.Id);
                            WriteLiteral("').datetimepicker({\r\n                                       format: 'dd/mm/yyyy hh:ii',\r\n");
                            if (!today)
                            {
                                WriteLiteral("\r\n                                          defaultDate: new Date(");
                                WriteJsDateArguments(defaultValue, ", ", " - 1, ", ", ");
                                WriteLiteral("),\r\n                                         ");
                            }
                            else
                            {
                                WriteLiteral("\r\n                                          startDate: new Date(),\r\n                                         ");
                            }
                            WriteLiteral("                                        autoclose: true\r\n                                    });\r\n                                }\r\n</script>\r\n");
                        }
                        else
                        {
                            WriteLiteral("<script type=\"text/javascript\">\r\n                                function showDateTimePicker");
                            Write(Model.Id);
                            WriteLiteral("(){\r\n                                    $('#dp_");
                            Write(Model.Id);
                            WriteLiteral("').datetimepicker({\r\n                                        format: 'dd/mm/yyyy hh:ii',\r\n                                        defaultDate: new Date(),\r\n                                        autoclose: true,\r\n                                        startDate: new Date(");
                            WriteDateRange("),\r\n                                        endDate: new Date(");
                            WriteLiteral(")\r\n                                    });\r\n                                }\r\n</script>\r\n");
                        }
                    }
                    else
                    {
                        WriteLiteral("<div class=\"input-group input-append date\"");
                        WriteElementId("dp_");
                        WriteLiteral(" data-date=\"");
                        // data-date is always the current day here, whatever the default value is.
                        Write(DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                        WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;\">\r\n");
                        WriteValueInput("    ", dcr, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? Model.DefaultValue : today_parsed.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                        // WriteMinMaxIcon reads both bound values directly, so it may only be
                        // called in this else branch, where neither bound is null.
                        if (Model.MaxDateValue == null || Model.MinDateValue == null)
                        {
                            WriteNoMinMaxIcon();
                        }
                        else
                        {
                            WriteMinMaxIcon("datepickerOnClickMinMax");
                        }
                        WriteLiteral("</div>\r\n");
                    }
                }
                // Same container as above, with a plain icon addon and no click script. Any blank
                // default falls back to today as dd/MM/yyyy.
                if (hasMin)
                {
                    WriteLiteral("<div class=\"input-group input-append date\"");
                    WriteElementId("dp_");
                    WriteLiteral(" data-date=\"");
                    Write(DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;\">\r\n");
                    WriteValueInput("    ", dcs, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? Model.DefaultValue : DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    WriteLiteral("    <span class=\"input-group-addon add-on\"><i class=\"glyphicon glyphicon-th\"");
                    WriteElementId("dpi_");
                    WriteLiteral("></i></span>\r\n</div>\r\n");
                }
                // Hidden container with no icon. It is written alongside any other blocks that
                // match.
                if (hasMinMax)
                {
                    WriteLiteral("<div class=\"input-group input-append date\"");
                    WriteElementId("dp_");
                    WriteLiteral(" data-date=\"");
                    Write(DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    WriteLiteral("\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;display:none;\">\r\n");
                    WriteValueInput("    ", dct, !string.IsNullOrWhiteSpace(Model.DefaultValue as string) ? Model.DefaultValue : DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    WriteLiteral("</div>\r\n");
                }
            }
            // The DISABLED block is independent of the blocks above and adds its own input when
            // the option is present.
            if (disabled)
            {
                if (hidden)
                {
                    WriteLiteral("<div class='input-group date'");
                    WriteElementId("dp_");
                    WriteLiteral(" style=\"z-index: 10;\">\r\n");
                    // A non-blank default is reparsed from Model.DefaultValue and written as date
                    // only, followed by a calendar addon. The addon written after this if/else
                    // appears in both cases, so a filled value gets two addons.
                    if (!string.IsNullOrWhiteSpace(((System.Object)Model.DefaultValue).ToString()))
                    {
                        // WriteValueLastInput places the value attribute after the name attribute,
                        // and leaves it out entirely when given null.
                        WriteValueLastInput(dcu, DateTime.ParseExact(((System.Object)Model.DefaultValue).ToString(), new List<String> { "dd/MM/yyyy", "dd/MM/yyyy h:mm:ss tt", "dd/M/yyyy h:mm:ss tt", "dd/MM/yyyy hh:mm", "dd/MM/yyyy", "dd/MM/yyyy HH:mm" }.ToArray(), System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                        WriteLiteral("    <span class=\"input-group-addon\">\r\n        <span class=\"glyphicon glyphicon-calendar\"");
                        WriteShowPickerClick();
                        WriteLiteral("></span>\r\n    </span>\r\n");
                    }
                    else
                    {
                        // A null value makes WriteValueLastInput write no value attribute, so the
                        // input renders empty.
                        WriteValueLastInput(dcv, null);
                    }
                    WriteLiteral("    <span class=\"input-group-addon\">\r\n        <span class=\"glyphicon glyphicon-calendar\"");
                    WriteShowPickerClick();
                    WriteLiteral("></span>\r\n    </span>\r\n</div>\r\n");
                    if (Model.MinDateValue == null || Model.MaxDateValue == null)
                    {
                        WriteLiteral("<script type=\"text/javascript\">\r\n                            function showDateTimePicker");
                        Write(Model.Id);
                        WriteLiteral("(){\r\n                                $('#dp_");
                        Write(Model.Id);
                        WriteLiteral("').datetimepicker({\r\n                                    format: 'dd/mm/yyyy hh:ii',\r\n");
                        if (!today)
                        {
                            WriteLiteral("\r\n                                         defaultDate: new Date(");
                            WriteJsDateArguments(defaultValue, ", ", " - 1, ", ", ");
                            WriteLiteral("),\r\n                                        ");
                        }
                        else
                        {
                            WriteLiteral("\r\n                                         startDate: new Date(),\r\n                                        ");
                        }
                        WriteLiteral("                                    autoclose: true\r\n                                });\r\n                            }\r\n</script>\r\n");
                    }
                    else
                    {
                        WriteLiteral("<script type=\"text/javascript\">\r\n                            function showDateTimePicker");
                        Write(Model.Id);
                        WriteLiteral("(){\r\n                                $('#dp_");
                        Write(Model.Id);
                        WriteLiteral("').datetimepicker({\r\n                                    format: 'dd/mm/yyyy hh:ii',\r\n                                    defaultDate: new Date(),\r\n                                    autoclose: true,\r\n                                    startDate: new Date(");
                        WriteDateRange("),\r\n                                    endDate: new Date(");
                        WriteLiteral(")\r\n                                });\r\n                            }\r\n</script>\r\n");
                    }
                }
                else
                {
                    // data-date is written empty in this form, whatever the default value is.
                    WriteLiteral("<div class=\"input-group input-append date\"");
                    WriteElementId("dp_");
                    WriteLiteral(" data-date=\"\" data-date-format=\"dd/mm/yyyy\" style=\"z-index: 10;\">\r\n");
                    if (!string.IsNullOrWhiteSpace(((System.Object)Model.DefaultValue).ToString()))
                    {
                        // Uses the local defaultValue, which reflects any move to today but not
                        // the string trimming done on Model.DefaultValue.
                        WriteValueLastInput(dcw, defaultValue.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        WriteValueLastInput(dcx, null);
                    }
                    if (Model.MinDateValue == null || Model.MaxDateValue == null)
                    {
                        WriteNoMinMaxIcon();
                    }
                    else
                    {
                        WriteMinMaxIcon("datepickerOnClick");
                    }
                    WriteLiteral("</div>\r\n");
                }
            }
        }
        #pragma warning restore 1998

        /// <summary>
        /// Writes id="{prefix}{Id}". For example, "dp_" and Id 42 give id="dp_42", the selector
        /// that the picker scripts use. The prefix is written as a literal and the Id is
        /// HTML-encoded.
        /// </summary>
        private void WriteElementId(string prefix)
        {
            BeginWriteAttribute("id", " id=\"", 0, "\"", 0, 2);
            WriteAttributeValue("", 0, prefix, 0, prefix.Length, true);
            WriteAttributeValue("", 0, Model.Id, 0, 0, false);
            EndWriteAttribute();
        }

        /// <summary>
        /// Builds class="form-control thevalue regex_{Name} {template}". For example, Name
        /// "StartDate" gives "regex_StartDate". The template function passed in is rendered through
        /// HelperResult as the final class.
        /// </summary>
        private void WriteRegexClass(Func<TextWriter, Task> regularExpressionTemplate)
        {
            BeginWriteAttribute("class", " class=\"", 0, "\"", 0, 5);
            WriteAttributeValue("", 0, "form-control", 0, 12, true);
            WriteAttributeValue(" ", 0, "thevalue", 0, 8, true);
            WriteAttributeValue(" ", 0, "regex_", 0, 6, true);
            WriteAttributeValue("", 0, Model.Name, 0, 0, false);
            WriteAttributeValue(" ", 0, new HelperResult(regularExpressionTemplate), 0, 0, false);
            EndWriteAttribute();
        }

        /// <summary>
        /// Leaves the data-pgid attribute open after the group id. Every caller must write the
        /// closing quote next, either alone or as the start of the following attribute.
        /// </summary>
        private void WriteParameterIds()
        {
            WriteLiteral(" data-id=\"");
            Write(Model.Id);
            WriteLiteral("\" data-pgid=\"");
            Write(Model.IdWfParameterGroup);
        }

        /// <summary>
        /// Writes only the comma-joined keys, with no surrounding quotes; callers supply those. An
        /// empty collection writes an empty string.
        /// </summary>
        private void WriteDependsOn()
        {
            Write(String.Join(",", Model.DependsOn.ToArray().Select(x => x.Key)));
        }

        /// <summary>
        /// Uses the same format as WriteDependsOn, but for the parameters that depend on this one.
        /// </summary>
        private void WriteDependents()
        {
            Write(String.Join(",", Model.Dependents.Select(x => x.Key)));
        }

        /// <summary>
        /// Writes onchange="CheckDependencies(this, true)" or "(this, false)". Lowercasing turns
        /// the C# text "True" into a JavaScript literal. The ViewData["triggerOnEmpty"] entry must
        /// be present, or ToString throws.
        /// </summary>
        private void WriteCheckDependencies()
        {
            BeginWriteAttribute("onchange", " onchange=\"", 0, "\"", 0, 3);
            WriteAttributeValue("", 0, "CheckDependencies(this,", 0, 23, true);
            WriteAttributeValue(" ", 0, ViewData["triggerOnEmpty"].ToString().ToLower(), 0, 0, false);
            WriteAttributeValue("", 0, ")", 0, 1, true);
            EndWriteAttribute();
        }

        /// <summary>
        /// Writes a complete name="value" attribute. The value is treated as non-literal and goes
        /// through Razor's encoding.
        /// </summary>
        private void WriteSingleAttribute(string name, object value)
        {
            BeginWriteAttribute(name, " " + name + "=\"", 0, "\"", 0, 1);
            WriteAttributeValue("", 0, value, 0, 0, false);
            EndWriteAttribute();
        }

        /// <summary>
        /// Every input written by this page is read-only text, and its form field name is the
        /// parameter name.
        /// </summary>
        private void WriteReadOnlyName()
        {
            WriteLiteral(" readonly=\"readonly\" type=\"text\"");
            WriteSingleAttribute("name", Model.Name);
        }

        /// <summary>
        /// Writes onclick="showDateTimePicker{Id}()", matching the function name written by the
        /// script blocks in ExecuteAsync for the same Id.
        /// </summary>
        private void WriteShowPickerClick()
        {
            BeginWriteAttribute("onclick", " onclick=\"", 0, "\"", 0, 3);
            WriteAttributeValue("", 0, "showDateTimePicker", 0, 18, true);
            WriteAttributeValue("", 0, Model.Id, 0, 0, false);
            WriteAttributeValue("", 0, "()", 0, 2, true);
            EndWriteAttribute();
        }

        /// <summary>
        /// Writes a whole input element with value right after the id attributes, then dependson,
        /// dependencies, onchange, readonly and name. The indent is used only for layout of the
        /// HTML output.
        /// </summary>
        private void WriteValueInput(string indent, Func<TextWriter, Task> regularExpressionTemplate, object value)
        {
            WriteLiteral(indent + "<input");
            WriteRegexClass(regularExpressionTemplate);
            WriteParameterIds();
            WriteLiteral("\"");
            WriteSingleAttribute("value", value);
            WriteLiteral(" data-dependson=\"");
            WriteDependsOn();
            WriteLiteral("\" data-dependencies=\"");
            WriteDependents();
            WriteLiteral("\"");
            WriteCheckDependencies();
            WriteReadOnlyName();
            WriteLiteral(" />\r\n");
        }

        /// <summary>
        /// Like WriteValueInput but without an indent, with the value written last, and with the
        /// value left out entirely when it is null.
        /// </summary>
        private void WriteValueLastInput(Func<TextWriter, Task> regularExpressionTemplate, object value)
        {
            WriteLiteral("    <input");
            WriteRegexClass(regularExpressionTemplate);
            WriteParameterIds();
            WriteLiteral("\" data-dependson=\"");
            WriteDependsOn();
            WriteLiteral("\" data-dependencies=\"");
            WriteDependents();
            WriteLiteral("\"");
            WriteCheckDependencies();
            WriteReadOnlyName();
            if (value != null)
            {
                WriteSingleAttribute("value", value);
            }
            WriteLiteral(" />\r\n");
        }

        /// <summary>
        /// Icon addon whose inline script calls the no-bounds click function named from the Id,
        /// passing only the icon element.
        /// </summary>
        private void WriteNoMinMaxIcon()
        {
            WriteLiteral("    <span class=\"input-group-addon add-on\">\r\n        <i class=\"glyphicon glyphicon-th\"");
            WriteElementId("dpi_");
            WriteLiteral("></i>\r\n        <script>datepickerOnClickNoMinMax");
            Write(Model.Id);
            WriteLiteral("(this);</script>\r\n    </span>\r\n");
        }

        /// <summary>
        /// Both MinDateValue and MaxDateValue must have values, or .Value throws. The script sits
        /// inside the &lt;i&gt; element and calls {functionName}{Id}(this, 'min', 'max') with
        /// dd/MM/yyyy dates.
        /// </summary>
        private void WriteMinMaxIcon(string functionName)
        {
            var _minDate = Model.MinDateValue.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            var _maxDate = Model.MaxDateValue.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            WriteLiteral("    <span class=\"input-group-addon add-on\">\r\n        <i class=\"glyphicon glyphicon-th\"");
            WriteElementId("dpi_");
            WriteLiteral(">\r\n            <script>" + functionName);
            Write(Model.Id);
            WriteLiteral("(this, '");
            Write(_minDate);
            WriteLiteral("', '");
            Write(_maxDate);
            WriteLiteral("');</script>\r\n        </i>\r\n    </span>\r\n");
        }

        /// <summary>
        /// Writes year, month, day, hour, minute and second as numbers with caller-chosen text
        /// between them. For example, 5 March 2024 14:30:00 with ",", "-1,", "," gives
        /// "2024,3-1,5,14,30,0".
        /// </summary>
        private void WriteJsDateArguments(DateTime value, string separator, string monthSuffix, string daySuffix)
        {
            Write(value.Year);
            WriteLiteral(separator);
            Write(value.Month);
            WriteLiteral(monthSuffix);
            Write(value.Day);
            WriteLiteral(daySuffix);
            Write(value.Hour);
            WriteLiteral(separator);
            Write(value.Minute);
            WriteLiteral(separator);
            Write(value.Second);
        }

        /// <summary>
        /// The max date uses "+1," after the day, so a max of 10 March 2024 00:00 becomes
        /// "2024,3-1,10+1,0,0,0". That puts the picker's endDate on 11 March.
        /// </summary>
        private void WriteDateRange(string endDatePrefix)
        {
            WriteJsDateArguments(Model.MinDateValue.Value, ",", "-1,", ",");
            WriteLiteral(endDatePrefix);
            WriteJsDateArguments(Model.MaxDateValue.Value, ",", "-1,", "+1,");
        }

        /// <summary>
        /// With withTime, the accepted patterns are "dd/MM/yyyy h:mm:ss tt" and "dd/MM/yyyy hh:mm";
        /// without it, both patterns are "dd/MM/yyyy". Each call parses again, and text that fits
        /// neither pattern throws FormatException.
        /// </summary>
        private DateTime ParseDefaultDate(bool withTime)
        {
            return DateTime.ParseExact(((System.Object)Model.DefaultValue).ToString(), new[] { "dd/MM/yyyy" + (withTime ? " h:mm:ss tt" : ""), "dd/MM/yyyy" + (withTime ? " hh:mm" : "") }, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None);
        }
    }
}
