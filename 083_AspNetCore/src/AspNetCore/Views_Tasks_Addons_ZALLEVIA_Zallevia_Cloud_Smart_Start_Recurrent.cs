/*
 * Renders an HTML panel of select controls for a recurring task schedule, bound to AngularJS
 * through ng-model and ng-change attributes: a period type, an hour of day, days of week, days of
 * month, weeks of month, picked months and an industrial-holiday option. ExecuteAsync writes the
 * markup top to bottom. Literal markup goes straight to the output, the two wrapping divs and the
 * inner hour select pass through the tag helper runner, and the lower sections are handed to the
 * shared ArrayItems partial. The page model, a list of WorkflowParameterDto, is read only for the
 * day-of-month sections, while the month and holiday sections build their own parameter lists.
 * Each ng-change handler receives idx plus the bound model name, so the surrounding Angular scope
 * must supply idx and those handlers.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line hidden
#line 1 "/Views/_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure;

#line default
#line hidden
#line 2 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 3 "/Views/_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;

#line default
#line hidden
#line 4 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 5 "/Views/_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
#line 6 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden
#line 7 "/Views/_ViewImports.cshtml"
using Newtonsoft.Json.Linq;

#line default
#line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"d4c5f70083b044ae97dbedee4fe5d897cf75249895238dd96ac1c8f855c3e4fa", @"/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Addons_ZALLEVIA_Zallevia_Cloud_Smart_Start_Recurrent : Microsoft.AspNetCore.Mvc.Razor.RazorPage<List<WorkflowParameterDto>>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output order equals call order: each section is appended to the response as soon as it
        /// is written, so moving a block moves it on the page. Tag helper scopes must be begun and
        /// ended in strict nesting, because the single __tagHelperExecutionContext field refers to
        /// the innermost open element.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Opens the k-content and chart-wrapper containers, which stay open until the last two
            // WriteLiteral calls close them, so any section inserted in between must keep its own
            // tags balanced.
            WriteLiteral("    <div class=\"k-content\">\r\n        <div class=\"chart-wrapper\">\r\n\r\n\r\n            <div style=\"margin-top:20px;\">\r\n                <div style=\"font-weight:bold;color:#687686;\">Start time</div>\r\n                ");
            // The body delegate passed here does not run now. It runs later, only when the tag
            // helper output asks for its child content, which is why attributes can still be added
            // to this element after it is declared.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("div", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "1d9bb19450ab94d54b4d9bb1c95e608f65d2bcd2afc1", async() => {
                BeginContext(1827, 277, true);
                // The period choice reaches the Angular handler as an option value string from "1"
                // to "5", not as its label. The 500 ms debounce delays the model update, and with
                // it the handler call, until input has been quiet that long.
                WriteLiteral(@"
                    <select class=""normalComboStyle"" name=""timeString"" ng-change=""onChangeTaskTimeString(idx, timeString)"" ng-model=""timeString"" ng-model-options=""{ debounce: 500 }"">
                        <option value=""1"">Hour</option>
                        <option value=""2"">Day</option>
                        <option value=""3"">Month</option>
                        <option value=""4"">Months</option>
                        <option value=""5"">Onetime</option>
                    </select>
                ");
                EndContext();
            }
            );
            // These attributes go on the wrapping div, not on the select inside its body. The
            // div's ng-model-options names a scope property, while the inner select carries its
            // own inline debounce object.
            __tagHelperExecutionContext.AddHtmlAttribute("ui-select", Html.Raw("uiTimeString"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            __tagHelperExecutionContext.AddHtmlAttribute("start", Html.Raw("start"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            __tagHelperExecutionContext.AddHtmlAttribute("ng-model-options", Html.Raw("taskTimeModelOptions"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            // RunAsync lets every tag helper that matches this div process it before any content
            // is produced.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // IsContentModified is true only when a tag helper has already replaced the content.
            // In that case SetOutputContentAsync is skipped, which keeps the replacement and
            // leaves the body delegate unrun.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Write emits the finished element with its attributes and child content. End then
            // pops the scope, so the field points back at the enclosing element, if there is one.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n            </div>\r\n            <div style=\"margin-top:20px;\">\r\n                <div style=\"font-weight:bold;color:#687686;\">Time</div>\r\n                ");
            // Second wrapper div, holding the hour-of-day picker. Its body opens a nested tag
            // helper scope while this div's content is being produced.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("div", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "1d9bb19450ab94d54b4d9bb1c95e608f65d2bcd2afc13698", async() => {
                BeginContext(2322, 69, true);
                WriteLiteral("\r\n                    <select class=\"normalComboStyle\"\r\n                            ");
                EndContext();
                BeginContext(2391, 25610, false);
                // This nested scope is begun inside the outer body, so the shared field
                // temporarily points at the inner element and must be restored by the matching End
                // before the outer code continues.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("select", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "1d9bb19450ab94d54b4d9bb1c95e608f65d2bcd2afc13958", async() => {
                    BeginContext(2945, 276, true);
                    // Offers 24 whole-hour values from "00:00" to "23:00" as HH:mm strings. There
                    // are no minute choices, so any time the handler receives is on the hour.
                    WriteLiteral(@"
                            name=""time""
                            ng-change=""onChangeTaskTime(idx, time)""
                            ng-model=""time""
                            ng-model-options=""{ debounce: 500 }"">
                        <option value=""00:00"">00:00</option>
                        <option value=""01:00"">01:00</option>
                        <option value=""02:00"">02:00</option>
                        <option value=""03:00"">03:00</option>
                        <option value=""04:00"">04:00</option>
                        <option value=""05:00"">05:00</option>
                        <option value=""06:00"">06:00</option>                        
                        <option value=""07:00"">07:00</option>
                        <option value=""08:00"">08:00</option>
                        <option value=""09:00"">09:00</option>
                        <option value=""10:00"">10:00</option>
                        <option value=""11:00"">11:00</option>
                        <option value=""12:00"">12:00</option>
                        <option value=""13:00"">13:00</option>
                        <option value=""14:00"">14:00</option>
                        <option value=""15:00"">15:00</option>
                        <option value=""16:00"">16:00</option>
                        <option value=""17:00"">17:00</option>
                        <option value=""18:00"">18:00</option>
                        <option value=""19:00"">19:00</option>
                        <option value=""20:00"">20:00</option>
                        <option value=""21:00"">21:00</option>
                        <option value=""22:00"">22:00</option>
                        <option value=""23:00"">23:00</option>
                    </select>
                ");
                    EndContext();
                }
                );
                // These are the same three attributes as on the period picker, except that
                // ui-select names uiTime instead of uiTimeString.
                __tagHelperExecutionContext.AddHtmlAttribute("ui-select", Html.Raw("uiTime"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                __tagHelperExecutionContext.AddHtmlAttribute("start", Html.Raw("start"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                __tagHelperExecutionContext.AddHtmlAttribute("ng-model-options", Html.Raw("taskTimeModelOptions"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // Restores the outer div's context. Without this, the Write and End calls that
                // follow in the outer code would act on the inner element instead of the div.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n                ");
                EndContext();
            }
            );
            // The class value is added with AddTagHelperAttribute, unlike every attribute on the
            // first div, which uses AddHtmlAttribute. It is added before RunAsync so the matching
            // tag helpers see it.
            __tagHelperExecutionContext.AddTagHelperAttribute("class", Html.Raw("input-group"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            // The days-of-week multi-select is plain markup with no tag helper processing. Its
            // option values run from "1" for Monday to "7" for Sunday, matching the order of the
            // calls below.
            WriteLiteral("\r\n            </div>\r\n            <div style=\"margin-top:20px;\">\r\n                <div style=\"font-weight:bold;color:#687686;\">Days of week</div>\r\n                <div id=\"days-of-week-ms\" style=\"width: 75%\">\r\n                    <select ui-select=\"daysOfWeek\" style=\"width: 100%;\" multiple ng-change=\"onChangeTaskDaysOfWeek(idx, daysOfWeek)\" ng-model=\"daysOfWeek\" ng-model-options=\"{ debounce: 500 }\">\r\n                        <option value=\"1\">");
            BeginContext(28470, 12, false);
            // The visible label of each day option comes from an awaited DayOfWeek method. Only
            // the text between the option tags varies; the option values stay fixed.
            Write(await DayOfWeekMonday());

            EndContext();
            BeginContext(28522, 22, true);
            WriteLiteral("</option>\r\n                        <option value=\"2\">");
            EndContext();
            BeginContext(28547, 13, false);
            Write(await DayOfWeekTuesday());

            EndContext();
            BeginContext(28600, 24, true);
            WriteLiteral("</option>\r\n                        <option value=\"3\">");
            EndContext();
            BeginContext(28625, 14, false);
            Write(await DayOfWeekWednesday());

            EndContext();
            BeginContext(28679, 24, true);
            WriteLiteral("</option>\r\n                        <option value=\"4\">");
            EndContext();
            BeginContext(28704, 13, false);
            Write(await DayOfWeekThursday());

            EndContext();
            BeginContext(28757, 24, true);
            WriteLiteral("</option>\r\n                        <option value=\"5\">");
            EndContext();
            BeginContext(28782, 11, false);
            Write(await DayOfWeekFriday());

            EndContext();
            BeginContext(28832, 26, true);
            WriteLiteral("</option>\r\n                        <option value=\"6\">");
            EndContext();
            BeginContext(28859, 13, false);
            Write(await DayOfWeekSaturday());

            EndContext();
            BeginContext(28913, 24, true);
            WriteLiteral("</option>\r\n                        <option value=\"7\">");
            EndContext();
            BeginContext(28938, 11, false);
            Write(await DayOfWeekSunday());

            EndContext();
            BeginContext(28991, 134, true);
            WriteLiteral("</option>\r\n                    </select>\r\n                </div>\r\n            </div>\r\n            <div style=\"margin-top:20px;\">\r\n                <div style=\"font-weight:bold;color:#687686;\">Days of Month</div>\r\n                ");
            EndContext();
            BeginContext(29125, 319, false);
            // Passes only the model entries whose Name contains "RecDayOfMonth", using a
            // case-sensitive match. For example, a model holding RecDayOfMonth1, RecDayOfMonth2
            // and StartTime yields a two-item list, and a model with no matches still renders the
            // partial with an empty list. Model and every Name must be non-null, or the filter
            // throws. The new ViewDataDictionary copies the page's ViewData, so the keys added
            // here reach only the partial and leave the page's own ViewData unchanged.
            Write(Html.Partial("EditorTemplates/Zallevia_Cloud_Smart_Start_ArrayItems", Model.Where(p => p.Name.Contains("RecDayOfMonth")).ToList(), new ViewDataDictionary(ViewData)
                     {
                         { "multiple", true },
                         { "class", "normalComboStyle" },
                         { "ngChange", "onChangeTaskDaysOfMonth(idx, daysOfMonth)" },
                         { "ngModel", "daysOfMonth" }
                     }));

            EndContext();
            BeginContext(29815, 134, true);
            WriteLiteral("\r\n            </div>\r\n            <div style=\"margin-top:20px;\">\r\n                <div style=\"font-weight:bold;color:#687686;\">Weeks of Month</div>\r\n                ");
            EndContext();
            BeginContext(30002, 347, false);
            Write(Html.Partial("EditorTemplates/Zallevia_Cloud_Smart_Start_ArrayItems", Model.Where(p => p.Name.Contains("RecDayOfMonth")).ToList(), new ViewDataDictionary(ViewData)
                            {
                                { "multiple", true },
                                { "size", 5 },
                                { "class", "normalComboStyle" },
                                { "ngChange", "onChangeTaskDaysOfMonth(idx, daysOfMonth)" },
                                { "ngModel", "daysOfMonth" }
                            }));

            EndContext();
            BeginContext(30352, 274, true);
            WriteLiteral("\r\n            </div>\r\n            <div style=\"margin-top:20px;\">\r\n                <div style=\"font-weight:bold;color:#687686;\">Picked months</div>\r\n                ");
            EndContext();
            BeginContext(30627, 1218, false);
            // Months are not taken from the model. Twelve parameters are built here, all named
            // MonthRecMonth and sharing one value:label option string joined by "|", with
            // DefaultValue 1 through 12 so that the n-th entry defaults to month n. The partial
            // therefore always receives exactly twelve items, whatever Model holds.
            Write(Html.Partial("EditorTemplates/Zallevia_Cloud_Smart_Start_ArrayItems", new List<WorkflowParameterDto>
                {
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="1"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="2"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="3"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="4"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="5"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="6"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="7"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="8"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="9"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="10"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="11"},
                    new WorkflowParameterDto{Name="MonthRecMonth",SelectOptions="1:January|2:Februari|3:March|4:April|5:May|6:June|7:July|8:August|9:September|10:October|11:November|12:December",DefaultValue="12"}
                }, new ViewDataDictionary(ViewData)
                {
                    { "multiple", true },
                    { "class", "normalComboStyle" },
                    { "ngChange", "onChangeTaskMonthMonth(idx, monthRecMonth)" },
                    { "ngModel", "monthRecMonth" }
                }));

            EndContext();
            BeginContext(31845, 160, true);
            WriteLiteral("\r\n            </div>\r\n            <div style=\"margin-top:20px;\">\r\n                <div style=\"font-weight:bold;color:#687686;\">Exclude Industrial Holidays</div>\r\n                ");
            EndContext();
            BeginContext(32005, 515, false);
            // A single parameter that sets only its Name, so SelectOptions and DefaultValue keep
            // the DTO's defaults. This section sets size to 2 and leaves out the multiple key that
            // the month and day-of-month sections pass.
            Write(Html.Partial("EditorTemplates/Zallevia_Cloud_Smart_Start_ArrayItems", new List<WorkflowParameterDto>
                {
                    new WorkflowParameterDto{Name="Exclude Industrial Holidays"}
                }, new ViewDataDictionary(ViewData)
                {
                    { "size", 2 },
                    { "class", "normalComboStyle" },
                    { "ngChange", "onChangeTaskExcludeIndHol(idx, excludeIndHol)" },
                    { "ngModel", "excludeIndHol" }
                }));

            EndContext();
            BeginContext(32521, 36, true);
            // Closes the chart-wrapper, and the next literal closes k-content, balancing the
            // containers opened by the first literal.
            WriteLiteral("\r\n            </div>\r\n        </div>\r\n");
            EndContext();
            BeginContext(32560, 12, true);
            WriteLiteral("    </div>\r\n");
            EndContext();
        }

        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
