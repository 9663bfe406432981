/*
 * Renders an SSH dashboard widget from a WidgetViewModel. It first reads the widget's settings out
 * of Model.Configurations by key, then renders a shared display-type partial with the same model.
 * Last, it emits a script block that starts a timer. On each tick the timer posts the connection
 * settings and script to /Dashboard/ExecuteSshScript and hands the request to a per-widget
 * GetPartialDisplayType function. The refresh interval is configured in minutes and is turned into
 * milliseconds inside the emitted script.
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
    #line 4 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard;
    
    #line default
    #line hidden
    #line 5 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
    
    #line default
    #line hidden
    /// <summary>
    /// The checksum attributes record a SHA-256 of the view and of _ViewImports, so the Razor
    /// runtime can tell which source these bodies belong to.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"8a6a757964b0ec993eb7d5d989492f45708fed1a17d1b40deb0bbccc2c817df3", @"/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_SshWidget__SshWidgetPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the output strictly top to bottom, so the settings must be read before any Write
        /// that uses them.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // BeginContext takes an offset and a length in the .cshtml source; true marks a
            // literal span and false marks an expression.
            BeginContext(122, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 8 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
    var guid = Model.Guid;
    // Only the first entry whose Key matches exactly is used, with a case-sensitive comparison. A
    // missing key yields null through ?. instead of throwing, so a widget with no "Username" entry
    // writes an empty string at the username slot.
    var username = Model.Configurations.FirstOrDefault(c => c.Key == "Username")?.Value;
    var password = Model.Configurations.FirstOrDefault(c => c.Key == "Password")?.Value;
    var machine = Model.Configurations.FirstOrDefault(c => c.Key == "Machine")?.Value;
    var script = Model.Configurations.FirstOrDefault(c => c.Key == "Script")?.Value;
    var refreshTime = Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
    var separator = Model.Configurations.FirstOrDefault(c => c.Key == "Separator")?.Value;
    var certificate = Model.Configurations.FirstOrDefault(c => c.Key == "Certificate")?.Value;
    var passphrase = Model.Configurations.FirstOrDefault(c => c.Key == "Passphrase")?.Value;
    // The DisplayType setting is stored as dataType and later written without quotes, so it
    // becomes a bare token in the script.
    var dataType = Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;

    if (!string.IsNullOrEmpty(username)) {
        username = username.Replace(@"\", @"\\");
    }

#line default
#line hidden
            BeginContext(1103, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 25 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
// The partial gets the same model and is rendered before the script block, so its markup comes
// first in the page.
await Html.RenderPartialAsync("DataConfig/SwitchPartialDisplayType", Model);

#line default
#line hidden
            BeginContext(1194, 33, true);
            WriteLiteral("\r\n<script>\r\n    $(function () {\r\n");
            EndContext();
#line 28 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
        var refreshTimeValue = 0;
        // TryParse sets the value to 0 on failure, so a null, empty or non-numeric refresh time
        // gives 0. "5" gives 5.
        int.TryParse(refreshTime, out refreshTimeValue);

#line default
#line hidden
            BeginContext(1349, 199, true);
            // Each string setting is written between htmlHelperDecode(' and '), after Razor's
            // Write has HTML-encoded it.
            WriteLiteral("\r\n        startTimer(function () {\r\n            // run the script\r\n            var url = \"/Dashboard/ExecuteSshScript\";\r\n            var objectToSend = {\r\n                username: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1549, 8, false);
#line 36 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                                       // Same pattern as the other fields: HTML-encoded by Write
                                       // and placed inside the quoted htmlHelperDecode argument.
                                       Write(username);

#line default
#line hidden
            EndContext();
            BeginContext(1557, 49, true);
            WriteLiteral("\'),\r\n                password: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1607, 8, false);
#line 37 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                                       Write(password);

#line default
#line hidden
            EndContext();
            BeginContext(1615, 48, true);
            WriteLiteral("\'),\r\n                machine: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1664, 7, false);
#line 38 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                                      Write(machine);

#line default
#line hidden
            EndContext();
            BeginContext(1671, 47, true);
            WriteLiteral("\'),\r\n                script: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1719, 6, false);
#line 39 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                                     Write(script);

#line default
#line hidden
            EndContext();
            BeginContext(1725, 31, true);
            WriteLiteral("\'),\r\n                dataType: ");
            EndContext();
            BeginContext(1757, 8, false);
#line 40 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                     // No quotes surround this value, unlike the fields around it.
                     Write(dataType);

#line default
#line hidden
            EndContext();
            BeginContext(1765, 48, true);
            WriteLiteral(",\r\n                separator: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1814, 9, false);
#line 41 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                                         Write(separator);

#line default
#line hidden
            EndContext();
            BeginContext(1823, 52, true);
            WriteLiteral("\'),\r\n                certificate: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1876, 11, false);
#line 42 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                                           Write(certificate);

#line default
#line hidden
            EndContext();
            BeginContext(1887, 51, true);
            WriteLiteral("\'),\r\n                passphrase: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1939, 10, false);
#line 43 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                                            Write(passphrase);

#line default
#line hidden
            EndContext();
            BeginContext(1949, 59, true);
            WriteLiteral("\')\r\n            };\r\n\r\n                GetPartialDisplayType");
            EndContext();
            BeginContext(2010, 8, false);
#line 46 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                                                                     // The function name is built by appending Model.Id,
                                                                     // e.g. Id 12 produces a call to
                                                                     // GetPartialDisplayType12. This ties each widget's
                                                                     // script to its own handler.
                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2019, 21, true);
            WriteLiteral("(url, objectToSend, \'");
            EndContext();
            BeginContext(2041, 4, false);
#line 46 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                                                                                                 // The widget Guid goes into the script as the third,
                                                                                                 // quoted argument.
                                                                                                 Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(2045, 18, true);
            WriteLiteral("\');\r\n\r\n        }, ");
            EndContext();
            BeginContext(2064, 8, false);
#line 48 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                   // startTimer receives the widget Id after the callback, followed by the
                   // interval expression.
                   Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2072, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(2075, 11, false);
#line 48 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetPartial.cshtml"
                                   // Only the minute count is written here. The browser does the
                                   // multiplication, e.g. 5 becomes "5 * 60000", which is 300000
                                   // ms.
                                   Write(refreshTimeValue);

#line default
#line hidden
            EndContext();
            BeginContext(2086, 30, true);
            WriteLiteral(" * 60000);\r\n    });\r\n</script>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The RazorInject properties are filled by the framework when the page is activated,
        /// before ExecuteAsync runs. Html is typed to WidgetViewModel and provides
        /// RenderPartialAsync.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
