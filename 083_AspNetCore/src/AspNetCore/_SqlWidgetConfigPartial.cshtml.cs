/*
 * Renders the configuration form for one SQL dashboard widget and the inline script that drives
 * it, with the model's Guid in every element id and selector so that several widgets can sit on
 * the same page. The form is built through the form tag helper, and its body writes the
 * refresh-time, connection-string, command and field inputs plus two partial views. A third
 * partial is written after the form closes. The script then validates the form and posts it by
 * AJAX. When the widget is already configured, the script also pre-fills a data object from
 * Model.Configurations and loads the widget's data.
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
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    /// <summary>
    /// Pairs this page class with the source view path and its hash, and does the same for
    /// _ViewImports, so the Razor runtime can compare them against the files on disk.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"2efcbf5e55e0caf53698c7dd99e8ef255595721e1e3283e1f7b251e5b4194e83", @"/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_SqlWidget__SqlWidgetConfigPartial : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("method", "post", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created on first access, which happens at the form's Begin call. It is bound to this
        /// page's Start/EndTagHelperWritingScope, so output written inside a tag helper body is
        /// buffered rather than sent straight to the response.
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
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the view top to bottom in one pass. Each BeginContext/EndContext pair records the
        /// source offset, the length, and whether the text is a literal, and it wraps the output
        /// written between them.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            BeginContext(113, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            // The Guid is written into the form id, the onclick handler, the script id and every
            // jQuery selector below. Each of those must match the widget markup that uses the same
            // value, or the script will find no elements.
            var guid = Model.Guid;
            // Used as both the id and the name of the form, and again as the '#' selector in the
            // script. For example, a guid rendered as abc gives configureWidgetabc and
            // '#configureWidgetabc'.
            string configureWidget = "configureWidget" + guid;
            BeginContext(197, 8, true);
            WriteLiteral("\r\n\r\n<h4>");
            EndContext();
            BeginContext(206, 32, false);
            // The resource text goes through Write, which HTML-encodes the value before it reaches
            // the page.
            Write(RALVIDOR.Flowster.Web.Resources.Dashboard.SQLWidgetConfiguration);
            EndContext();
            BeginContext(238, 11, true);
            WriteLiteral("</h4>\r\n<h5>");
            EndContext();
            BeginContext(250, 25, false);
            Write(RALVIDOR.Flowster.Web.Resources.Dashboard.ConfigureWidget);
            EndContext();
            BeginContext(275, 7, true);
            WriteLiteral("</h5>\r\n");
            EndContext();
            BeginContext(282, 1966, false);
#line 13 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2efcbf5e55e0caf53698c7dd99e8ef255595721e1e3283e1f7b251e5b4194e835464", async() => {
                BeginContext(330, 169, true);
                WriteLiteral("\r\n    <div style=\"width: 100%;\">\r\n        <div style=\"width: 100%;\">\r\n            <div class=\"form-group\">\r\n                <button type=\"button\" class=\"btn btn-primary\"");
                EndContext();
                // Builds the onclick attribute from six parts, some literal and some encoded. For
                // example, with guid abc the result is
                // onclick="showConfigureSqlModal('.widget_abc', 'abc')".
                BeginWriteAttribute("onclick", " onclick=\"", 499, "\"", 556, 6);
                WriteAttributeValue("", 509, "showConfigureSqlModal(\'.widget_", 509, 31, true);
                WriteAttributeValue("", 540, guid, 540, 5, false);
                WriteAttributeValue("", 545, "\',", 545, 2, true);
                // The " " prefix on this part produces the space after the comma between the two
                // arguments.
                WriteAttributeValue(" ", 547, "\'", 548, 2, true);
                WriteAttributeValue("", 549, guid, 549, 5, false);
                WriteAttributeValue("", 554, "\')", 554, 2, true);
                EndWriteAttribute();
                BeginContext(557, 1, true);
                WriteLiteral(">");
                EndContext();
                BeginContext(559, 32, false);
#line 18 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                Write(RALVIDOR.Flowster.Web.Resources.Dashboard.ConfigureSQLConnection);

#line default
#line hidden
                EndContext();
                BeginContext(591, 112, true);
                WriteLiteral("</button>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"refreshTime\">");
                EndContext();
                BeginContext(704, 21, false);
#line 22 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                   Write(RALVIDOR.Flowster.Web.Resources.Dashboard.RefreshTime);

#line default
#line hidden
                EndContext();
                BeginContext(725, 103, true);
                WriteLiteral("</label>\r\n                <input type=\"number\" id=\"refreshTime\" name=\"refreshTime\" class=\"form-control\"");
                EndContext();
                // The placeholder and title attributes each take one encoded resource value, and
                // neither has a literal part.
                BeginWriteAttribute("placeholder", " placeholder=\"", 828, "\"", 871, 1);
#line 23 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
WriteAttributeValue("", 842, RALVIDOR.Flowster.Web.Resources.Dashboard.RefreshTimeMessage, 842, 29, false);

#line default
#line hidden
                EndWriteAttribute();
                BeginWriteAttribute("title", " title=\"", 872, "\"", 902, 1);
#line 23 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
WriteAttributeValue("", 880, RALVIDOR.Flowster.Web.Resources.Dashboard.RefreshTime, 880, 22, false);

#line default
#line hidden
                EndWriteAttribute();
                BeginContext(903, 132, true);
                // Together with type="number", the required and min="1" attributes make a refresh
                // time below 1, or an empty one, fail validation.
                WriteLiteral(" required min=\"1\"/>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"connectionStringValue\">");
                EndContext();
                BeginContext(1036, 26, false);
#line 27 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                              Write(RALVIDOR.Flowster.Web.Resources.Dashboard.ConnectionString);

#line default
#line hidden
                EndContext();
                BeginContext(1062, 246, true);
                // The connection string and command inputs are marked both readonly and required.
                // The user cannot type into them, yet the form still declares them mandatory.
                WriteLiteral("</label>\r\n                <input type=\"text\" class=\"form-control\" id=\"connectionStringValue\" name=\"connectionStringValue\" required readonly />\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"commandValue\">");
                EndContext();
                BeginContext(1309, 17, false);
#line 32 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                     Write(RALVIDOR.Flowster.Web.Resources.Dashboard.Command);

#line default
#line hidden
                EndContext();
                BeginContext(1326, 249, true);
                WriteLiteral("</label>\r\n                <textarea rows=\"1\" type=\"text\" class=\"form-control\" id=\"commandValue\" name=\"commandValue\" required readonly></textarea>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"commandValue\">");
                EndContext();
                BeginContext(1576, 23, false);
#line 37 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                     Write(RALVIDOR.Flowster.Web.Resources.Dashboard.MongoDbFields);

#line default
#line hidden
                EndContext();
                BeginContext(1599, 59, true);
                WriteLiteral("</label>\r\n                <div>\r\n                    <span>");
                EndContext();
                BeginContext(1659, 30, false);
#line 39 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                     Write(RALVIDOR.Flowster.Web.Resources.Dashboard.MongoDbFieldsMessage);

#line default
#line hidden
                EndContext();
                BeginContext(1689, 32, true);
                WriteLiteral("</span>\r\n                    <i>");
                EndContext();
                BeginContext(1722, 37, false);
#line 40 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                  Write(RALVIDOR.Flowster.Web.Resources.Dashboard.MongoDbFieldsMessageExample);

#line default
#line hidden
                EndContext();
                BeginContext(1759, 218, true);
                // The mongoDbFields input has no required attribute, so it is the only free-text
                // field that may be left empty.
                WriteLiteral("</i>\r\n                </div>\r\n                <input type=\"text\" class=\"form-control\" id=\"mongoDbFields\" name=\"mongoDbFields\" />\r\n            </div>\r\n        </div>\r\n        <div style=\"width: 100%;\">\r\n            <h4>");
                EndContext();
                BeginContext(1978, 28, false);
#line 45 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
           Write(RALVIDOR.Flowster.Web.Resources.Dashboard.DataRepresentation);

#line default
#line hidden
                EndContext();
                BeginContext(2006, 7, true);
                WriteLiteral("</h4>\r\n");
                EndContext();
#line 46 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
            // This call runs inside the form body, so the partial's markup is written into the
            // form buffer and any inputs it renders are included in the form serialization. Its
            // model is the guid as a string.
            await Html.RenderPartialAsync("./DataRepresentationPartial", guid.ToString());

#line default
#line hidden
                BeginContext(2110, 30, true);
                WriteLiteral("        </div>\r\n    </div>\r\n\r\n");
                EndContext();
#line 49 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
            // The footer partial receives the whole model and is also written inside the form.
            await Html.RenderPartialAsync("./Widgets/WidgetConfigPartialFooter", Model);

#line default
#line hidden
            }
            );
            // A fresh FormTagHelper is created per render and attached to the context before
            // RunAsync, so it can take part in building the form element.
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper);
            // RenderAtEndOfFormTagHelper is attached to the same form so that content queued
            // during the form's rendering can be written before the closing tag.
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
#line 13 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
            // With Method set to post, FormTagHelper by default also emits an antiforgery hidden
            // field, which $(this).serialize() then sends along with the AJAX request.
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper.Method = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            // The id and name are added as plain HTML attributes of the output rather than as
            // tag-helper properties. Each is built from one encoded value, configureWidget.
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "id", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            AddHtmlAttributeValue("", 306, configureWidget, 306, 7, false);
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "name", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            AddHtmlAttributeValue("", 321, configureWidget, 321, 7, false);
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            // Runs the attached tag helpers, which may rewrite the form's attributes or content
            // before it is written.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // The finished form element, with its tags, attributes and body, is written to the
            // page here.
            Write(__tagHelperExecutionContext.Output);
            // Closes the form scope and returns the enclosing context. Any later tag helper must
            // start its own scope.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(2248, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 52 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
            // This partial is rendered after the form closes, so any fields it writes are outside
            // the form and are not part of $(this).serialize().
            await Html.RenderPartialAsync("DataConfig/SwitchConfigPartialDisplayType", Model);

#line default
#line hidden
            BeginContext(2345, 9, true);
            WriteLiteral("\r\n<script");
            EndContext();
            // The script element gets the id script_ followed by the guid. Its attribute has two
            // parts: a literal prefix and the encoded guid.
            BeginWriteAttribute("id", " id=\"", 2354, "\"", 2371, 2);
            WriteAttributeValue("", 2359, "script_", 2359, 7, true);
#line 54 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
WriteAttributeValue("", 2366, guid, 2366, 5, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2372, 11, true);
            WriteLiteral(">\r\n    $(\'#");
            EndContext();
            BeginContext(2384, 6, false);
#line 55 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
     Write(configureWidget);

#line default
#line hidden
            EndContext();
            BeginContext(2390, 42, true);
            // The script binds the submit handler immediately rather than on DOM ready. It relies
            // on the form having already been written above this script.
            WriteLiteral("\').submit(function () {\r\n        if (!$(\'#");
            EndContext();
            BeginContext(2433, 6, false);
#line 56 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
            Write(configureWidget);

#line default
#line hidden
            EndContext();
            BeginContext(2439, 405, true);
            // If .valid() fails, the handler returns false and nothing is posted. Otherwise the
            // serialized form is POSTed. On success, the file chosen in the first element with id
            // counterIcon, if one exists, is uploaded against the id of the widget element. The
            // final return false cancels the browser's normal submit.
            WriteLiteral("\').valid()) {\r\n            return false;\r\n        }\r\n\r\n        $.ajax({\r\n            type: \'POST\',\r\n            url: \'../Dashboard/ConfigureSqlGadget\',\r\n            data: $(this).serialize()\r\n        })\r\n        .done(function (data) {\r\n            var file = document.getElementById(\'counterIcon\');\r\n                \r\n            if (file) {\r\n                uploadCounterIcon(file.files[0],  $(\".widget_");
            EndContext();
            BeginContext(2845, 4, false);
#line 67 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                                             Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(2849, 101, true);
            // After the optional upload, the server response, the guid in quotes and the unquoted
            // Model.Id are passed to configureGadgetFinishedReload.
            WriteLiteral("\").attr(\"id\"));\r\n            }                  \r\n\r\n            configureGadgetFinishedReload(data, \'");
            EndContext();
            BeginContext(2951, 4, false);
#line 71 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                                            Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(2955, 3, true);
            WriteLiteral("\', ");
            EndContext();
            BeginContext(2959, 8, false);
#line 71 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                                                      // Model.Id is written without quotes, so it reaches
                                                                      // the script as a bare literal argument.
                                                                      Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2967, 184, true);
            WriteLiteral(");\r\n        })\r\n        .fail(function () {\r\n\r\n        });\r\n\r\n        return false;\r\n    });\r\n\r\n    $(function () {\r\n        // This means that the user is in edit mode.\r\n        if (\'");
            EndContext();
            BeginContext(3152, 18, false);
#line 81 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
            // A C# bool is written as True or False, so the script compares it to the string
            // 'True'. For example, a configured widget renders 'True' === 'True', and the
            // edit-mode branch runs.
            Write(Model.IsConfigured);

#line default
#line hidden
            EndContext();
            BeginContext(3170, 17, true);
            WriteLiteral("\' === \'True\') {\r\n");
            EndContext();
#line 82 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
            // These C# statements sit inside the script text but write nothing themselves. They
            // run during rendering, and their results are written into the script further down.
            var connectionStringValue = "";
            var commandValue = "";
            var mongoDbFieldsValue = "";
            int displayTypeInt = 0;
            int refreshTimeInt = 0;

            // Each lookup takes the first entry whose Key matches exactly, case included, so with
            // duplicate keys the first one wins. A missing key yields null through ?., and
            // Write(null) writes nothing, which leaves an empty quoted string in the script.
            connectionStringValue = Model.Configurations.FirstOrDefault(c => c.Key == "ConnectionString")?.Value;
            commandValue = Model.Configurations.FirstOrDefault(c => c.Key == "Command")?.Value;
            mongoDbFieldsValue = Model.Configurations.FirstOrDefault(c => c.Key == "MongoDbFields")?.Value;
            var refreshTimeValue = Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
            var displayType = Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;

            // If parsing fails (null, non-numeric or out of int range), the out values stay at 0.
            // For example, "30" gives 30, while "abc" or a missing key gives 0.
            int.TryParse(refreshTimeValue, out refreshTimeInt);
            int.TryParse(displayType, out displayTypeInt);

#line default
#line hidden
            BeginContext(4112, 50, true);
            WriteLiteral("\r\n\r\n            var data = {\r\n                id: ");
            EndContext();
            BeginContext(4163, 8, false);
#line 99 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(4171, 26, true);
            WriteLiteral(",\r\n                guid: \'");
            EndContext();
            BeginContext(4198, 4, false);
#line 100 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                  Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(4202, 56, true);
            WriteLiteral("\',\r\n                connectionString: htmlHelperDecode(\'");
            EndContext();
            BeginContext(4259, 16, false);
#line 101 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                               // Write HTML-encodes the connection string before it
                                               // is placed inside a single-quoted script string,
                                               // and the browser passes that encoded text to
                                               // htmlHelperDecode. The command and the
                                               // mongoDbFields values follow the same path.
                                               Write(connectionStringValue);

#line default
#line hidden
            EndContext();
            BeginContext(4275, 48, true);
            WriteLiteral("\'),\r\n                command: htmlHelperDecode(\'");
            EndContext();
            BeginContext(4324, 7, false);
#line 102 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                     Write(commandValue);

#line default
#line hidden
            EndContext();
            BeginContext(4331, 54, true);
            WriteLiteral("\'),\r\n                mongoDbFields: htmlHelperDecode(\'");
            EndContext();
            BeginContext(4386, 13, false);
#line 103 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                             Write(mongoDbFieldsValue);

#line default
#line hidden
            EndContext();
            BeginContext(4399, 34, true);
            WriteLiteral("\'),\r\n                displayType: ");
            EndContext();
            BeginContext(4434, 11, false);
#line 104 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                        // The display type and refresh time are written as bare integers, so the
                        // data object always holds numbers. The value is 0 when the stored text
                        // was missing or could not be parsed.
                        Write(displayTypeInt);

#line default
#line hidden
            EndContext();
            BeginContext(4445, 32, true);
            WriteLiteral(",\r\n                refreshTime: ");
            EndContext();
            BeginContext(4478, 11, false);
#line 105 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                        Write(refreshTimeInt);

#line default
#line hidden
            EndContext();
            BeginContext(4489, 66, true);
            // The called function's name is built by appending Model.Id. For example, Id 7 gives
            // GetConfigPartialDisplayType7(data). That function must exist on the page by the time
            // the ready handler runs, and its return value replaces data.
            WriteLiteral("\r\n            };\r\n\r\n            data = GetConfigPartialDisplayType");
            EndContext();
            BeginContext(4557, 8, false);
#line 107 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(4566, 44, true);
            WriteLiteral("(data);\r\n\r\n            loadSqlData(\'.widget_");
            EndContext();
            BeginContext(4611, 4, false);
#line 109 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                // The widget is selected by its .widget_ class plus the guid, and
                                // loadSqlData receives it together with the pre-filled data
                                // object.
                                Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(4615, 52, true);
            // The else branch covers a widget that is not yet configured. It hides the #cancel
            // element found inside that widget.
            WriteLiteral("\', data);\r\n        } else {\r\n            $(\'.widget_");
            EndContext();
            BeginContext(4668, 4, false);
#line 111 "/Views/Dashboard/Widgets/SqlWidget/_SqlWidgetConfigPartial.cshtml"
                                Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(4672, 59, true);
            WriteLiteral("\').find(\"#cancel\").hide();\r\n        }\r\n    });\r\n</script>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are filled by the Razor page activator before ExecuteAsync runs. Of
        /// them, only Html is used here, for the three RenderPartialAsync calls.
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
