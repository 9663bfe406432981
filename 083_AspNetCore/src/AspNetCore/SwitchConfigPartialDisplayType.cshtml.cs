/*
 * Emits a per-widget JavaScript function that copies display settings from the widget's
 * Configurations key/value list onto a data object and returns it. The server first resolves the
 * DisplayType setting to an integer and writes it as the switch subject, so in the browser only
 * the matching case, if any, runs. The function name is suffixed with Model.Id so each widget on a
 * page gets its own function. All four case bodies are always written out, and the C# code placed
 * between them runs during every render, not only for the chosen type. Each lookup takes the first
 * entry with a matching key, or null when none matches.
 */
#pragma checksum "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "a1ed6813c474ade77ce9aab43ab2e7b44f55865e1dd66307324beac955c579ef"
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"

#line default
#line hidden
#nullable disable
    using RALVIDOR.Flowster.Web;
    using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#nullable disable
    using RALVIDOR.Flowster.Web.Infrastructure;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"a1ed6813c474ade77ce9aab43ab2e7b44f55865e1dd66307324beac955c579ef", @"/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_DataConfig_SwitchConfigPartialDisplayType : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Json is injected here too, but this view writes every setting through Write rather than
        /// JSON serialization.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel> Html { get; private set; }
        #pragma warning restore 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(78, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#nullable restore
#line 2 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
  
    // FirstOrDefault takes the first entry keyed DisplayType, so a later duplicate is ignored;
    // with no such entry, ?.Value gives null.
    var displayType = Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;
    if (string.IsNullOrEmpty(displayType))
    {
        displayType = "0"; // Chart Display Type
    }
    // Text that TryParse rejects also becomes 0: "2" gives 2 and "abc" gives 0. A number with no
    // case below, such as 7, makes the emitted function return data unchanged.
    var displayTypeValue = int.TryParse(displayType, out var parsedDisplayType) ? parsedDisplayType : 0;

#line default
#line hidden
#nullable disable
            // The setup block above writes no output; this literal opens the script element and
            // the function declaration.
            BeginContext(271, 53, true);
            // The function name is this literal plus Model.Id, so Id 12 gives
            // GetConfigPartialDisplayType12(data).
            WriteLiteral("\r\n<script>\r\n     function GetConfigPartialDisplayType");
            EndContext();
            BeginContext(326, 8, false);
#nullable restore
#line 10 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
Write(Model.Id);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(335, 26, true);
            WriteLiteral("(data) {\r\n        switch (");
            EndContext();
            BeginContext(362, 11, false);
#nullable restore
#line 11 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
           // The switch subject is a constant fixed on the server and written as the int itself,
           // for example switch (1).
           Write(displayTypeValue);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(373, 26, true);
            WriteLiteral(") {\r\n            case 0:\r\n");
            EndContext();
#nullable restore
#line 13 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                
                var chartType = Model.Configurations.FirstOrDefault(c => c.Key == "ChartType")?.Value;
                var chartLabel = Model.Configurations.FirstOrDefault(c => c.Key == "ChartLabel")?.Value;
                 // Convert.ToBoolean yields false for a missing (null) value, accepts True or
                 // false in any casing, and throws FormatException for other text such as "yes",
                 // which stops the render.
                 var chartDisplayLegend = Convert.ToBoolean(Model.Configurations.FirstOrDefault(c => c.Key == "ChartDisplayLegend")?.Value);

#line default
#line hidden
#nullable disable
            BeginContext(801, 53, true);
            WriteLiteral("\r\n                data.chartType = htmlHelperDecode('");
            EndContext();
            BeginContext(855, 9, false);
#nullable restore
#line 18 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                                 // Write HTML-encodes the string inside the
                                                 // single-quoted htmlHelperDecode argument; a null
                                                 // value writes nothing, so the script receives
                                                 // htmlHelperDecode('').
                                                 Write(chartType);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(864, 57, true);
            WriteLiteral("\');\r\n                data.chartLabel = htmlHelperDecode(\'");
            EndContext();
            BeginContext(922, 10, false);
#nullable restore
#line 19 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                                  Write(chartLabel);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(932, 48, true);
            WriteLiteral("\');\r\n                data.chartDisplayLegend = \'");
            EndContext();
            BeginContext(981, 18, false);
#nullable restore
#line 20 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                                      // Writing a bool gives its .NET text, True or False,
                                                      // and the surrounding quotes make
                                                      // data.chartDisplayLegend the string 'True' or
                                                      // 'False', not a JavaScript boolean.
                                                      Write(chartDisplayLegend);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(999, 51, true);
            WriteLiteral("\';\r\n\r\n                break;\r\n            case 1:\r\n");
            EndContext();
#nullable restore
#line 24 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                
                var counterLabel = Model.Configurations.FirstOrDefault(c => c.Key == "CounterLabel")?.Value;
                var measurementLabel = Model.Configurations.FirstOrDefault(c => c.Key == "MeasurementLabel")?.Value;
                 // Parsed like the chart legend flag: a missing value means false, and text that
                 // is not a boolean throws.
                 var counterProgressBar = Convert.ToBoolean(Model.Configurations.FirstOrDefault(c => c.Key == "CounterProgressBar")?.Value);
                // Both bounds stay 0 unless the progress bar flag is true, so with the flag off
                // the script receives '0' for each, whatever values are stored.
                var minValue = 0;
                var maxValue = 0;
                var backgroundColor = Model.Configurations.FirstOrDefault(c => c.Key == "BackgroundColor")?.Value;
                if (counterProgressBar)
                {
                    // Convert.ToInt32 turns a missing value into 0 and throws FormatException for
                    // non-numeric text such as "ten". Because this block runs whenever the flag is
                    // set, even when DisplayType is not 1, such text fails the whole render.
                    minValue = Convert.ToInt32(Model.Configurations.FirstOrDefault(c => c.Key == "MinValue")?.Value);
                    maxValue = Convert.ToInt32(Model.Configurations.FirstOrDefault(c => c.Key == "MaxValue")?.Value);
                }

#line default
#line hidden
#nullable disable
            BeginContext(2007, 56, true);
            WriteLiteral("\r\n                data.counterLabel = htmlHelperDecode(\'");
            EndContext();
            BeginContext(2064, 12, false);
#nullable restore
#line 36 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                                   Write(counterLabel);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2076, 48, true);
            WriteLiteral("\');\r\n                data.counterProgressBar = \'");
            EndContext();
            BeginContext(2125, 18, false);
#nullable restore
#line 37 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                                      // This flag is also written as True or False inside
                                                      // quotes, so the browser receives a string.
                                                      Write(counterProgressBar);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2143, 37, true);
            WriteLiteral("\';\r\n                data.minValue = \'");
            EndContext();
            BeginContext(2181, 8, false);
#nullable restore
#line 38 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                   // The int bounds are quoted as well, for example data.minValue
                                   // = '0', so they arrive as strings.
                                   Write(minValue);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2189, 37, true);
            WriteLiteral("\';\r\n                data.maxValue = \'");
            EndContext();
            BeginContext(2227, 8, false);
#nullable restore
#line 39 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                   Write(maxValue);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2235, 62, true);
            WriteLiteral("\';\r\n                data.measurementLabel = htmlHelperDecode(\'");
            EndContext();
            BeginContext(2298, 16, false);
#nullable restore
#line 40 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                                       Write(measurementLabel);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2314, 62, true);
            WriteLiteral("\');\r\n                data.backgroundColor = htmlHelperDecode(\'");
            EndContext();
            BeginContext(2377, 15, false);
#nullable restore
#line 41 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                                      // BackgroundColor is read even when the progress bar
                                                      // is off and is always assigned; when the key is
                                                      // absent, it is passed as ''.
                                                      Write(backgroundColor);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2392, 52, true);
            WriteLiteral("\');\r\n\r\n                break;\r\n            case 2:\r\n");
            EndContext();
#nullable restore
#line 45 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                
                var tableLabel = Model.Configurations.FirstOrDefault(c => c.Key == "TableLabel")?.Value;
                // Columns is passed as one encoded string and is not split or parsed on the
                // server.
                var columns = Model.Configurations.FirstOrDefault(c => c.Key == "Columns")?.Value;

#line default
#line hidden
#nullable disable
            BeginContext(2698, 54, true);
            WriteLiteral("\r\n                data.tableLabel = htmlHelperDecode(\'");
            EndContext();
            BeginContext(2753, 10, false);
#nullable restore
#line 50 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                               Write(tableLabel);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2763, 54, true);
            WriteLiteral("\');\r\n                data.columns = htmlHelperDecode(\'");
            EndContext();
            BeginContext(2818, 7, false);
#nullable restore
#line 51 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                             Write(columns);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2825, 55, true);
            WriteLiteral("\');\r\n\r\n                break;\r\n\r\n             case 3:\r\n");
            EndContext();
#nullable restore
#line 57 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                
                var dataPointsLabel = Model.Configurations.FirstOrDefault(c => c.Key == "DataPointsLabel")?.Value;
                 // DataPointsPartial serializes its legend setting as JSON, but this flag is
                 // written as the quoted string 'True' or 'False'.
                 var dataPointsDisplayLegend = Convert.ToBoolean(Model.Configurations.FirstOrDefault(c => c.Key == "DataPointsDisplayLegend")?.Value);

#line default
#line hidden
#nullable disable
            BeginContext(3195, 59, true);
            WriteLiteral("\r\n                data.dataPointsLabel = htmlHelperDecode(\'");
            EndContext();
            BeginContext(3255, 15, false);
#nullable restore
#line 62 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                                     Write(dataPointsLabel);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(3270, 53, true);
            WriteLiteral("\');\r\n                data.dataPointsDisplayLegend = \'");
            EndContext();
            BeginContext(3324, 23, false);
#nullable restore
#line 63 "/Views/Dashboard/DataConfig/SwitchConfigPartialDisplayType.cshtml"
                                                           Write(dataPointsDisplayLegend);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(3347, 81, true);
            // Closes the switch and returns the same data object it was given, now carrying the
            // chosen case's fields, then ends the function and the script block.
            WriteLiteral("\';\r\n\r\n                break;\r\n        }\r\n\r\n        return data;\r\n    }\r\n</script>");
            EndContext();
        }
    }
}
#pragma warning restore 1591
