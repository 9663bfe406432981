/*
 * Renders the scheduling-history modal for a list of schedule view models: a server-side loop
 * writes one clickable entry per schedule, and the embedded script fills a timeline on the client.
 * When the document is ready, the script loads the workflow's parameter definitions into the
 * shared _currentWorkflowParameters array. Only then does it click the first entry, because the
 * parameters table relies on that array to mask password values. Each click calls selectSchedule,
 * which fetches that schedule's logs and builds one timeline item per recognised log from HTML
 * strings. Localized labels are written into those script strings through Write, while schedule
 * data from the server goes through htmlEncode before it becomes markup. Warning 1591, which
 * reports public members without XML documentation, is turned off for the whole file.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    /// <summary>
    /// Each attribute pairs a view path with a SHA-256 checksum, tying this page class to the exact
    /// contents of the two view files it renders so that tooling can tell whether either file still
    /// matches.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"7a952c45f6d1900a31967ec9c65ef044853f37a347a7b7c0614dcd562d77acaa", @"/Views/AdminHome/SchedulingHistory.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_SchedulingHistory : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<System.Collections.Generic.List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler.ScheduleInfoVM>>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in one pass, in source order: the style block, the script block,
        /// the modal header, one list entry per schedule in Model, the timeline container and the
        /// footer. The method contains no await, which is why warning 1998 (async method without
        /// await) is disabled around it.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one write with its start offset and
            // length in the view source and a flag telling whether the text is literal. They feed
            // diagnostics and leave the output unchanged. Here a literal run of 5939 characters
            // starts at offset 146.
            BeginContext(146, 5939, true);
            // WriteLiteral emits text as-is, with no HTML encoding. The base .timeline rules draw
            // a 3px vertical line at 50%, pulled back by margin-left -1.5px, which is half its
            // width, so it is centred. The :before/:after clearfix on each li keeps floated panels
            // from overlapping the next item.
            WriteLiteral(@"
<style type=""text/css"">
    .schedule-item-action-active {
        background-color: #dff0e8;
        cursor: pointer;
    }

    .timeline {
        list-style: none;
        padding: 20px 0 20px;
        position: relative;
    }

        .timeline:before {
            top: 0;
            bottom: 0;
            position: absolute;
            content: "" "";
            width: 3px;
            background-color: #eeeeee;
            left: 50%;
            margin-left: -1.5px;
        }

        .timeline > li {
            margin-bottom: 20px;
            position: relative;
        }

            .timeline > li:before,
            .timeline > li:after {
                content: "" "";
                display: table;
            }

            .timeline > li:after {
                clear: both;
            }

            .timeline > li:before,
            .timeline > li:after {
                content: "" "";
                display: table;
            }

            .");
            // The literal is split at an arbitrary point, even inside a selector. The chunks are
            // written back to back, so the browser still receives one continuous stylesheet. By
            // default panels are 46% wide and float left. Their :before triangle (15px, grey) sits
            // behind an :after triangle (14px, white) shifted by one pixel, which forms an
            // outlined arrow pointing right toward the badge.
            WriteLiteral(@"timeline > li:after {
                clear: both;
            }

            .timeline > li > .timeline-panel {
                width: 46%;
                float: left;
                border: 1px solid #d4d4d4;
                border-radius: 2px;
                padding: 20px;
                position: relative;
                -webkit-box-shadow: 0 1px 6px rgba(0, 0, 0, 0.175);
                box-shadow: 0 1px 6px rgba(0, 0, 0, 0.175);
            }

                .timeline > li > .timeline-panel:before {
                    position: absolute;
                    top: 26px;
                    right: -15px;
                    display: inline-block;
                    border-top: 15px solid transparent;
                    border-left: 15px solid #ccc;
                    border-right: 0 solid #ccc;
                    border-bottom: 15px solid transparent;
                    content: "" "";
                }

                .timeline > li > .timeline-panel:after {
        ");
            // The badge is a 50px circle centred on the line: left 50% with margin-left -25px,
            // which is half its width. Its z-index of 100 keeps it drawn above the line and the
            // panels.
            WriteLiteral(@"            position: absolute;
                    top: 27px;
                    right: -14px;
                    display: inline-block;
                    border-top: 14px solid transparent;
                    border-left: 14px solid #fff;
                    border-right: 0 solid #fff;
                    border-bottom: 14px solid transparent;
                    content: "" "";
                }

            .timeline > li > .timeline-badge {
                color: #fff;
                width: 50px;
                height: 50px;
                line-height: 50px;
                font-size: 1.4em;
                text-align: center;
                position: absolute;
                top: 16px;
                left: 50%;
                margin-left: -25px;
                background-color: #999999;
                z-index: 100;
                border-top-right-radius: 50%;
                border-top-left-radius: 50%;
                border-bottom-right-radius: 50%;
            ");
            // timeline-inverted moves a panel to the right and mirrors both arrow triangles so
            // they point left. The ul.timeline rules that follow are more specific than the
            // .timeline ones, so for the ul on this page they move the vertical line from the
            // centre to 40px from the left.
            WriteLiteral(@"    border-bottom-left-radius: 50%;
            }

            .timeline > li.timeline-inverted > .timeline-panel {
                float: right;
            }

                .timeline > li.timeline-inverted > .timeline-panel:before {
                    border-left-width: 0;
                    border-right-width: 15px;
                    left: -15px;
                    right: auto;
                }

                .timeline > li.timeline-inverted > .timeline-panel:after {
                    border-left-width: 0;
                    border-right-width: 14px;
                    left: -14px;
                    right: auto;
                }

    .timeline-title {
        margin-top: 0;
        color: inherit;
    }

    .timeline-body > p,
    .timeline-body > ul {
        margin-bottom: 0;
    }

        .timeline-body > p + p {
            margin-top: 5px;
        }

    ul.timeline:before {
        left: 40px;
    }

    ul.timeline > li > .timeline-panel {
 ");
            // With these overrides the badge sits at left 15px and is 50px wide, so its centre is
            // at 15 + 25 = 40px, exactly on the line. Panels float right at the full width less
            // 90px, which leaves the left column for the badge, and their arrows point left. The
            // -moz- and -webkit- calc lines repeat the width; a browser skips any declaration it
            // cannot parse and keeps the previous one.
            WriteLiteral(@"       width: calc(100% - 90px);
        width: -moz-calc(100% - 90px);
        width: -webkit-calc(100% - 90px);
    }

    ul.timeline > li > .timeline-badge {
        left: 15px;
        margin-left: 0;
        top: 16px;
    }

    ul.timeline > li > .timeline-panel {
        float: right;
    }

        ul.timeline > li > .timeline-panel:before {
            border-left-width: 0;
            border-right-width: 15px;
            left: -15px;
            right: auto;
        }

        ul.timeline > li > .timeline-panel:after {
            border-left-width: 0;
            border-right-width: 14px;
            left: -14px;
            right: auto;
        }
</style>

<script type=""text/javascript"">
    var _currentWorkflowParameters = [];
    $(document).ready(function () {
        //get the current workflow parameters
        var currentTimestampId = getSelectedTreeNode();
        getWorkflowParametersFromDB(currentTimestampId).then(a => {
            //click on the fi");
            // _currentWorkflowParameters starts as an empty array, so until the request finishes
            // checkIfParameterIsPassword finds no match and reports every name as non-password.
            // That is why the ready handler clicks the first .schedule-item-action only inside
            // .then, after getWorkflowParametersFromDB has stored the list. With no schedules, [0]
            // is undefined, $(undefined) is empty, and the click does nothing. If the request
            // fails, the awaited promise rejects and no entry is selected. cache:false makes
            // jQuery add a timestamp to the GET so the browser cache is bypassed.
            WriteLiteral(@"rst schedule item after getting the parameters
            $($("".schedule-item-action"")[0]).click();
        });
       
    });

    //get workflow parameters from database
    async function getWorkflowParametersFromDB(timestampId)
    {
        const result = await $.ajax({
                       url:'/AdminHome/GetParameters/?id='+timestampId,
                       cache:false
        });
        _currentWorkflowParameters = result;
        return result;
    }

    //creates the display info body for the repetitive and once schedules
    function createScheduleBody(scheduleValueObj) {
        var content = ""<ul class='fa-ul'>"";
        if (scheduleValueObj.ScheduledType === null) {//scheduled once
            content += ""<li> <span class='fa-li'><i class='fa fa-clock-o'></i></span>");
            // createScheduleBody builds an unordered list from one parsed schedule object. A
            // ScheduledType of exactly null is the one-time case; any other value takes the
            // repetitive branch, where 0 to 5 pick the type label and the unit word. The literal
            // stops in the middle of a JavaScript string so a localized label can be written into
            // it.
            EndContext();
            BeginContext(6086, 18, false);
#line 177 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                          // Write HTML-encodes the resource text before it
                                                                                          // lands inside this JavaScript string. With the
                                                                                          // default encoder a quote becomes &quot; and letters
                                                                                          // outside Basic Latin become numeric entities, so é
                                                                                          // becomes &#xE9;. Every such string is later
                                                                                          // inserted with .html(), where the browser turns the
                                                                                          // entities back into the original characters. The
                                                                                          // same holds for every localized label written into
                                                                                          // this script.
                                                                                          Write(RALVIDOR.Flowster.Web.Resources.Tasks.ScheduleOnce);

#line default
#line hidden
            EndContext();
            BeginContext(6104, 102, true);
            // The one-time branch writes three lines in a fixed order: the once label, then the
            // start time, then the execution time.
            WriteLiteral("</li>\";\r\n            content += \"<li> <span class=\'fa-li\'><i class=\'fa fa-hourglass-start\'></i></span>");
            EndContext();
            BeginContext(6207, 15, false);
#line 178 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                     Write(RALVIDOR.Flowster.Web.Resources.Tasks.StartTime);

#line default
#line hidden
            EndContext();
            BeginContext(6222, 171, true);
            // StartTime is parsed by the Date constructor and formatted by moment with the
            // page-wide JSDateTimeFormat pattern. A value that Date cannot parse yields an invalid
            // date, which moment prints as the text Invalid date rather than throwing.
            WriteLiteral(": \" + moment(new Date(scheduleValueObj.StartTime)).format(JSDateTimeFormat) + \"</li>\";\r\n            content += \"<li> <span class=\'fa-li\'><i class=\'fa fa-flash\'></i></span>");
            EndContext();
            BeginContext(6394, 17, false);
#line 179 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.ExecutionAt);

#line default
#line hidden
            EndContext();
            BeginContext(6411, 441, true);
            // SubmitedAt supplies the execution time in both branches. In the repetitive branch
            // every later read goes through properties, so a null ScheduledWfExtendedProperties
            // throws a TypeError at properties.Start. When ScheduledType is outside 0 to 5, no
            // type line is written and unitTime stays empty, so a repeat count would show with no
            // unit.
            WriteLiteral(": \" + moment(new Date(scheduleValueObj.SubmitedAt)).format(JSDateTimeFormat) + \"</li>\";\r\n        } else {//repetitive\r\n            var properties = scheduleValueObj.ScheduledWfExtendedProperties;\r\n            //0 daily, weekly, monthly, yearly, minutely, hourly\r\n            var unitTime = \"\";\r\n            if (scheduleValueObj.ScheduledType === 0) {\r\n                content += \"<li> <span class=\'fa-li\'><i class=\'fa fa-clock-o\'></i></span>");
            EndContext();
            BeginContext(6853, 18, false);
#line 185 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                          Write(RALVIDOR.Flowster.Web.Resources.Tasks.ScheduleType);

#line default
#line hidden
            EndContext();
            BeginContext(6871, 2, true);
            // Each type line is built from the ScheduleType label, then ': ', then the type name.
            // For example, ScheduledType 0 produces the ScheduleType label followed by the Daily
            // label.
            WriteLiteral(": ");
            EndContext();
            BeginContext(6874, 11, false);
#line 185 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                                  Write(RALVIDOR.Flowster.Web.Resources.Tasks.Daily);

#line default
#line hidden
            EndContext();
            BeginContext(6885, 37, true);
            // unitTime receives the plural unit word for the chosen type, here Days for type 0. It
            // is appended later after the repeat count.
            WriteLiteral("</li>\";\r\n                unitTime = \"");
            EndContext();
            BeginContext(6923, 10, false);
#line 186 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                       Write(RALVIDOR.Flowster.Web.Resources.Tasks.Days);

#line default
#line hidden
            EndContext();
            BeginContext(6933, 157, true);
            // Type 1 is the weekly case. Its unit is Weeks, and further down it uses
            // RepeatEachWeek and the weekday flags instead of RepeatEach.
            WriteLiteral("\";\r\n            } else if (scheduleValueObj.ScheduledType === 1) {\r\n                content += \"<li> <span class=\'fa-li\'><i class=\'fa fa-clock-o\'></i></span>");
            EndContext();
            BeginContext(7091, 18, false);
#line 188 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                          Write(RALVIDOR.Flowster.Web.Resources.Tasks.ScheduleType);

#line default
#line hidden
            EndContext();
            BeginContext(7109, 2, true);
            WriteLiteral(": ");
            EndContext();
            BeginContext(7112, 12, false);
#line 188 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                                   Write(RALVIDOR.Flowster.Web.Resources.Tasks.Weekly);

#line default
#line hidden
            EndContext();
            BeginContext(7124, 37, true);
            WriteLiteral("</li>\";\r\n                unitTime = \"");
            EndContext();
            BeginContext(7162, 11, false);
#line 189 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                       Write(RALVIDOR.Flowster.Web.Resources.Tasks.Weeks);

#line default
#line hidden
            EndContext();
            BeginContext(7173, 157, true);
            // Type 2 takes the Monthly label and the Months unit.
            WriteLiteral("\";\r\n            } else if (scheduleValueObj.ScheduledType === 2) {\r\n                content += \"<li> <span class=\'fa-li\'><i class=\'fa fa-clock-o\'></i></span>");
            EndContext();
            BeginContext(7331, 18, false);
#line 191 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                          Write(RALVIDOR.Flowster.Web.Resources.Tasks.ScheduleType);

#line default
#line hidden
            EndContext();
            BeginContext(7349, 2, true);
            WriteLiteral(": ");
            EndContext();
            BeginContext(7352, 13, false);
#line 191 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                                    Write(RALVIDOR.Flowster.Web.Resources.Tasks.Monthly);

#line default
#line hidden
            EndContext();
            BeginContext(7365, 37, true);
            WriteLiteral("</li>\";\r\n                unitTime = \"");
            EndContext();
            BeginContext(7403, 12, false);
#line 192 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                       Write(RALVIDOR.Flowster.Web.Resources.Tasks.Months);

#line default
#line hidden
            EndContext();
            BeginContext(7415, 157, true);
            // Type 3 takes the Yearly label and the Years unit.
            WriteLiteral("\";\r\n            } else if (scheduleValueObj.ScheduledType === 3) {\r\n                content += \"<li> <span class=\'fa-li\'><i class=\'fa fa-clock-o\'></i></span>");
            EndContext();
            BeginContext(7573, 18, false);
#line 194 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                          Write(RALVIDOR.Flowster.Web.Resources.Tasks.ScheduleType);

#line default
#line hidden
            EndContext();
            BeginContext(7591, 2, true);
            WriteLiteral(": ");
            EndContext();
            BeginContext(7594, 12, false);
#line 194 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                                   Write(RALVIDOR.Flowster.Web.Resources.Tasks.Yearly);

#line default
#line hidden
            EndContext();
            BeginContext(7606, 37, true);
            WriteLiteral("</li>\";\r\n                unitTime = \"");
            EndContext();
            BeginContext(7644, 11, false);
#line 195 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                       Write(RALVIDOR.Flowster.Web.Resources.Tasks.Years);

#line default
#line hidden
            EndContext();
            BeginContext(7655, 157, true);
            // Type 4 takes the Minutely label and the Minutes unit.
            WriteLiteral("\";\r\n            } else if (scheduleValueObj.ScheduledType === 4) {\r\n                content += \"<li> <span class=\'fa-li\'><i class=\'fa fa-clock-o\'></i></span>");
            EndContext();
            BeginContext(7813, 18, false);
#line 197 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                          Write(RALVIDOR.Flowster.Web.Resources.Tasks.ScheduleType);

#line default
#line hidden
            EndContext();
            BeginContext(7831, 2, true);
            WriteLiteral(": ");
            EndContext();
            BeginContext(7834, 14, false);
#line 197 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                                     Write(RALVIDOR.Flowster.Web.Resources.Tasks.Minutely);

#line default
#line hidden
            EndContext();
            BeginContext(7848, 37, true);
            WriteLiteral("</li>\";\r\n                unitTime = \"");
            EndContext();
            BeginContext(7886, 13, false);
#line 198 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                       Write(RALVIDOR.Flowster.Web.Resources.Tasks.Minutes);

#line default
#line hidden
            EndContext();
            BeginContext(7899, 157, true);
            // Type 5 takes the Hourly label and the Hours unit; this is the last type checked.
            WriteLiteral("\";\r\n            } else if (scheduleValueObj.ScheduledType === 5) {\r\n                content += \"<li> <span class=\'fa-li\'><i class=\'fa fa-clock-o\'></i></span>");
            EndContext();
            BeginContext(8057, 18, false);
#line 200 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                          Write(RALVIDOR.Flowster.Web.Resources.Tasks.ScheduleType);

#line default
#line hidden
            EndContext();
            BeginContext(8075, 2, true);
            WriteLiteral(": ");
            EndContext();
            BeginContext(8078, 12, false);
#line 200 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                                   Write(RALVIDOR.Flowster.Web.Resources.Tasks.Hourly);

#line default
#line hidden
            EndContext();
            BeginContext(8090, 37, true);
            WriteLiteral("</li>\";\r\n                unitTime = \"");
            EndContext();
            BeginContext(8128, 11, false);
#line 201 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                       Write(RALVIDOR.Flowster.Web.Resources.Tasks.Hours);

#line default
#line hidden
            EndContext();
            BeginContext(8139, 103, true);
            // After the type-specific lines, every repetitive schedule gets the execution time and
            // a start time. That start time comes from properties.Start, not from the top-level
            // StartTime that the one-time branch uses.
            WriteLiteral("\";\r\n            }\r\n\r\n            content += \"<li><span class=\'fa-li\'><i class=\'fa fa-flash\'></i></span>");
            EndContext();
            BeginContext(8243, 17, false);
#line 204 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.ExecutionAt);

#line default
#line hidden
            EndContext();
            BeginContext(8260, 181, true);
            WriteLiteral(": \" + moment(new Date(scheduleValueObj.SubmitedAt)).format(JSDateTimeFormat) + \"</li>\";\r\n            content += \"<li><span class=\'fa-li\'><i class=\'fa fa-hourglass-start\'></i></span>");
            EndContext();
            BeginContext(8442, 11, false);
#line 205 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.Start);

#line default
#line hidden
            EndContext();
            BeginContext(8453, 286, true);
            // The RepeatEach line is written for every type except weekly, and only when
            // RepeatEach is greater than zero; 0, null or a negative value leaves it out. For
            // example, ScheduledType 2 with RepeatEach 3 gives the RepeatEvery label, ': 3 ', then
            // the Months word.
            WriteLiteral(": \" + moment(new Date(properties.Start)).format(JSDateTimeFormat) + \"</li>\";\r\n\r\n            if (scheduleValueObj.ScheduledType !== 1 && properties.RepeatEach !== null && properties.RepeatEach>0) {\r\n                content += \"<li><span class=\'fa-li\'><i class=\'fa fa-history\'></i></span>");
            EndContext();
            BeginContext(8740, 17, false);
#line 208 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.RepeatEvery);

#line default
#line hidden
            EndContext();
            BeginContext(8757, 218, true);
            // For type 1 the weekly repeat line is always written, even when RepeatEachWeek is
            // null; htmlEncode then shows the text null.
            WriteLiteral(": \" + htmlEncode(properties.RepeatEach) + \" \" + unitTime+\"</li>\";\r\n             }\r\n\r\n            if (scheduleValueObj.ScheduledType === 1) {\r\n                content += \"<li><span class=\'fa-li\'><i class=\'fa fa-history\'></i></span>");
            EndContext();
            BeginContext(8976, 17, false);
#line 212 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.RepeatEvery);

#line default
#line hidden
            EndContext();
            BeginContext(8993, 1817, true);
            // Each weekday flag adds its own line only when it is exactly true. The null test in
            // front of it changes nothing, since null is never true. These day names are fixed
            // English text, not resource labels, so they are not localized.
            WriteLiteral(@": "" + htmlEncode(properties.RepeatEachWeek) + "" "" + unitTime + ""</li>"";

                if (properties.RepeatDayM !== null && properties.RepeatDayM === true) {
                    content += ""<li><span class='fa-li'><i class='fa fa-calendar'></i></span>Repeat on Monday</li>"";
                }
                if (properties.RepeatDayT !== null && properties.RepeatDayT === true) {
                    content += ""<li><span class='fa-li'><i class='fa fa-calendar'></i></span>Repeat on Tuesday</li>"";
                }
                if (properties.RepeatDayTh !== null && properties.RepeatDayTh === true) {
                    content += ""<li><span class='fa-li'><i class='fa fa-calendar'></i></span>Repeat on Thursday</li>"";
                }
                if (properties.RepeatDayW !== null && properties.RepeatDayW === true) {
                    content += ""<li><span class='fa-li'><i class='fa fa-calendar'></i></span>Repeat on Wednesday</li>"";
                }
                if (properties.RepeatDayFr !== nu");
            // Any number of weekday flags can be true together, giving one line per flag. The
            // three stop settings after the weekly block are checked independently of each other
            // and of the type, so a record with both StopOn and StopAfter set shows both lines.
            WriteLiteral(@"ll && properties.RepeatDayFr === true) {
                    content += ""<li><span class='fa-li'><i class='fa fa-calendar'></i></span>Repeat on Friday</li>"";
                }
                if (properties.RepeatDaySa !== null && properties.RepeatDaySa === true) {
                    content += ""<li><span class='fa-li'><i class='fa fa-calendar'></i></span>Repeat on Saturday</li>"";
                }
                if (properties.RepeatDaySu !== null && properties.RepeatDaySu === true) {
                    content += ""<li><span class='fa-li'><i class='fa fa-calendar'></i></span>Repeat on Sunday</li>"";
                }
            }

           if (properties.StopOn !== null) {
               content += ""<li><span class='fa-li'><i class='fa fa-hourglass-end'></i></span>");
            EndContext();
            BeginContext(10811, 12, false);
#line 271 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.StopOn);

#line default
#line hidden
            EndContext();
            BeginContext(10823, 232, true);
            // StopOn is formatted like the other dates whenever it is not null. StopNever adds the
            // Stop Never line only when it is the boolean true; a truthy string such as "true"
            // does not match the strict comparison.
            WriteLiteral(":\" + moment(new Date(properties.StopOn)).format(JSDateTimeFormat)+\"</li>\";\r\n            }\r\n\r\n           if (properties.StopNever === true) {\r\n                content += \"<li><span class=\'fa-li\'><i class=\'fa fa-hourglass\'></i></span>");
            EndContext();
            BeginContext(11056, 10, false);
#line 274 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(11066, 1, true);
            WriteLiteral(" ");
            EndContext();
            BeginContext(11068, 11, false);
#line 274 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                               Write(RALVIDOR.Flowster.Web.Resources.Tasks.Never);

#line default
#line hidden
            EndContext();
            BeginContext(11079, 173, true);
            // StopAfter is shown whenever it is not null, including a value of 0.
            WriteLiteral("</li>\";\r\n            }\r\n\r\n           if (properties.StopAfter !== null) {\r\n                    content += \"<li><span class=\'fa-li\'><i class=\'fa fa-hourglass-end\'></i></span>");
            EndContext();
            BeginContext(11253, 10, false);
#line 277 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(11263, 1, true);
            WriteLiteral(" ");
            EndContext();
            BeginContext(11265, 11, false);
#line 277 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                               Write(RALVIDOR.Flowster.Web.Resources.Tasks.After);

#line default
#line hidden
            EndContext();
            BeginContext(11276, 31, true);
            // The line reads the Stop and After labels, ': ', the encoded count, a space, then the
            // Occurrences word. For example, StopAfter 5 gives the labels followed by ': 5 ' and
            // Occurrences.
            WriteLiteral(": \" + htmlEncode(properties.StopAfter) + \" ");
            EndContext();
            BeginContext(11308, 17, false);
#line 277 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.Occurrences);

#line default
#line hidden
            EndContext();
            BeginContext(11325, 390, true);
            // The braces close the stop checks and the repetitive branch, so the Fallback and
            // OnlyUser lines apply to one-time and repetitive schedules alike. Fallback adds its
            // fixed English line only when it is exactly true. ViewByAllUsers is shown when
            // OnlyUser is null or false; true, or a missing (undefined) field, shows nothing.
            WriteLiteral(@"</li>"";
            }
        }

        if (scheduleValueObj.Fallback === true) {
                content += ""<li><span class='fa-li'><i class='fa fa-refresh'></i></span>Has Fallback</li>"";
            }

        if (scheduleValueObj.OnlyUser === null || scheduleValueObj.OnlyUser === false) {
                content += ""<li><span class='fa-li'><i class='fa fa-users'></i></span>");
            EndContext();
            BeginContext(11716, 20, false);
#line 283 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                Write(RALVIDOR.Flowster.Web.Resources.Tasks.ViewByAllUsers);

#line default
#line hidden
            EndContext();
            // The list is closed and returned as a string. The caller splices it unescaped into
            // the timeline body, so every piece of data in it must already have passed through
            // htmlEncode or be a resource written through Write.
            BeginContext(11736, 616, true);
            // htmlEncode turns the value into a string first, so numbers, booleans and null
            // display as text (null becomes "null"). jQuery then escapes it through a text node:
            // "a<b&c" becomes "a&lt;b&amp;c". In this file its output is only placed between tags.
            // checkIfParameterIsPassword matches the name exactly and case-sensitively but
            // compares the control type in lower case, so "PasswordBox" and "passwordbox" both
            // count. A name not found in the list is treated as not a password.
            WriteLiteral(@"</li>"";
            }

        content += ""</ul>"";
        return content;
    }

    //encodes a value for display as text inside html
    function htmlEncode(value) {
        return $(""<div/>"").text(String(value)).html();
    }

    //check if the specified parameter is of type password 
    function checkIfParameterIsPassword(parameterName) {
        var parameter = _currentWorkflowParameters.find(a => a.parameterName === parameterName);
        if (parameter !== undefined) {
            return parameter.controlType.toLowerCase() === ""passwordbox"";
        }
        return false;
    }

    //creates the schedule parameters table 
    function createScheduleParametersBody(scheduleValueObj) {
         var tableHeader = ""<thead><tr><th>");
            // The parameters table has four header cells: the Name, Value and DisplayValue
            // resource labels, followed by the fixed English text Is Virtual.
            EndContext();
            BeginContext(12353, 11, false);
#line 299 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                Write(RALVIDOR.Flowster.Web.Resources.Shared.Name);

#line default
#line hidden
            EndContext();
            BeginContext(12364, 9, true);
            WriteLiteral("</th><th>");
            EndContext();
            BeginContext(12374, 12, false);
#line 299 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                               Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);

#line default
#line hidden
            EndContext();
            BeginContext(12386, 9, true);
            WriteLiteral("</th><th>");
            EndContext();
            BeginContext(12396, 22, false);
#line 299 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                                                    Write(RALVIDOR.Flowster.Web.Resources.AdminHome.DisplayValue);

#line default
#line hidden
            EndContext();
            BeginContext(12418, 1804, true);
            // Unlike createScheduleBody, this function receives an array whose elements each
            // supply Name, Value, DisplayValue and IsVirtual; an empty array gives a table with
            // only the header. When Name matches a parameter whose control type is a password box,
            // Value is replaced by the word Encrypted before encoding, so that stored value is
            // never written into the row. IsVirtual goes through String, so a boolean shows as
            // true or false.
            WriteLiteral(@"</th><th>Is Virtual</th></thead></tr>"";
         var tableBodyStart = ""<tbody>"";
         var tableBodyEnd = ""</tbody>"";
         var tableBodyContent = """";

        //iterates on the schedule parameters items
        for (var i = 0; i < scheduleValueObj.length; i++) {
            var scheduleParameterValue = scheduleValueObj[i].Value;
            if (checkIfParameterIsPassword(scheduleValueObj[i].Name)) {
                scheduleParameterValue = ""Encrypted"";
            }
            //compose the table content body
            tableBodyContent += ""<tr><td>"" + htmlEncode(scheduleValueObj[i].Name) + ""</td>"" +
                                    ""<td>"" + htmlEncode(scheduleParameterValue) + ""</td>"" +
                                    ""<td>"" + htmlEncode(scheduleValueObj[i].DisplayValue) + ""</td>"" +
                                    ""<td>"" + htmlEncode(scheduleValueObj[i].IsVirtual) + ""</td>"" +
                                 ""</tr>"";
         }
         var tableParams = ""<table class='table table-bordered'>"";
         tableParams +=");
            // The table is assembled in a fixed order: the header, the tbody opening, the
            // accumulated rows, the tbody closing, then the table end tag.
            WriteLiteral(@" tableHeader;
         tableParams += tableBodyStart;
         tableParams += tableBodyContent;
         tableParams += tableBodyEnd;
         tableParams += ""</table>"";
         return tableParams;
    }

    //creates the schedule timeline item for scheduling info
    function createScheduleInfoItem(scheduleObject) {
        var scheduleValueObj = JSON.parse(scheduleObject.value);
        var scheduleBody = createScheduleBody(scheduleValueObj);

        var timelineItem = "" <li>""+
            ""<div class='timeline-badge custom-background-color'> <i class='glyphicon glyphicon-time'></i></div>""+
                ""<div class='timeline-panel'>""+
                    ""<div class='timeline-heading'>""+
                        ""<h4 class='timeline-title'>&nbsp;");
            // scheduleObject.value holds JSON text. JSON.parse throws on invalid text, and that
            // aborts the whole success callback before .html runs, so the previous timeline stays
            // on screen. Each item is an li holding a round badge with an icon and a panel with a
            // heading and a body.
            EndContext();
            BeginContext(14223, 26, false);
#line 331 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                              Write(RALVIDOR.Flowster.Web.Resources.Shared.DateTimeAndSettings);

#line default
#line hidden
            EndContext();
            BeginContext(14249, 146, true);
            // localDateTime, userDisplayName and fullUsername are all encoded, so characters such
            // as < or & in a name appear as text. The submitter shows as the display name followed
            // by the full user name in parentheses.
            WriteLiteral(@"</h4>""+
                        ""<p><small class='text-muted'><i class='glyphicon glyphicon-time'></i>&nbsp;"" + htmlEncode(scheduleObject.localDateTime) + "" ");
            EndContext();
            BeginContext(14396, 21, false);
#line 333 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                         Write(RALVIDOR.Flowster.Web.Resources.Reporting.SubmittedBy);

#line default
#line hidden
            EndContext();
            BeginContext(14417, 883, true);
            // scheduleBody is concatenated without encoding because it is already markup from
            // createScheduleBody. createScheduleParametersItem follows the same layout, with a cog
            // icon in the badge and the parameters table as its body.
            WriteLiteral(" \" + htmlEncode(scheduleObject.userDisplayName) + \"&nbsp;(\" + htmlEncode(scheduleObject.fullUsername) +\")</small></p>\"+\r\n                        \"</div>\"+\r\n                        \"<div class=\'timeline-body\'>\" + scheduleBody +\r\n                    \"</div>\"+\r\n                \"</div>\"+\r\n            \"</li>\";\r\n        return timelineItem;\r\n    }\r\n\r\n    //creates the schedule timeline item for parameters info\r\n    function createScheduleParametersItem(scheduleObject) {\r\n        var scheduleValueObj = JSON.parse(scheduleObject.value);\r\n        var scheduleBody = createScheduleParametersBody(scheduleValueObj);\r\n\r\n        var timelineItem = \" <li>\" +\r\n            \"<div class=\'timeline-badge custom-background-color\'> <i class=\'glyphicon glyphicon-cog\'></i></div>\" +\r\n            \"<div class=\'timeline-panel\'>\" +\r\n            \"<div class=\'timeline-heading\'>\" +\r\n            \"<h4 class=\'timeline-title\'>&nbsp;");
            EndContext();
            BeginContext(15300, 17, false);
#line 350 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                           Write(RALVIDOR.Flowster.Web.Resources.Shared.Parameters);

#line default
#line hidden
            EndContext();
            BeginContext(15317, 135, true);
            // The Parameters item repeats the same heading pattern: the time, the SubmittedBy
            // label, the display name and the full user name.
            WriteLiteral(@"</h4>"" +
            ""<p><small class='text-muted'><i class='glyphicon glyphicon-time'></i>&nbsp;"" + htmlEncode(scheduleObject.localDateTime) + "" ");
            EndContext();
            BeginContext(15453, 21, false);
#line 352 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                         Write(RALVIDOR.Flowster.Web.Resources.Reporting.SubmittedBy);

#line default
#line hidden
            EndContext();
            BeginContext(15474, 709, true);
            // The finished-status item has no body and no submitter, only its title and
            // localDateTime. Because it never parses value, a type 2 log does not need that field.
            WriteLiteral(" \" + htmlEncode(scheduleObject.userDisplayName) + \"&nbsp;(\" + htmlEncode(scheduleObject.fullUsername)+\")</small></p>\" +\r\n            \"</div>\" +\r\n            \"<div class=\'timeline-body\'>\" + scheduleBody +\r\n            \"</div>\" +\r\n            \"</div>\" +\r\n            \"</li>\";\r\n        return timelineItem;\r\n    }\r\n\r\n    //creates the schedule timeline item for status (finished)\r\n    function createScheduleParametersStatus(scheduleObject) {\r\n        var timelineItem = \" <li>\" +\r\n            \"<div class=\'timeline-badge custom-background-color\'> <i class=\'glyphicon glyphicon-ok\'></i></div>\" +\r\n            \"<div class=\'timeline-panel\'>\" +\r\n            \"<div class=\'timeline-heading\'>\" +\r\n            \"<h4 class=\'timeline-title\'>&nbsp;");
            EndContext();
            BeginContext(16183, 15, false);
#line 366 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                           Write(RALVIDOR.Flowster.Web.Resources.Shared.Finished);

#line default
#line hidden
            EndContext();
            BeginContext(16198, 2201, true);
            // selectSchedule removes the highlight from every .schedule-item before marking the
            // clicked one, so only one entry looks active. If the anchor has no schedule-id
            // attribute, attr returns undefined and the request carries the text undefined as the
            // id. Logs are rendered in the order the server returns them: type 0 goes to the info
            // item, type 1 to the parameters item and type 2 to the status item, and any other
            // type is skipped.
            WriteLiteral(@"</h4>"" +
            ""<p><small class='text-muted'><i class='glyphicon glyphicon-time'></i>&nbsp;"" + htmlEncode(scheduleObject.localDateTime) +""</small></p>"" +
            ""</div>"" +
            ""</div>"" +
            ""</li>"";
        return timelineItem;
    }


    function selectSchedule(item)
    {
       $("".schedule-item"").removeClass(""schedule-item-action-active"");
       $(item).addClass(""schedule-item-action-active"");
       var scheduleId = $(item).attr(""schedule-id"");
        getLogsForScheduleId(scheduleId);
    }

    //get the logs for the specified schedule workflow id
    function getLogsForScheduleId(scheduleId) {
        $.ajax({
            url: '/AdminHome/GetScheduleLogs?scheduleId=' + scheduleId,
            cache: false,
            success: function (logs) {
                var timelineContent = """";
                for(var i=0;i<logs.length;i++)
                {
                    if (logs[i].type === 0) { //schedule time changes
                        var scheduleTim");
            // .html replaces the entire timeline at once, so items from the previously selected
            // schedule disappear, and an empty logs array leaves the timeline empty. The request
            // has no error callback, so a failed call leaves the old timeline in place. On the
            // modal, data-backdrop static keeps Bootstrap from closing it on a click outside the
            // dialog.
            WriteLiteral(@"eItem = createScheduleInfoItem(logs[i]);
                        timelineContent += scheduleTimeItem;
                    }
                    if (logs[i].type === 1) { //schedule params changes
                        var scheduleParametersItem = createScheduleParametersItem(logs[i]);
                        timelineContent += scheduleParametersItem;
                    }
                    if (logs[i].type === 2) { //schedule status changes
                        var scheduleStatusItem = createScheduleParametersStatus(logs[i]);
                        timelineContent += scheduleStatusItem;
                    }
                }
                $(""#timelineContent"").html(timelineContent);
            }
        })
    }

</script>


<div class=""modal fade"" id=""schedulingHistoryModal"" tabindex=""-1"" role=""dialog"" aria-labelledby=""schedulingHistoryModal"" aria-hidden=""true"" data-backdrop=""static"">
    <div class=""modal-dialog modal-dialog-centered modal-lg"" style=""width:95%"" role=""documen");
            // The inline width of 95% overrides the width the modal-lg class gives the dialog.
            WriteLiteral(@"t"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h4>
                    <i class=""fa fa-eye"" />&nbsp;");
            EndContext();
            BeginContext(18400, 24, false);
#line 446 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                              Write(RALVIDOR.Flowster.Web.Resources.Shared.SchedulingHistory);

#line default
#line hidden
            EndContext();
            BeginContext(18424, 347, true);
            WriteLiteral(@"
                </h4>
            </div>
            <div class=""modal-body"">
                <div class=""row"">
                    <div class=""col-md-3"">
                        <div class=""box box-success"">
                            <div class=""box-header with-border"">
                                <i class=""fa fa-bars""></i>&nbsp;");
            EndContext();
            BeginContext(18772, 25, false);
#line 454 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                Write(RALVIDOR.Flowster.Web.Resources.Shared.ScheduledWorkflows);

#line default
#line hidden
            EndContext();
            BeginContext(18797, 148, true);
            // The left column's list-group is filled by the server loop below. Its anchors are the
            // elements that the ready handler and selectSchedule find by class.
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"box-body\">\r\n                                <div class=\"list-group\">\r\n");
            EndContext();
#line 457 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                      // Model is the list of schedule view models. A null Model
                                      // throws a NullReferenceException when foreach asks for its
                                      // enumerator, and an empty list leaves the list group empty.
                                      foreach (var schedule in Model)
                                    {
                                        var schedulingInfo = string.Empty;
                                        // IsRepetitive picks the recurrent or the once label.
                                        // Either label is followed by a comma and SubmittedTime,
                                        // which string interpolation formats with the current
                                        // culture.
                                        if(schedule.IsRepetitive)
                                        {
                                            schedulingInfo = $"{RALVIDOR.Flowster.Web.Resources.Tasks.ScheduleRecurrent}, {schedule.SubmittedTime}";
                                        }
                                        else
                                        {
                                            schedulingInfo = $"{RALVIDOR.Flowster.Web.Resources.Tasks.ScheduleOnce}, {schedule.SubmittedTime}";
                                        }

#line default
#line hidden
            // Each entry is an anchor with href '#'. Its schedule-item class is what
            // selectSchedule clears, and its schedule-item-action class is what the ready handler
            // selects to click first.
            BeginContext(19638, 110, true);
            WriteLiteral("                                        <a href=\"#\" class=\"list-group-item schedule-item schedule-item-action\"");
            EndContext();
            // schedule-id is written as a single non-literal value, so it is HTML-encoded. If
            // ScheduleId is null, the whole attribute is left out rather than written empty.
            BeginWriteAttribute("schedule-id", " schedule-id=\"", 19748, "\"", 19778, 1);
#line 464 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
WriteAttributeValue("", 19762, schedule.ScheduleId, 19762, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(19779, 73, true);
            // The inline onclick passes the anchor element itself, and selectSchedule reads
            // schedule-id from it.
            WriteLiteral(" onclick=\"selectSchedule(this)\"><i class=\"glyphicon glyphicon-time\"></i> ");
            EndContext();
            BeginContext(19853, 15, false);
#line 464 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                                                                           // schedulingInfo goes through Write, so any markup
                                                                                                                                                           // characters in the label or the time are
                                                                                                                                                           // HTML-encoded.
                                                                                                                                                           Write(schedulingInfo);

#line default
#line hidden
            EndContext();
            BeginContext(19868, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 465 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                    }

#line default
#line hidden
            BeginContext(19913, 1040, true);
            // #timelineContent is the list whose whole content getLogsForScheduleId replaces. Its
            // box starts scrolling once the timeline grows taller than the viewport height minus
            // 150px.
            WriteLiteral(@"                                </div>
                            </div>
                        </div>
                    </div>
                    <div class=""col-md-9"">
                        <div class=""box box-success"">
                            <div class=""box-header with-border"">
                                <i class=""fa fa-th-list""></i>&nbsp;Timeline
                            </div>
                            <div class=""box-body"" style=""overflow-y:auto;max-height:calc(100vh - 150px)"">
                                <ul class=""timeline"" id=""timelineContent"">
                                    <!--The content-->
                                </ul>
                            </div>
                        </div>
                    </div>
                </div>
            </div>

            <div class=""modal-footer"">
                <button class=""btn btn-sm btn-default pull-left"" onclick=""$('#schedulingHistoryModal').modal('hide')""><i class=""glyphic");
            // The Close button hides #schedulingHistoryModal by calling Bootstrap's modal('hide')
            // directly rather than through a data attribute.
            WriteLiteral("on glyphicon-remove\"></i>&nbsp;");
            EndContext();
            BeginContext(20954, 12, false);
#line 484 "C:\Users\devuser\Source\Repos\Flowster - MAIN\Flowster.Web\Views\AdminHome\SchedulingHistory.cshtml"
                                                                                                                              Write(RALVIDOR.Flowster.Web.Resources.Shared.Close);

#line default
#line hidden
            EndContext();
            BeginContext(20966, 69, true);
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are filled from the request's services when the page is
        /// activated, before ExecuteAsync runs. Their private setters keep code that uses the page
        /// from replacing them.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to this page's model, List of ScheduleInfoVM, so its expression helpers
        /// work against that list.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<System.Collections.Generic.List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler.ScheduleInfoVM>> Html { get; private set; }
    }
}
#pragma warning restore 1591
