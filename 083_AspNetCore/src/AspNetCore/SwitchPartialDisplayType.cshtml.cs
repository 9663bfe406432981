/*
 * Renders, for one widget, a script block that defines a browser function whose name ends with the
 * widget's Id. That function posts a caller-given object to a caller-given URL. Depending on the
 * widget's display type, it then asks one of four partial endpoints for markup. ExecuteAsync reads
 * settings from Model.Configurations by key and writes them into the script text, so every setting
 * is fixed when the page renders. The browser supplies only url, objectToSend, guid and the first
 * response. An error flag in that response, or a failed request, sends the widget to the
 * data-error endpoint instead, and all returned markup lands in the element whose id is
 * widget_container_ followed by the Id.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    /// <summary>
    /// Records a SHA-256 checksum for each source file this page is built from, the view itself and
    /// the shared imports file, each identified by its path.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"4b580ec544808a06b9ba06d01a704dc45b20ae5aff8064fb82e98ac698adcecf", @"/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_DataConfig_SwitchPartialDisplayType : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole output in document order: each fixed piece of script goes out through
        /// WriteLiteral and each model-derived piece through Write. The C# statements in between
        /// run once per render, from top to bottom. Nothing is awaited, so the method completes
        /// synchronously, and the warning about an async method without await is switched off
        /// around it.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one write; the arguments give the
            // position and length of that piece in the source view and whether it is literal text.
            BeginContext(78, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            #line 2 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
 
  // Takes the first configuration whose Key is exactly "DisplayType", compared case-sensitively;
  // later duplicates are ignored. A missing entry or a null Value leaves displayType null.
  var displayType = @Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;
  // Both null and empty text fall back to "0", so a widget with no display type setting gets the
  // chart handling of case 0.
  if (string.IsNullOrEmpty(displayType))
  {
    displayType = "0";
  } 

#line default
#line hidden
            BeginContext(271, 46, true);
            // The Id written right after this text becomes part of the function name, giving each
            // widget on the page its own function; for Id 7 the browser sees
            // GetPartialDisplayType7(url, objectToSend, guid).
            WriteLiteral("\r\n<script>\r\n    function GetPartialDisplayType");
            EndContext();
            BeginContext(319, 8, false);
#line 10 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                     // Write HTML-encodes the Id before emitting it, just as it
                                     // does every other Write in this method.
                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(328, 916, true);
            // The first request is a JSON post of objectToSend to url. If its response carries a
            // truthy error field, that whole response is forwarded to the data-error endpoint and
            // no partial is requested.
            WriteLiteral(@"(url, objectToSend, guid) {
         $.ajax({
            type: ""post"",
            async: true,
            headers: {
                'Accept': 'application/json',
                'Content-Type': 'application/json'
            },
            url: url,
            data: JSON.stringify(objectToSend),
            success: function (data) {
                if (data.error) {
                    $.ajax({
                        type: ""post"",
                        async: true,
                        data: JSON.stringify(data),
                        headers: {
                            'Accept': 'application/json',
                            'Content-Type': 'application/json'
                        },
                        url: ""/Dashboard/DataError"",
                        success: function (error) {
                            var widgetContainer = $(""#widget_container_"" + ");
            EndContext();
            BeginContext(1245, 8, false);
#line 33 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                             // The Id is emitted as a bare script expression and
                                                                             // then concatenated, so Id 7 yields the selector
                                                                             // "#widget_container_7".
                                                                             Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1253, 240, true);
            // Emptying the container before appending the error markup replaces whatever the
            // widget showed before.
            WriteLiteral(@");
                            widgetContainer.empty();
                            widgetContainer.append(error);
                        }
                    });
                }
                else {
                    switch(");
            EndContext();
            BeginContext(1494, 11, false);
#line 40 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                // Chooses how the display type appears as the switch subject. "2" parses as an
                // integer and is serialized as the number 2, which matches case 2. " 2" also
                // parses, because NumberStyles.Integer allows surrounding white space and a sign.
                // Text such as "2.0" or "chart" fails to parse and is serialized as a quoted
                // string. The script switch compares strictly, so a quoted string matches none of
                // the numeric cases and no partial request is sent.
                Write(int.TryParse(displayType, global::System.Globalization.NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture, out var displayTypeNumber) ? Json.Serialize(displayTypeNumber) : Json.Serialize(displayType));

#line default
#line hidden
            EndContext();
            BeginContext(1505, 38, true);
            // Case 0 handles the chart display type, which is also the default when no display
            // type is set.
            WriteLiteral(") {\r\n                        case 0:\r\n");
            EndContext();
#line 42 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                          
                            // These lookups, and those under the later cases, are plain C# that
                            // runs on every render whatever the display type is, because the
                            // switch exists only in the emitted script. Convert.ToBoolean turns a
                            // null value into false and accepts "true" or "false" in any letter
                            // case. Any other text throws FormatException and fails the whole
                            // render, even for a widget of another display type.
                            var chartType = Model.Configurations.FirstOrDefault(c => c.Key == "ChartType")?.Value;
                            var chartLabel = Model.Configurations.FirstOrDefault(c => c.Key == "ChartLabel")?.Value;
                            var chartDisplayLegend = Convert.ToBoolean(Model.Configurations.FirstOrDefault(c => c.Key == "ChartDisplayLegend")?.Value);
                          

#line default
#line hidden
            BeginContext(2005, 153, true);
            // Each case builds its own object with a fixed partial URL, the widget Id and the guid
            // passed into the function, and then posts it.
            WriteLiteral("\r\n                            var url = \"/Dashboard/GetChartPartial\";\r\n                            var object = {\r\n                                id :  ");
            EndContext();
            BeginContext(2159, 8, false);
#line 57 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                 Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2167, 109, true);
            // Write HTML-encodes the setting before it lands inside the quoted script string, so a
            // label a&b arrives as a&amp;b. It is then passed through htmlHelperDecode.
            WriteLiteral(",\r\n                                guid: guid,\r\n                                chartType: htmlHelperDecode(\'");
            EndContext();
            BeginContext(2277, 9, false);
#line 59 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                        // Because the value sits inside single quotes in the
                                                        // script, the encoding by Write also matters for
                                                        // apostrophes: a chart type O'Brien is written as
                                                        // O&#x27;Brien, so it does not end the string
                                                        // literal early.
                                                        Write(chartType);

#line default
#line hidden
            EndContext();
            BeginContext(2286, 67, true);
            WriteLiteral("\'),\r\n                                chartLabel: htmlHelperDecode(\'");
            EndContext();
            BeginContext(2354, 10, false);
#line 60 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                        Write(chartLabel);

#line default
#line hidden
            EndContext();
            BeginContext(2364, 176, true);
            // The labels and values are not settings; they come from the chartLabels and
            // chartValues fields of the first response.
            WriteLiteral("\'),\r\n                                labels: data.chartLabels,\r\n                                values: data.chartValues,\r\n                                chartDisplayLegend: \'");
            EndContext();
            BeginContext(2541, 18, false);
#line 63 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                // A bool is written as its text, True or False,
                                                // inside quotes, so the chart endpoint receives the
                                                // string 'True' or 'False' rather than a JSON
                                                // boolean.
                                                Write(chartDisplayLegend);

#line default
#line hidden
            EndContext();
            BeginContext(2559, 614, true);
            // The second post sends the built object to the chart endpoint; its success handler's
            // data parameter shadows the outer response, and from here on it holds the returned
            // markup.
            WriteLiteral(@"'
                            };

                            $.ajax({
                                type: ""post"",
                                async: true,
                                headers: {
                                    'Accept': 'application/json',
                                    'Content-Type': 'application/json'
                                },
                                url: url,
                                data: JSON.stringify(object),
                                success: function (data) {
                                    $(""#widget_container_"" + ");
            EndContext();
            BeginContext(3174, 8, false);
#line 75 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3182, 73, true);
            // Emptying first and then appending means that calling the function again replaces the
            // widget's content instead of stacking copies.
            WriteLiteral(").empty();\r\n                                    $(\"#widget_container_\" + ");
            EndContext();
            BeginContext(3256, 8, false);
#line 76 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3264, 156, true);
            // Every case ends in break, so after a case has sent its request, control leaves the
            // switch without falling into the next case.
            WriteLiteral(").append(data);\r\n                                }\r\n                            });\r\n\r\n                            break;\r\n                        case 1:\r\n");
            EndContext();
#line 82 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                          
                            // Case 1 handles the counter display type. As with the chart case, a
                            // missing key gives a null label and a false progress-bar flag.
                            var counterLabel = Model.Configurations.FirstOrDefault(c => c.Key == "CounterLabel")?.Value;
                            var measurementLabel = Model.Configurations.FirstOrDefault(c => c.Key == "MeasurementLabel")?.Value;
                            var counterProgressBar = Convert.ToBoolean(Model.Configurations.FirstOrDefault(c => c.Key == "CounterProgressBar")?.Value);
                            var minValue = 0;
                            var maxValue = 0;
                            var backgroundColor = Model.Configurations.FirstOrDefault(c => c.Key == "BackgroundColor")?.Value;
                            // The bounds are read only when the progress bar is on; otherwise both
                            // stay 0. Convert.ToInt32 turns a null value into 0 and throws
                            // FormatException on text that is not an integer. With MinValue "10"
                            // and MaxValue "90" the object gets minValue: 10 and maxValue: 90.
                            if (counterProgressBar)
                            {
                                minValue = Convert.ToInt32(Model.Configurations.FirstOrDefault(c => c.Key == "MinValue")?.Value);
                                maxValue = Convert.ToInt32(Model.Configurations.FirstOrDefault(c => c.Key == "MaxValue")?.Value);
                            }
                          

#line default
#line hidden
            BeginContext(4533, 154, true);
            WriteLiteral("\r\n                            var url = \"/Dashboard/GetCounterPartial\";\r\n                            var object = {\r\n                                id:  ");
            EndContext();
            BeginContext(4688, 8, false);
#line 96 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(4696, 112, true);
            WriteLiteral(",\r\n                                guid: guid,\r\n                                counterLabel: htmlHelperDecode(\'");
            EndContext();
            BeginContext(4809, 12, false);
#line 98 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                           Write(counterLabel);

#line default
#line hidden
            EndContext();
            BeginContext(4821, 58, true);
            // Like the chart legend flag, the progress-bar flag reaches the browser as the quoted
            // text 'True' or 'False'.
            WriteLiteral("\'),\r\n                                counterProgressBar: \'");
            EndContext();
            BeginContext(4880, 18, false);
#line 99 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                     Write(counterProgressBar);

#line default
#line hidden
            EndContext();
            BeginContext(4898, 98, true);
            // value is the value field of the first response; it is the only field this case takes
            // from that response.
            WriteLiteral("\',\r\n                                value: data.value,\r\n                                minValue: ");
            EndContext();
            BeginContext(4997, 8, false);
#line 101 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                    // The integer is written without quotes, so minValue arrives
                                    // as a script number rather than a string.
                                    Write(minValue);

#line default
#line hidden
            EndContext();
            BeginContext(5005, 45, true);
            WriteLiteral(",\r\n                                maxValue: ");
            EndContext();
            BeginContext(5051, 8, false);
#line 102 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                    Write(maxValue);

#line default
#line hidden
            EndContext();
            BeginContext(5059, 71, true);
            WriteLiteral(",\r\n                                measurementLabel: htmlHelperDecode(\'");
            EndContext();
            BeginContext(5131, 16, false);
#line 103 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                               Write(measurementLabel);

#line default
#line hidden
            EndContext();
            BeginContext(5147, 72, true);
            WriteLiteral("\'),\r\n                                backgroundColor: htmlHelperDecode(\'");
            EndContext();
            BeginContext(5220, 15, false);
#line 104 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                              Write(backgroundColor);

#line default
#line hidden
            EndContext();
            BeginContext(5235, 615, true);
            WriteLiteral(@"')
                            };

                            $.ajax({
                                type: ""post"",
                                async: true,
                                headers: {
                                    'Accept': 'application/json',
                                    'Content-Type': 'application/json'
                                },
                                url: url,
                                data: JSON.stringify(object),
                                success: function (data) {
                                    $(""#widget_container_"" + ");
            EndContext();
            BeginContext(5851, 8, false);
#line 116 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(5859, 73, true);
            WriteLiteral(").empty();\r\n                                    $(\"#widget_container_\" + ");
            EndContext();
            BeginContext(5933, 8, false);
#line 117 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(5941, 83, true);
            // Once the counter markup is in place, the widget element found by the class widget_
            // plus the Id gets its background color from object.backgroundColor, which is the
            // value after htmlHelperDecode rather than the encoded text.
            WriteLiteral(").append(data);\r\n\r\n                                    var widget = $(\".widget_\" + ");
            EndContext();
            BeginContext(6025, 8, false);
#line 119 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(6033, 236, true);
            WriteLiteral(");\r\n                                    widget.css(\"background-color\", object.backgroundColor);\r\n                                }\r\n                            });\r\n\r\n                            break;\r\n                        case 2:\r\n");
            EndContext();
#line 126 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                          
                            // Case 2 handles the table display type; it reads a label and a column
                            // setting and passes both through the same encode-and-decode path as
                            // the other labels.
                            var tableLabel = Model.Configurations.FirstOrDefault(c => c.Key == "TableLabel")?.Value;
                            var columns = Model.Configurations.FirstOrDefault(c => c.Key == "Columns")?.Value;
                          

#line default
#line hidden
            BeginContext(6576, 152, true);
            WriteLiteral("\r\n                            var url = \"/Dashboard/GetTablePartial\";\r\n                            var object = {\r\n                                id:  ");
            EndContext();
            BeginContext(6729, 8, false);
#line 137 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(6737, 110, true);
            WriteLiteral(",\r\n                                guid: guid,\r\n                                tableLabel: htmlHelperDecode(\'");
            EndContext();
            BeginContext(6848, 10, false);
#line 139 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                           Write(tableLabel);

#line default
#line hidden
            EndContext();
            BeginContext(6858, 64, true);
            WriteLiteral("\'),\r\n                                columns: htmlHelperDecode(\'");
            EndContext();
            BeginContext(6923, 7, false);
#line 140 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                        Write(columns);

#line default
#line hidden
            EndContext();
            BeginContext(6930, 662, true);
            // Unlike the other cases, the table object carries the entire first response as
            // result, not selected fields of it.
            WriteLiteral(@"'),
                                result: data
                            };

                            $.ajax({
                                type: ""post"",
                                async: true,
                                headers: {
                                    'Accept': 'application/json',
                                    'Content-Type': 'application/json'
                                },
                                url: url,
                                data: JSON.stringify(object),
                                success: function (data) {
                                    $(""#widget_container_"" + ");
            EndContext();
            BeginContext(7593, 8, false);
#line 153 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(7601, 73, true);
            WriteLiteral(").empty();\r\n                                    $(\"#widget_container_\" + ");
            EndContext();
            BeginContext(7675, 8, false);
#line 154 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(7683, 157, true);
            // Case 3 handles the data-points display type. It mirrors the chart case, with its own
            // label and legend keys.
            WriteLiteral(").append(data);\r\n                                }\r\n                            });\r\n\r\n                            break;\r\n                         case 3:\r\n");
            EndContext();
#line 160 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                          
                            var dataPointsLabel = Model.Configurations.FirstOrDefault(c => c.Key == "DataPointsLabel")?.Value;
                            // The same Convert.ToBoolean rules apply here: null gives false, and
                            // text other than true or false throws during the render.
                            var dataPointsDisplayLegend = Convert.ToBoolean(Model.Configurations.FirstOrDefault(c => c.Key == "DataPointsDisplayLegend")?.Value);
                          

#line default
#line hidden
            BeginContext(8208, 157, true);
            WriteLiteral("\r\n                            var url = \"/Dashboard/GetDataPointsPartial\";\r\n                            var object = {\r\n                                id:  ");
            EndContext();
            BeginContext(8366, 8, false);
#line 177 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(8374, 115, true);
            WriteLiteral(",\r\n                                guid: guid,\r\n                                dataPointsLabel: htmlHelperDecode(\'");
            EndContext();
            BeginContext(8490, 15, false);
#line 179 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                              Write(dataPointsLabel);

#line default
#line hidden
            EndContext();
            BeginContext(8505, 191, true);
            // The labels and values come from the dataPointsLabels and dataPointsValues fields of
            // the first response.
            WriteLiteral(@"'),
                                labels: data.dataPointsLabels,
                                values: data.dataPointsValues,
                                dataPointsDisplayLegend: '");
            EndContext();
            BeginContext(8697, 23, false);
#line 181 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                     // The legend flag is written as the quoted text
                                                     // 'True' or 'False', like the flags in the chart and
                                                     // counter cases.
                                                     Write(dataPointsDisplayLegend);

#line default
#line hidden
            EndContext();
            BeginContext(8720, 614, true);
            WriteLiteral(@"'
                            };

                            $.ajax({
                                type: ""post"",
                                async: true,
                                headers: {
                                    'Accept': 'application/json',
                                    'Content-Type': 'application/json'
                                },
                                url: url,
                                data: JSON.stringify(object),
                                success: function (data) {
                                    $(""#widget_container_"" + ");
            EndContext();
            BeginContext(9335, 8, false);
#line 193 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(9343, 73, true);
            WriteLiteral(").empty();\r\n                                    $(\"#widget_container_\" + ");
            EndContext();
            BeginContext(9417, 8, false);
#line 194 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(9425, 632, true);
            // The switch has no default branch, so any other display type leaves the container
            // untouched. The error handler runs only when the first request itself fails, and it
            // posts to the data-error endpoint with no body.
            WriteLiteral(@").append(data);
                                }
                            });

                            break;
                    }
                }
            },
            error: function (data) {
                $.ajax({
                    type: ""post"",
                    async: true,
                    headers: {
                        'Accept': 'application/json',
                        'Content-Type': 'application/json'
                    },
                    url: ""/Dashboard/DataError"",
                    success: function (data) {
                        $(""#widget_container_"" + ");
            EndContext();
            BeginContext(10058, 8, false);
#line 209 "QuavaTec/FlowsterDashboardWeb/Web–Flowster/Views/Dashboard/DataConfig/SwitchPartialDisplayType.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(10066, 105, true);
            // In this failure path the error markup is appended without emptying the container
            // first, so it appears after any content already there.
            WriteLiteral(").append(data);\r\n                    }\r\n                });\r\n            }\r\n        });\r\n    }\r\n</script>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These helpers are set through property injection when the page is activated. Of them,
        /// only Json is called in this page, to serialize the switch subject.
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
