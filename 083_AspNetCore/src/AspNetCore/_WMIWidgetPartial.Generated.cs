/*
 * Renders a dashboard widget as HTML plus an inline jQuery script. It reads connection and script
 * settings from the widget model's key/value configuration and renders a shared display-type
 * partial. It then emits a script that, on document ready, starts a timer which posts those
 * settings to "/Dashboard/ExecuteWMIScript" through a per-widget GetPartialDisplayType function.
 * String settings go through EncodeForScriptString before being written raw inside single-quoted
 * script literals, and the refresh interval is turned from minutes into milliseconds. Html and
 * Json are set by injection before ExecuteAsync runs, and ExecuteAsync writes every chunk in
 * order, so the script text depends on the order of the writes.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    #line 4 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

    #line default
    #line hidden
    #line 5 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard;

    #line default
    #line hidden
    #line 4 "D:\RALVIDOR.Flowster\133\Web.Views\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Builder;

    #line default
    #line hidden
    /// <summary>
    /// Each attribute pairs a view file path with a SHA-256 hash of that file's content.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"53da3af029d481338149e3a7b614a20b5f6dcdc1f11c66ae338023c2c3fda8c0", @"/Views/Dashboard/Widgets/WMIWidget/_WMIWidgetPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_WMIWidget__WMIWidgetPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<WidgetViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole widget markup and script to the page output in order; it awaits only
        /// the nested partial render, and the other chunks are written around it.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one chunk of output with its start
            // position and length in the view source and whether it is literal markup; the text
            // itself comes only from the WriteLiteral or Write call inside.
            BeginContext(122, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 6 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
  
    var widgetId = Model.Guid;
    // Each setting is the Value of the first configuration entry whose Key equals the given name;
    // a missing key yields null, and with duplicate keys only the first entry counts.
    var username = @Model.Configurations.FirstOrDefault(c => c.Key == "Username")?.Value;
    var password = @Model.Configurations.FirstOrDefault(c => c.Key == "Password")?.Value;
    var machine = @Model.Configurations.FirstOrDefault(c => c.Key == "Machine")?.Value;
    var script = @Model.Configurations.FirstOrDefault(c => c.Key == "Script")?.Value;
    var refreshTime = @Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
    // The "DisplayType" setting is kept in dataType and later written either as a number or as a
    // JSON value.
    var dataType = @Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;

#line default
#line hidden
            BeginContext(821, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 18 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
// The display-type partial gets the same model and is written before the script block, so its
// output comes before the script in the page.
await Html.RenderPartialAsync("DataConfig/SwitchPartialDisplayType", Model);

#line default
#line hidden
            BeginContext(912, 33, true);
            WriteLiteral("\r\n<script>\r\n    $(function () {\r\n");
            EndContext();
#line 22 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
         var freqMin = 0;
        // A missing or non-numeric RefreshTime makes TryParse return false and leaves freqMin at
        // 0. For example, "5" gives 5, which is later emitted as "5 * 60000", an interval of
        // 300000 ms.
        int.TryParse(@refreshTime, out freqMin);

#line default
#line hidden
            BeginContext(1067, 199, true);
            WriteLiteral(@"
        startTimer(function () {
            // run the script
            var url = ""/Dashboard/ExecuteWMIScript"";
            var objectToSend = {
                username: htmlHelperDecode('");
            EndContext();
            BeginContext(1267, 8, false);
#line 28 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
                                        // Html.Raw stops Write from HTML-encoding a second time,
                                        // since EncodeForScriptString has already encoded the
                                        // value for this single-quoted literal. The surrounding
                                        // script passes the result to htmlHelperDecode.
                                        Write(Html.Raw(EncodeForScriptString(username)));

#line default
#line hidden
            EndContext();
            BeginContext(1275, 49, true);
            WriteLiteral("\'),\r\n                password: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1325, 8, false);
#line 29 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
                                        Write(Html.Raw(EncodeForScriptString(password)));

#line default
#line hidden
            EndContext();
            BeginContext(1333, 48, true);
            WriteLiteral("\'),\r\n                machine: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1382, 7, false);
#line 30 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
                                       Write(Html.Raw(EncodeForScriptString(machine)));

#line default
#line hidden
            EndContext();
            BeginContext(1389, 47, true);
            WriteLiteral("\'),\r\n                script: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1437, 6, false);
#line 31 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
                                       Write(Html.Raw(EncodeForScriptString(script)));

#line default
#line hidden
            EndContext();
            BeginContext(1443, 31, true);
            WriteLiteral("\'),\r\n                dataType: ");
            EndContext();
            BeginContext(1475, 8, false);
#line 32 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
                                     // A numeric DisplayType such as "2" is written bare as 2. Any
                                     // other value, including null, goes through Json.Serialize,
                                     // so it lands in the script as a JSON value rather than as
                                     // raw text.
                                     Write(int.TryParse(dataType, out var displayType) ? (object)displayType : Json.Serialize(dataType));

#line default
#line hidden
            EndContext();
            BeginContext(1483, 53, true);
            WriteLiteral("\r\n            };\r\n\r\n            GetPartialDisplayType");
            EndContext();
            BeginContext(1538, 8, false);
#line 35 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
                                               // Model.Id is appended to the literal
                                               // "GetPartialDisplayType" to form the name of the
                                               // function called. An Id of 7 calls
                                               // GetPartialDisplayType7(url, objectToSend,
                                               // '<guid>'), with the widget Guid written next.
                                               Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1547, 21, true);
            WriteLiteral("(url, objectToSend, \'");
            EndContext();
            BeginContext(1569, 4, false);
#line 35 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
                                                                  Write(widgetId);

#line default
#line hidden
            EndContext();
            BeginContext(1573, 18, true);
            WriteLiteral("\');\r\n\r\n        }, ");
            EndContext();
            BeginContext(1592, 8, false);
#line 37 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
                        // Model.Id is passed again as the second argument to startTimer. It is
                        // followed by freqMin, the minute count that the next literal multiplies
                        // by 60000.
                        Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1600, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(1603, 11, false);
#line 37 "D:\RALVIDOR.Flowster\133\Web.Views\Views\Dashboard\Widgets\WMIWidget\_WMIWidgetPartial.cshtml"
                                    Write(freqMin);

#line default
#line hidden
            EndContext();
            BeginContext(1614, 34, true);
            WriteLiteral(" * 60000);\r\n    });\r\n    </script>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Returns an empty string for null, so a missing setting becomes an empty script literal.
        /// Otherwise the value is HTML-encoded first and the result is then JavaScript-encoded, so
        /// quotes, backslashes and line breaks cannot end the single-quoted string it is written
        /// into.
        /// </summary>
        private static string EncodeForScriptString(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return JavaScriptEncoder.Default.Encode(HtmlEncoder.Default.Encode(value));
        }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<WidgetViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
