/*
 * Renders a line chart of workflow execution counts. It emits a script include for the chart
 * library, then a canvas whose id is a fresh Guid, then an inline script that calls
 * drawEventExecutionUsage with that canvas selected by id. Model.Item1.Executions is projected
 * twice into JSON arrays: timestamps formatted as "yyyy-MM-dd HH:mm" for the labels and
 * WfExecutionsCount for the values. Both arrays are embedded as call arguments and again inside
 * the function body. Model.Item2 is written into the script and chooses between a day-unit and an
 * hour-unit x axis.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using System;
    using System.Linq;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"d1a1a36774cfcd2a9fe8ee4f828b31062cfc2d3e11d3b6d6bedd0a83e7fcd5a3", @"/Views/Integrations/ChartPartialView.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Integrations_ChartPartialView : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<global::System.ValueTuple<RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.DashboardWfExecutionUsageVM, string>>
    {
        /// <summary>
        /// Static src attribute for the script tag; the "~/" prefix is app-relative and is
        /// rewritten to the request's base path by the URL resolution tag helper added in
        /// ExecuteAsync.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", new global::Microsoft.AspNetCore.Html.HtmlString("~/js/Chart.min.js"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
#line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Holds the tag-helper context for the element currently being rendered; it is set by the
        /// scope manager's Begin and replaced by End, so it is only meaningful between those two
        /// calls.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created lazily on first use and bound to the page's Start/EndTagHelperWritingScope, so
        /// tag-helper child content is buffered instead of being written straight to the output.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page top to bottom. Each literal or expression write is bracketed by
        /// BeginContext/EndContext, which record the position and length of the written span for
        /// instrumentation.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(171, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 2 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartPartialView.cshtml"

    // A new Guid per render gives each canvas a distinct id, so several instances of this partial
    // on one page each target their own canvas. The same value is reused in the jQuery selector
    // below, so both writes must use this variable.
    var guid = Guid.NewGuid();

#line default
#line hidden
            BeginContext(212, 41, false);
            // Begins a script element with start and end tags and an empty body lambda; the string
            // argument is a unique key for this tag-helper element.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "d1a1a36774cfcd2a9fe8ee4f828b31062cfc2d3e11d3b6d6bedd0a83e7fcd5a34488", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            // Runs the added tag helpers, which resolve the app-relative src value before the
            // element is written.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When no tag helper replaced the content, the body lambda is executed to fill it;
            // that body is empty here, so the element renders as an empty script carrying only its
            // src.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Ends the scope and restores the enclosing context, which is none at this level of
            // the page.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(253, 9, true);
            WriteLiteral("\r\n<canvas");
            EndContext();
            // Opens the id attribute: it writes the ' id="' prefix, expects exactly one value, and
            // EndWriteAttribute writes the closing quote suffix.
            BeginWriteAttribute("id", " id=\"", 262, "\"", 272, 1);
#line 5 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartPartialView.cshtml"
// Non-literal value, so the Guid's string form is HTML-encoded; its hyphenated hex digits pass
// through unchanged.
WriteAttributeValue("", 267, guid, 267, 5, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(273, 114, true);
            WriteLiteral(" style=\"max-height: 200px;\"></canvas>\r\n<script type=\"text/javascript\">\r\n    drawEventExecutionUsage(\r\n        $(\"#");
            EndContext();
            BeginContext(388, 4, false);
#line 9 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartPartialView.cshtml"
    // Same Guid written inside $("#..."), so the script locates the canvas emitted above.
    Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(392, 9, true);
            WriteLiteral("\"),\r\n    ");
            EndContext();
            BeginContext(402, 92, false);
#line 10 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartPartialView.cshtml"
    // Serialized to a JSON array of strings, one per execution entry, each in 24-hour
    // year-month-day hour:minute form; an empty Executions list gives [].
    Write(Json.Serialize(Model.Item1.Executions.Select(o => o.Timestamp.ToString("yyyy-MM-dd HH:mm"))));

#line default
#line hidden
            EndContext();
            BeginContext(494, 7, true);
            WriteLiteral(",\r\n    ");
            EndContext();
            BeginContext(502, 71, false);
#line 11 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartPartialView.cshtml"
    // JSON array of counts in the same order as the labels, so index i in both arrays describes
    // the same execution entry.
    Write(Json.Serialize(Model.Item1.Executions.Select(o => o.WfExecutionsCount)));

#line default
#line hidden
            EndContext();
            BeginContext(573, 495, true);
            // In the emitted script, translateMonth returns a label unchanged when it contains no
            // English month abbreviation. Otherwise it replaces the abbreviation with the result
            // of JSTranslate. drawEventExecutionUsage sets refreshTime to 5 when it is 0 or
            // undefined.
            WriteLiteral(@"
                                        )

    function translateMonth(label) {
        month = label.match(/Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec/g);

        if (!month)
            return label;

        translation = JSTranslate(month[0]);
        return label.replace(month, translation, 'g');
    }

    function drawEventExecutionUsage(canvas, refreshTime) {
        if (refreshTime === 0 || refreshTime === undefined) { refreshTime = 5 }

        var arrayS = ");
            EndContext();
            BeginContext(1069, 71, false);
#line 29 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartPartialView.cshtml"
                     // Counts embedded again inside the function body; the chart reads its data
                     // from the locals arrayS and labelS rather than from the call arguments.
                     Write(Json.Serialize(Model.Item1.Executions.Select(o => o.WfExecutionsCount)));

#line default
#line hidden
            EndContext();
            BeginContext(1140, 24, true);
            WriteLiteral(";\r\n        var labelS = ");
            EndContext();
            BeginContext(1165, 92, false);
#line 30 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartPartialView.cshtml"
               Write(Json.Serialize(Model.Item1.Executions.Select(o => o.Timestamp.ToString("yyyy-MM-dd HH:mm"))));

#line default
#line hidden
            EndContext();
            BeginContext(1257, 200, true);
            WriteLiteral(";\r\n\r\n        var ctx = $(canvas);\r\n\r\n        var config = {\r\n            type: \'line\',\r\n            data: {\r\n                labels: labelS,\r\n                datasets: [{\r\n                    label: \"");
            EndContext();
            BeginContext(1458, 27, false);
#line 39 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartPartialView.cshtml"
                        // Dataset legend text written as-is through Html.Raw inside a
                        // double-quoted JavaScript string, so it is not HTML-encoded.
                        Write(Html.Raw(RALVIDOR.Flowster.Web.Resources.History.ExecUsage));

#line default
#line hidden
            EndContext();
            BeginContext(1485, 1085, true);
            // config uses a time x axis in day units with a 'D MMM YYYY' tooltip format, and its
            // tick labels pass through translateMonth. The y axis starts at zero, and its callback
            // returns only whole numbers, so fractional ticks get no label.
            WriteLiteral(@""",
                    data: arrayS,
                }]
            },
            options: {
                scales: {
                    xAxes: [{
                        type: 'time',
                        time: {
                            unit: 'day',
                            tooltipFormat: 'D MMM YYYY'
                        },
                        ticks: {
                            callback: function (label, index, labels) {
                                return translateMonth(label);
                            }
                        }
                    }],
                    yAxes: [{
                        ticks: {
                            beginAtZero: true,
                            callback: function (value) { if (value % 1 === 0) { return value; } }
                        }
                    }]
                },
            }
        };

        var configH = {
            type: 'line',
            data: {
                labels: labelS");
            // configH repeats the same labels, dataset and y axis, but its time axis is in hour
            // units.
            WriteLiteral(",\r\n                datasets: [{\r\n                    label: \"");
            EndContext();
            BeginContext(2571, 27, false);
#line 69 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartPartialView.cshtml"
                        Write(Html.Raw(RALVIDOR.Flowster.Web.Resources.History.ExecUsage));

#line default
#line hidden
            EndContext();
            BeginContext(2598, 935, true);
            WriteLiteral(@""",
                    data: arrayS,
                }]
            },
            options: {
                scales: {
                    xAxes: [{
                        type: 'time',
                        time: {
                            unit: 'hour',
                            tooltipFormat: 'D MMM YYYY'
                        },
                        ticks: {
                            callback: function (label, index, labels) {
                                return translateMonth(label);
                            }
                        }
                    }],
                    yAxes: [{
                        ticks: {
                            beginAtZero: true,
                            callback: function (value) { if (value % 1 === 0) { return value; } }
                        }
                    }]
                },
            }
        };

        if ('");
            EndContext();
            BeginContext(3534, 11, false);
#line 100 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartPartialView.cshtml"
      // Model.Item2 is HTML-encoded and placed inside a quoted string that is compared with 'D'.
      // The value "D" selects configH (hourly axis); any other value, including an empty one,
      // selects config (daily axis).
      Write(Model.Item2);

#line default
#line hidden
            EndContext();
            BeginContext(3545, 120, true);
            // The chart is created on the jQuery-wrapped canvas when this inline script runs,
            // which relies on the chart library script included at the top having loaded first.
            WriteLiteral("\' != \'D\')\r\n            new Chart(ctx, config);\r\n        else\r\n            new Chart(ctx, configH);\r\n\r\n    }\r\n\r\n</script>");
            EndContext();
        }
        #pragma warning restore 1998
        #region Injected Services
        /// <summary>
        /// Properties marked RazorInject are assigned by the page activator before ExecuteAsync
        /// runs; Json and Html are the ones this page uses.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<global::System.ValueTuple<RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.DashboardWfExecutionUsageVM, string>> Html { get; private set; }
        #endregion
    }
}
#pragma warning restore 1591
