/*
 * Renders one dashboard widget that runs a configured query and refreshes itself on a timer. The
 * page reads connection string, command, MongoDB field list, refresh time and display type from
 * the model's key/value configurations. It renders the shared display-type partial with the same
 * model. Then it emits a script that, on document ready, starts a timer whose callback posts those
 * values to /Dashboard/ExecuteSqlScript through a function named after the widget Id, passing the
 * widget Guid. The refresh interval is the configured minutes converted to milliseconds.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using CultureInfo = System.Globalization.CultureInfo;
#line 1 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 2 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 3 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
#line 4 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#line 5 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#line 6 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#line 7 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#line 8 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.EntityFrameworkCore;

#line default
#line hidden
#line 9 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Configuration;

#line default
#line hidden
#line 10 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using Newtonsoft.Json;

#line default
#line hidden
#line 11 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using Newtonsoft.Json.Linq;

#line default
#line hidden
#line 12 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 13 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 14 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 15 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 16 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 17 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using FluentValidation;

#line default
#line hidden
#line 18 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 19 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 20 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 21 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 22 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 23 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#line 24 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

#line default
#line hidden
#line 25 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard;

#line default
#line hidden
#line 26 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 27 "C:\Work\Found\Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    /// <summary>
    /// The two checksum attributes bind this page class to its template and to the shared imports
    /// template, so the runtime can tell whether they match.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"fbf40dc5aeb24d33f24d7d63b744ae7256b45647d668a2c29de219f1415c0e4e", @"/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_SqlWidget__SqlWidgetPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output order matters: the partial's markup comes first, then one script block. The
        /// script's values are written into the middle of literal fragments, so each Write must
        /// stay between the literals that open and close its quotes.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // BeginContext takes a start offset in the template, a length and whether the span is
            // literal text, and EndContext closes that span.
            BeginContext(122, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 2 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
  
    var modelGuid = Model.Guid;
    // FirstOrDefault takes the first configuration with the key, so duplicate keys after it are
    // ignored. A missing key gives null through the null-conditional, and Write then emits
    // nothing, leaving an empty string in the script.
    var connectionString = Model.Configurations.FirstOrDefault(c => c.Key == "ConnectionString")?.Value;
    var command = Model.Configurations.FirstOrDefault(c => c.Key == "Command")?.Value;
    var mongoDbFields = Model.Configurations.FirstOrDefault(c => c.Key == "MongoDbFields")?.Value;
    var refreshTime = Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
    var dataType = Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;

#line default
#line hidden
            BeginContext(652, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            // The same Model is passed on, so the display-type partial sees the same
            // configurations and Id as the script below.
            await Html.RenderPartialAsync("DataConfig/SwitchPartialDisplayType", Model);

#line default
#line hidden
            BeginContext(743, 33, true);
            WriteLiteral("\r\n<script>\r\n    $(function () {\r\n");
            EndContext();
#line 17 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
            // TryParse leaves refreshTimeInt at 0 when the value is null, empty or not an integer,
            // so the interval written later becomes 0 rather than an exception.
            int.TryParse(refreshTime, out var refreshTimeInt);

#line default
#line hidden
            BeginContext(898, 207, true);
            // The JavaScript literal opens the timer callback and the object literal. The
            // connection string value is placed inside a single-quoted JS string.
            WriteLiteral(@"
        startTimer(function () {
            // run the script
            var url = ""/Dashboard/ExecuteSqlScript"";
            var objectToSend = {
                connectionString: htmlHelperDecode('");
            EndContext();
            BeginContext(1106, 16, false);
#line 22 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
                                               // Write HTML-encodes its argument, so an apostrophe
                                               // in the value becomes &#x27; and cannot end the
                                               // surrounding single-quoted string. The client-side
                                               // htmlHelperDecode turns the entity back into the
                                               // original character.
                                               Write(connectionString);

#line default
#line hidden
            EndContext();
            BeginContext(1122, 48, true);
            WriteLiteral("\'),\r\n                command: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1171, 7, false);
#line 23 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
                                     // The command text is encoded and decoded the same way as the
                                     // connection string.
                                     Write(command);

#line default
#line hidden
            EndContext();
            BeginContext(1178, 54, true);
            WriteLiteral("\'),\r\n                mongoDbFields: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1233, 13, false);
#line 24 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
                                                   // The MongoDB field list goes through the same
                                                   // encode-on-write and decode-in-browser round trip.
                                                   Write(mongoDbFields);

#line default
#line hidden
            EndContext();
            BeginContext(1246, 31, true);
            WriteLiteral("\'),\r\n                dataType: ");
            EndContext();
            BeginContext(1278, 8, false);
#line 25 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
                     // The display type is written with no quotes around it, so it lands in the
                     // script as a bare token. For example, a value of 2 produces dataType: 2.
                     Write(dataType);

#line default
#line hidden
            EndContext();
            BeginContext(1286, 32, true);
            WriteLiteral(",\r\n                refreshTime: ");
            EndContext();
            BeginContext(1319, 17, false);
#line 26 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
                        // This writes the raw configured string, unlike the parsed integer used
                        // for the interval. A value of "5" gives refreshTime: 5.
                        Write(refreshTime);

#line default
#line hidden
            EndContext();
            BeginContext(1336, 53, true);
            WriteLiteral("\r\n            };\r\n\r\n            GetPartialDisplayType");
            EndContext();
            BeginContext(1391, 8, false);
#line 29 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
                // The Id is appended to the function name, making it per widget. With Id 7 and a
                // Guid g, the emitted call is GetPartialDisplayType7(url, objectToSend, 'g').
                Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1400, 21, true);
            WriteLiteral("(url, objectToSend, \'");
            EndContext();
            BeginContext(1422, 4, false);
#line 29 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
                                              // The Guid is HTML-encoded and placed inside single
                                              // quotes as the third argument.
                                              Write(modelGuid);

#line default
#line hidden
            EndContext();
            BeginContext(1426, 18, true);
            WriteLiteral("\');\r\n\r\n        }, ");
            EndContext();
            BeginContext(1445, 8, false);
#line 31 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
            // The widget Id is the second argument to startTimer, after the callback.
            Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1453, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(1456, 11, false);
#line 31 "C:\Work\Found\Flowster.Web\Views\Dashboard\Widgets\SqlWidget\_SqlWidgetPartial.cshtml"
                    // The parsed minutes are multiplied by the literal that follows. For example,
                    // 5 gives 5 * 60000 = 300000 milliseconds, and an unparsable value gives 0 *
                    // 60000 = 0.
                    Write(refreshTimeInt);

#line default
#line hidden
            EndContext();
            BeginContext(1467, 30, true);
            // This closes the startTimer call, the document-ready handler and the script element
            // that were opened earlier.
            WriteLiteral(" * 60000);\r\n    });\r\n</script>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The RazorInject properties are assigned by the view activator before ExecuteAsync runs,
        /// which is why their setters are private.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// The typed HTML helper is the one ExecuteAsync uses to render the display-type partial.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
