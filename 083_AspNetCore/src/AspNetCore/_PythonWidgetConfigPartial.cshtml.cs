/*
 * Renders the configuration panel for a Python dashboard widget and the client script that drives
 * it. The page starts with two headings. A form follows whose id and name both come from the
 * widget's Guid; it holds a button that opens the Python settings modal, a required refresh time
 * of at least 1, a read-only required script box and a data representation partial, and it ends
 * with the shared config footer. A display-type partial comes next. The closing script posts the
 * form by AJAX and reloads the gadget. When the model is configured, the script also seeds the
 * widget from the stored Script, RefreshTime and DisplayType entries.
 */
using Resources = RALVIDOR.Flowster.Web.Resources;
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
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
#line 2 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#line 3 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 4 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"7d306fbf2849da8ff9c795a341a05a249f86b8d053159bdf08a28ff1b441b6c9", @"/Views/Dashboard/Widgets/PythonWidget/_PythonWidgetConfigPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_PythonWidget__PythonWidgetConfigPartial : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        /// <summary>
        /// Holds the tag helper context of the element being rendered. Begin on the scope manager
        /// replaces it, and End hands back the enclosing context (null at top level), so it stays
        /// valid only between those two calls.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Both form helpers are created fresh on each render and added to the form's context
        /// before its attributes are set.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        /// <summary>
        /// Runs every tag helper added to a context, in the order they were added.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created lazily on first use. It is given StartTagHelperWritingScope and
        /// EndTagHelperWritingScope, so the form's child content can be buffered rather than
        /// written straight to the response.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Shared static attribute holding method="post". It is used to set FormTagHelper.Method
        /// and is also added to the context, so the rendered form posts.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("method", (object)"post", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page top to bottom: headings, the tag-helper form, the display-type partial,
        /// then the script block. The form body is only a callback here. It runs when the helpers'
        /// output needs content, after the action, id and name are attached.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            BeginContext(113, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            // Read once and reused in the widget class selector (".widget_" + guid), the script
            // id, the onclick call and several places in the JavaScript. Every one of these must
            // agree for the client code to find this widget.
            var guid = Model.Guid;
#line 5 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
  
    // Form id and name, and also the jQuery selector used later. For example, a guid printed as
    // abc gives "configureWidgetabc" and the selector "#configureWidgetabc".
    string funcName = "configureWidget" + guid;

#line default
#line hidden
            BeginContext(197, 8, true);
            WriteLiteral("\r\n\r\n<h4>");
            EndContext();
            BeginContext(206, 35, false);
#line 9 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
Write(Resources.Dashboard.PythonWidgetConfiguration);

#line default
#line hidden
            EndContext();
            BeginContext(241, 11, true);
            WriteLiteral("</h4>\r\n<h5>");
            EndContext();
            BeginContext(253, 25, false);
#line 10 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
  Write(Resources.Dashboard.ConfigureWidget);

#line default
#line hidden
            EndContext();
            BeginContext(278, 7, true);
            WriteLiteral("</h5>\r\n");
            EndContext();
            BeginContext(285, 1329, false);
            // The lambda is the form's child content and is not run here. The scope manager
            // buffers whatever it writes until SetOutputContentAsync asks for it below.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "7d306fbf2849da8ff9c795a341a05a249f86b8d053159bdf08a28ff1b441b6c95539", async() => {
                BeginContext(392, 169, true);
                WriteLiteral("\r\n    <div style=\"width: 100%;\">\r\n        <div style=\"width: 100%;\">\r\n            <div class=\"form-group\">\r\n                <button type=\"button\" class=\"btn btn-primary\"");
                EndContext();
                // Put together from six pieces. Note the leading space on the fourth one. For guid
                // abc the result is onclick="showConfigurePythonModal('.widget_abc', 'abc')".
                BeginWriteAttribute("onclick", " onclick=\"", 561, "\"", 621, 6);
                WriteAttributeValue("", 571, "showConfigurePythonModal(\'.widget_", 571, 34, true);
                WriteAttributeValue("", 605, guid, 605, 5, false);
                WriteAttributeValue("", 610, "\',", 610, 2, true);
                WriteAttributeValue(" ", 612, "\'", 613, 2, true);
                WriteAttributeValue("", 614, guid, 614, 5, false);
                WriteAttributeValue("", 619, "\')", 619, 2, true);
                EndWriteAttribute();
                BeginContext(622, 1, true);
                WriteLiteral(">");
                EndContext();
                BeginContext(624, 33, false);
#line 14 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                               Write(Resources.Dashboard.ConfigurePythonSettings);

#line default
#line hidden
                EndContext();
                BeginContext(657, 112, true);
                WriteLiteral("</button>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"refreshTime\">");
                EndContext();
                BeginContext(770, 21, false);
#line 18 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                                   Write(Resources.Dashboard.RefreshTime);

#line default
#line hidden
                EndContext();
                BeginContext(791, 103, true);
                WriteLiteral("</label>\r\n                <input type=\"number\" id=\"refreshTime\" name=\"refreshTime\" class=\"form-control\"");
                EndContext();
                // Placeholder and tooltip text both come from the Dashboard resources, so they
                // follow the current UI culture.
                BeginWriteAttribute("placeholder", " placeholder=\"", 894, "\"", 937, 1);
#line 19 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
WriteAttributeValue("", 908, Resources.Dashboard.RefreshTimeMessage, 908, 29, false);

#line default
#line hidden
                EndWriteAttribute();
                BeginWriteAttribute("title", " title=\"", 938, "\"", 968, 1);
#line 19 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
WriteAttributeValue("", 946, Resources.Dashboard.RefreshTime, 946, 22, false);

#line default
#line hidden
                EndWriteAttribute();
                BeginContext(969, 124, true);
                // The required and min="1" rules are what the jQuery .valid() check in the submit
                // handler enforces, so a refresh time of 0 or blank stops the post.
                WriteLiteral(" required min=\"1\"/>\r\n            </div>\r\n\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"scriptValue\">");
                EndContext();
                BeginContext(1094, 16, false);
#line 23 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                                   Write(Resources.Dashboard.Script);

#line default
#line hidden
                EndContext();
                BeginContext(1110, 233, true);
                // The script box is readonly, so it cannot be typed into, yet it is required.
                // Validation therefore blocks submission while it stays empty.
                WriteLiteral("</label>\r\n                <textarea rows=\"1\" type=\"text\" class=\"form-control\" id=\"scriptValue\" name=\"scriptValue\" required readonly></textarea>\r\n            </div>\r\n        </div>\r\n        <div style=\"width: 100%;\">\r\n            <h4>");
                EndContext();
                BeginContext(1344, 28, false);
#line 27 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
           Write(Resources.Dashboard.DataRepresentation);

#line default
#line hidden
                EndContext();
                BeginContext(1372, 7, true);
                WriteLiteral("</h4>\r\n");
                EndContext();
#line 28 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
             // This partial's model is the guid as a string, not the widget view model.
             await Html.RenderPartialAsync("./DataRepresentationPartial", guid.ToString());

#line default
#line hidden
                BeginContext(1476, 30, true);
                WriteLiteral("        </div>\r\n    </div>\r\n\r\n");
                EndContext();
#line 31 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
     // Rendered inside the form callback, so the footer's markup becomes part of the form and its
     // inputs are serialized with it.
     await Html.RenderPartialAsync("./Widgets/WidgetConfigPartialFooter", Model);

#line default
#line hidden
            }
            );
            // Helpers are added before any attributes, and RunAsync below runs them in this order:
            // form first, then RenderAtEndOfForm.
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            // The action is resolved through the injected Url helper for
            // Dashboard/ConfigurePythonGadget. That is the same action the script posts to by a
            // relative URL.
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "action", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            AddHtmlAttributeValue("", 299, Url.Action("ConfigurePythonGadget", "Dashboard"), 299, 49, false);
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper.Method = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            // The id and name both get funcName. The submit handler finds the form by this id, so
            // renaming funcName must keep the two in step.
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "id", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            AddHtmlAttributeValue("", 368, funcName, 368, 7, false);
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "name", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            AddHtmlAttributeValue("", 383, funcName, 383, 7, false);
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            // After the helpers run, the buffered child content is only run if no helper has
            // already replaced it. This keeps the form body from being rendered twice.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the finished <form> element. Calling End then closes this scope and restores
            // the context that enclosed the form.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(1614, 4, true);
            WriteLiteral("\r\n\r\n");
            EndContext();
#line 35 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
// Rendered after the form closes, so any inputs this partial emits are outside the form and are
// not part of its serialized data.
await Html.RenderPartialAsync("DataConfig/SwitchConfigPartialDisplayType", Model);

#line default
#line hidden
            BeginContext(1713, 9, true);
            WriteLiteral("\r\n<script");
            EndContext();
            // The script element is tagged script_<guid>, giving each widget instance its own
            // block on a page that may host several widgets.
            BeginWriteAttribute("id", " id=\"", 1722, "\"", 1739, 2);
            WriteAttributeValue("", 1727, "script_", 1727, 7, true);
#line 37 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
WriteAttributeValue("", 1734, guid, 1734, 5, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1740, 11, true);
            // Binds to this widget's form alone by its unique id. Because the handler always
            // returns false, the browser's normal form post never happens and the AJAX call
            // replaces it.
            WriteLiteral(">\r\n    $(\'#");
            EndContext();
            BeginContext(1752, 6, false);
#line 38 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
Write(funcName);

#line default
#line hidden
            EndContext();
            BeginContext(1758, 42, true);
            WriteLiteral("\').submit(function () {\r\n        if (!$(\'#");
            EndContext();
            BeginContext(1801, 6, false);
#line 39 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
           Write(funcName);

#line default
#line hidden
            EndContext();
            BeginContext(1807, 408, true);
            // On an invalid form the handler stops early. Otherwise it posts the serialized
            // fields. On success, if an element with id counterIcon exists, the first chosen file
            // is uploaded with the id attribute of this widget's container. The failure callback
            // is empty, so errors are silent.
            WriteLiteral(@"').valid()) {
            return false;
        }

        $.ajax({
            type: 'POST',
            url: '../Dashboard/ConfigurePythonGadget',
            data: $(this).serialize()
        })
        .done(function (data) {
            var file = document.getElementById('counterIcon');
                
            if (file) {
                uploadCounterIcon(file.files[0],  $("".widget_");
            EndContext();
            BeginContext(2216, 4, false);
#line 50 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                                                         Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(2220, 101, true);
            // The gadget reload receives the server response, the widget guid as a string, and
            // Model.Id written as a bare JavaScript value.
            WriteLiteral("\").attr(\"id\"));\r\n            }                  \r\n\r\n            configureGadgetFinishedReload(data, \'");
            EndContext();
            BeginContext(2322, 4, false);
#line 54 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                                          Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(2326, 3, true);
            WriteLiteral("\', ");
            EndContext();
            BeginContext(2330, 8, false);
#line 54 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2338, 130, true);
            WriteLiteral(");\r\n        })\r\n        .fail(function () {\r\n\r\n        });\r\n\r\n        return false;\r\n    });\r\n\r\n    $(function () {\r\n        if (\'");
            EndContext();
            BeginContext(2469, 18, false);
#line 63 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
           // Model.IsConfigured is printed into a quoted string and compared with 'True'. That
           // matches the text a C# bool true prints as, so a false value or any other text takes
           // the else branch.
           Write(Model.IsConfigured);

#line default
#line hidden
            EndContext();
            BeginContext(2487, 17, true);
            WriteLiteral("\' === \'True\') {\r\n");
            EndContext();
#line 65 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
             // These lookups run on the server while the page renders, and their results are
             // printed into the script. If a key is missing, FirstOrDefault yields null and ?.
             // turns the value into null without throwing.
             var markupScript = string.Empty;
            var refreshTime = 0;
            var displayType = 0;
            markupScript = Model.Configurations.FirstOrDefault(c => c.Key == "Script")?.Value;
            var refreshTimeStr = Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
            var displayTypeStr = Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;
            // TryParse leaves 0 when the text is null or not an integer. For example, "30" gives
            // 30, while a missing entry or "abc" gives 0. The parse results are not checked.
            int.TryParse(refreshTimeStr, out refreshTime);
            int.TryParse(displayTypeStr, out displayType);

#line default
#line hidden
            BeginContext(3159, 52, true);
            WriteLiteral("\r\n                var data = {\r\n                id: ");
            EndContext();
            BeginContext(3212, 8, false);
#line 73 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3220, 26, true);
            WriteLiteral(",\r\n                guid: \'");
            EndContext();
            BeginContext(3247, 4, false);
#line 74 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                 Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(3251, 46, true);
            WriteLiteral("\',\r\n                script: htmlHelperDecode(\'");
            EndContext();
            BeginContext(3298, 6, false);
#line 75 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                                    // The stored script is HTML-encoded and then
                                    // JavaScript-encoded so it can sit inside a single-quoted
                                    // literal. The client's htmlHelperDecode is applied to the
                                    // result. A null script becomes an empty string.
                                    WriteLiteral(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(HtmlEncoder.Encode(markupScript ?? string.Empty)));

#line default
#line hidden
            EndContext();
            BeginContext(3304, 34, true);
            WriteLiteral("\'),\r\n                displayType: ");
            EndContext();
            BeginContext(3339, 11, false);
#line 76 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                        // displayType and refreshTime are written unquoted, so the script sees
                        // them as numbers and not strings.
                        Write(displayType);

#line default
#line hidden
            EndContext();
            BeginContext(3350, 32, true);
            WriteLiteral(",\r\n                refreshTime: ");
            EndContext();
            BeginContext(3383, 11, false);
#line 77 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                        Write(refreshTime);

#line default
#line hidden
            EndContext();
            BeginContext(3394, 66, true);
            // The function name is built by appending Model.Id, so Id 7 calls
            // GetConfigPartialDisplayType7. A function with that exact name must exist on the page
            // by the time this document-ready callback runs, or the call throws and loadPythonData
            // is never reached.
            WriteLiteral("\r\n            };\r\n\r\n            data = GetConfigPartialDisplayType");
            EndContext();
            BeginContext(3462, 8, false);
#line 79 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                                               Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3471, 47, true);
            // Loads the widget's data into its container, scoped by the .widget_ class selector,
            // using the object that the display-type function returned.
            WriteLiteral("(data);\r\n\r\n            loadPythonData(\'.widget_");
            EndContext();
            BeginContext(3519, 4, false);
#line 81 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                                   Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(3523, 52, true);
            // For a widget that is not configured yet, the cancel control inside this widget's
            // container is hidden, leaving only the way forward.
            WriteLiteral("\', data);\r\n        } else {\r\n            $(\'.widget_");
            EndContext();
            BeginContext(3576, 4, false);
#line 83 "D:\Currents\Flowster_v3.0\Web\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\PythonWidget\_PythonWidgetConfigPartial.cshtml"
                                   Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(3580, 59, true);
            WriteLiteral("\').find(\"#cancel\").hide();\r\n        }\r\n    });\r\n</script>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework fills these injected properties before ExecuteAsync runs. Url builds the
        /// form action, and Html renders the three partials.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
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
