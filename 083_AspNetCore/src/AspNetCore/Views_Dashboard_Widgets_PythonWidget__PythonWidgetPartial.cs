/*
 * Renders a dashboard widget that periodically runs a stored script in the browser. It reads the
 * Script, RefreshTime and DisplayType entries from the model's configuration pairs, writes a
 * display-type partial, then emits a client-side block. That block calls startTimer with a
 * callback that passes the execute-script URL, the script and the display type to a per-widget
 * GetPartialDisplayType function. The model's Guid identifies the target, and the timer interval
 * is RefreshTime minutes converted to milliseconds.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.Web;
    #line 1 "/Views/_ViewImports.cshtml"
    using System.Text.Encodings.Web;
    
    #line default
    #line hidden
    #line 2 "/Views/_ViewImports.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    #line 3 "/Views/_ViewImports.cshtml"
    using System.Security.Claims;
    
    #line default
    #line hidden
    #line 4 "/Views/_ViewImports.cshtml"
    using System.Threading.Tasks;
    
    #line default
    #line hidden
    #line 5 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Http.Extensions;
    
    #line default
    #line hidden
    #line 6 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Http.Features;
    
    #line default
    #line hidden
    #line 7 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc;
    
    #line default
    #line hidden
    #line 8 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization;
    
    #line default
    #line hidden
    #line 9 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Rendering;
    
    #line default
    #line hidden
    #line 10 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
    #line default
    #line hidden
    #line 11 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    
    #line default
    #line hidden
    #line 12 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    
    #line default
    #line hidden
    #line 13 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
    #line 14 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Services;
    
    #line default
    #line hidden
    #line 15 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
    #line 16 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
    
    #line default
    #line hidden
    #line 17 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
    #line 18 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
    #line 19 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard;
    
    #line default
    #line hidden
    /// <summary>
    /// The SHA-256 checksums tie this class to the widget view and the shared imports file it was
    /// built from.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"3f71ef220cfba9ac79e21e332147affe487a79594ea36a44c385c19a8aefd0c6", @"/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_PythonWidget__PythonWidgetPartial : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output is written strictly in sequence, because the literal fragments and the
        /// interpolated values together form one JavaScript statement; reordering any write would
        /// break the emitted script.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one write with its source offset, its
            // length and whether the text is a literal.
            BeginContext(122, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 2 "/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetPartial.cshtml"
  
    var id = @Model.Guid;
    // A missing key yields null through ?. instead of throwing; with duplicate keys, the first
    // match wins.
    var script = @Model.Configurations.FirstOrDefault(c => c.Key == "Script")?.Value;
    var time = @Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
    var dataType = @Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;

#line default
#line hidden
            BeginContext(444, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 8 "/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetPartial.cshtml"
// The partial receives the whole model and writes its markup ahead of the script block.
await Html.RenderPartialAsync("DataConfig/SwitchPartialDisplayType", Model);

#line default
#line hidden
            BeginContext(535, 33, true);
            WriteLiteral("\r\n<script>\r\n    $(function () {\r\n");
            EndContext();
#line 11 "/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetPartial.cshtml"
          
            int i;
            // When RefreshTime is null, empty, non-numeric or out of int range, TryParse leaves i
            // at 0, so the interval becomes 0 * 60000 = 0; "5" gives 5 * 60000 = 300000.
            int.TryParse(time, out i);

#line default
#line hidden
            BeginContext(690, 200, true);
            WriteLiteral("\r\n        startTimer(function () {\r\n            // run the script\r\n            var url = \"/Dashboard/ExecutePythonScript\";\r\n            var objectToSend = {\r\n                script: htmlHelperDecode(");
            EndContext();
            BeginContext(891, 6, false);
#line 16 "/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetPartial.cshtml"
                                      // The script is HTML-encoded and then JSON-serialized into a
                                      // quoted JavaScript string, and the browser reverses the
                                      // encoding with htmlHelperDecode. For example, a<b is sent
                                      // as "a&lt;b", and a null script becomes "".
                                      Write(Json.Serialize(HtmlEncoder.Encode(script ?? string.Empty)));

#line default
#line hidden
            EndContext();
            BeginContext(897, 31, true);
            WriteLiteral("),\r\n                dataType: ");
            EndContext();
            BeginContext(929, 8, false);
#line 17 "/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetPartial.cshtml"
                     // A missing DisplayType serializes as the JavaScript literal null.
                     Write(Json.Serialize(dataType));

#line default
#line hidden
            EndContext();
            BeginContext(937, 57, true);
            WriteLiteral("\r\n            };\r\n\r\n                GetPartialDisplayType");
            EndContext();
            BeginContext(996, 8, false);
#line 20 "/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetPartial.cshtml"
                                               // Model.Id is appended to the function name, so Id 7
                                               // calls GetPartialDisplayType7; the value must
                                               // therefore consist of identifier characters.
                                               Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1005, 21, true);
            WriteLiteral("(url, objectToSend, \'");
            EndContext();
            BeginContext(1027, 4, false);
#line 20 "/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetPartial.cshtml"
                                                                    // The Guid is written HTML-encoded between the
                                                                    // single quotes of a JavaScript string argument.
                                                                    Write(id);

#line default
#line hidden
            EndContext();
            BeginContext(1031, 18, true);
            WriteLiteral("\');\r\n\r\n        }, ");
            EndContext();
            BeginContext(1050, 8, false);
#line 22 "/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetPartial.cshtml"
                     // The same Model.Id is passed to startTimer as its second argument, after the
                     // callback.
                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1058, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(1061, 11, false);
#line 22 "/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetPartial.cshtml"
                                 // The parsed minute count is multiplied by 60000 in the emitted
                                 // script to give milliseconds.
                                 Write(i);

#line default
#line hidden
            EndContext();
            BeginContext(1072, 30, true);
            WriteLiteral(" * 60000);\r\n    });\r\n</script>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are filled by view injection before ExecuteAsync runs; their private
        /// setters keep other code from replacing them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
