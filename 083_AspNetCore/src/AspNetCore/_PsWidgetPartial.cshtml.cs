/*
 * Renders a dashboard widget that reads its settings (username, password, machine, script, refresh
 * time, display type) from the model's key/value configuration list, writes a display-type
 * partial, and then emits a jQuery ready handler. That handler starts a timer whose callback
 * builds an object from those settings and passes it, with the URL /Dashboard/ExecutePsScript and
 * the widget's Guid, to a JavaScript function whose name ends in the widget Id. C# values reach
 * the script only through Write calls placed between literal fragments, so the order of the writes
 * is the shape of the emitted script.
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
#nullable restore
#line 1 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\_ViewImports.cshtml"
using System;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// SHA-256 checksums of the widget view and of the imports view, so the Razor host can tell
    /// whether this class matches the current view sources.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"676a4b2cc8664eb23a209f6a03a6616e11f2b8acdfb560cc2274736962b4b298", @"/Views/Dashboard/Widgets/PsWidget/_PsWidgetPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_PsWidget__PsWidgetPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole widget in one pass: settings lookup, escaping, partial, then the script
        /// text with each value spliced in where its literal fragment leaves off.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair gives the source offset and length of one output
            // chunk; the last argument is true for literal text and false for a written
            // expression.
            BeginContext(122, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#nullable restore
#line 1 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
  
    var guid = Model.Guid;
    // FirstOrDefault plus ?.Value yields null when a key is absent instead of throwing; if a key
    // appears twice, only its first entry is used.
    var username = Model.Configurations.FirstOrDefault(c => c.Key == "Username")?.Value;
    var password = Model.Configurations.FirstOrDefault(c => c.Key == "Password")?.Value;
    var machine = Model.Configurations.FirstOrDefault(c => c.Key == "Machine")?.Value;
    var script = Model.Configurations.FirstOrDefault(c => c.Key == "Script")?.Value;
    var refreshTime = Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
    // Display type gets no backslash escaping because it is written unquoted below, so its text
    // becomes a JavaScript expression rather than a string.
    var displayType = Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;

    if (!string.IsNullOrEmpty(username))
    {
        username = username.Replace("\\", "\\\\");
    }

    if (!string.IsNullOrEmpty(password))
    {
        password = password.Replace("\\", "\\\\");
    }

    if (!string.IsNullOrEmpty(machine))
    {
        machine = machine.Replace("\\", "\\\\");
    }

    if (!string.IsNullOrEmpty(script))
    {
        script = script.Replace("\\", "\\\\");
    }

#line default
#line hidden
#nullable disable
            BeginContext(822, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#nullable restore
#line 15 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
// Renders the shared display-type partial with the same model, ahead of the script block in the
// output.
await Html.RenderPartialAsync("DataConfig/SwitchPartialDisplayType", Model);

#line default
#line hidden
#nullable disable
            // Opens the script element and the jQuery ready callback, so the timer is only set up
            // once the document has loaded.
            BeginContext(913, 35, true);
            WriteLiteral(@"
<script>
    $(function () {

");
            EndContext();
#nullable restore
#line 21 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
    // TryParse leaves 0 when the setting is missing or not an integer, so "abc" and null both give
    // 0, while "5" gives 5.
    int refreshTimeInt = 0;
    int.TryParse(refreshTime, out refreshTimeInt);

#line default
#line hidden
#nullable disable
            // Starts the timer callback and the object literal; each field after this is a quoted
            // argument to htmlHelperDecode, filled by the Write that follows.
            BeginContext(1070, 198, true);
            WriteLiteral(@"
        startTimer(function () {
            // run the script
            var url = ""/Dashboard/ExecutePsScript"";
            var objectToSend = {
                username: htmlHelperDecode('");
            EndContext();
            BeginContext(1269, 8, false);
#nullable restore
#line 28 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
                                       // Write HTML-encodes the string, so the already
                                       // backslash-escaped value reaches the page encoded inside
                                       // the htmlHelperDecode call.
                                       Write(username);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1277, 49, true);
            WriteLiteral("\'),\r\n                password: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1327, 8, false);
#nullable restore
#line 29 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
                                       Write(password);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1335, 48, true);
            WriteLiteral("\'),\r\n                machine: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1384, 7, false);
#nullable restore
#line 30 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
                                      Write(machine);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1391, 47, true);
            WriteLiteral("\'),\r\n                script: htmlHelperDecode(\'");
            EndContext();
            BeginContext(1439, 6, false);
#nullable restore
#line 31 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
                                     Write(script);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1445, 31, true);
            WriteLiteral("\'),\r\n                dataType: ");
            EndContext();
            BeginContext(1477, 8, false);
#nullable restore
#line 32 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
                      // Written with no surrounding quotes, so the value appears in the object
                      // exactly as stored, for example dataType: 2.
                      Write(displayType);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1485, 53, true);
            WriteLiteral("\r\n            };\r\n\r\n            GetPartialDisplayType");
            EndContext();
            BeginContext(1540, 8, false);
#nullable restore
#line 35 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
                        // The Id is appended to the function name, so a widget with Id 12 calls
                        // GetPartialDisplayType12(url, objectToSend, '<guid>') and each widget
                        // instance calls its own function.
                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1549, 21, true);
            WriteLiteral("(url, objectToSend, \'");
            EndContext();
            BeginContext(1571, 4, false);
#nullable restore
#line 35 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
                                                        // The Guid is passed as a quoted string argument
                                                        // after the URL and the object.
                                                        Write(guid);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1575, 18, true);
            WriteLiteral("\');\r\n\r\n        }, ");
            EndContext();
            BeginContext(1594, 8, false);
#nullable restore
#line 37 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
        // The Id becomes the second argument of startTimer, after the callback and before the
        // interval.
        Write(Model.Id);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1602, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(1605, 11, false);
#nullable restore
#line 37 "C:\Users\RALVIDOR\Desktop\Flowster2\DAL.DtoLibrary\Views\Dashboard\Widgets\PsWidget\_PsWidgetPartial.cshtml"
                           // The refresh time is in minutes and the following literal multiplies
                           // it by 60000 in the browser, so 5 gives 300000 ms, and an unparsed
                           // setting gives 0.
                           Write(refreshTimeInt);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1616, 30, true);
            WriteLiteral(" * 60000);\r\n    });\r\n</script>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are set by the Razor page activator before ExecuteAsync
        /// runs; Html is the one used here, for the partial render.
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
