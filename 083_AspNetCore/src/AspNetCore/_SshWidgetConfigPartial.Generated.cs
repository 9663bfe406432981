/*
 * Renders the configuration panel for one SSH dashboard widget from a WidgetViewModel.
 * ExecuteAsync writes a heading, a POST form of read-only connection fields plus a required
 * refresh-time input, two partials inside the form and one after it, and then an inline script.
 * The script posts the form by AJAX, then either loads the widget's saved settings into the
 * browser or hides the widget's cancel button. Model.Guid ties the form id, the script id and the
 * '.widget_' selectors together, so all of them must use the same value. Saved values go through
 * EncodeForScriptString before being placed inside quoted script strings.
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
    using RALVIDOR.Flowster.Web;
    /// <summary>
    /// Each attribute records a SHA-256 checksum of the named .cshtml source, the partial itself
    /// and the shared _ViewImports; the hex strings are not meaningful to edit by hand.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute("Sha256", "8bc7b0ceb1b646b5e2489db3110495b53de61b9a11e67ff530d9771c188e4206", "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute("Sha256", "bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", "/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_SshWidget__SshWidgetConfigPartial : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        /// <summary>
        /// Static, shared by every instance, holding method="post"; the same object is both bound
        /// to the FormTagHelper and added to the output at the form's setup.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("method", "post", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the form tag's execution context between scope Begin and End; it is reassigned to
        /// whatever End returns after the form is written.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        /// <summary>
        /// Runs every tag helper added to an execution context; one runner serves the whole page.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Lazily builds the scope manager on first use, handing it the page's start and end
        /// writing-scope callbacks so tag helper child content is captured into a buffer instead of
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
        #pragma warning disable 1998
        /// <summary>
        /// Writes the view top to bottom in source order; the form's body is deferred as a lambda
        /// and only runs once the tag helper output asks for its content, so its markup lands
        /// inside the form element.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair marks the offset and length of the .cshtml span
            // being written, with true for literal markup, for instrumentation; they don't change
            // the output.
            BeginContext(113, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 1 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
  
    // A null Model throws here before anything after the first literal is written.
    var guid = Model.Guid;
    // For a guid rendering as X, formId is "configureWidgetX"; the form id, form name and both
    // jQuery submit selectors below must agree on this string.
    var formId = "configureWidget" + guid;

#line default
#line hidden
            BeginContext(197, 6, true);
            WriteLiteral("\r\n<h4>");
            EndContext();
            BeginContext(204, 32, false);
#line 6 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
// Write HTML-encodes the localized resource text before output.
Write(Resources.Dashboard.SSHWidgetConfiguration);

#line default
#line hidden
            EndContext();
            BeginContext(236, 11, true);
            WriteLiteral("</h4>\r\n<h5>");
            EndContext();
            BeginContext(248, 25, false);
#line 7 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
Write(Resources.Dashboard.ConfigureWidget);

#line default
#line hidden
            EndContext();
            BeginContext(273, 7, true);
            WriteLiteral("</h5>\r\n");
            EndContext();
            // This context spans the whole form element in the source, from its start tag to its
            // end tag.
            BeginContext(280, 2843, false);
            // Begins a tag helper scope for the form; the lambda is the form's child content and
            // does not run at this point.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "8bc7b0ceb1b646b5e2489db3110495b53de61b9a11e67ff530d9771c188e42065459", async() => {
                BeginContext(384, 169, true);
                WriteLiteral("\r\n    <div style=\"width: 100%;\">\r\n        <div style=\"width: 100%;\">\r\n            <div class=\"form-group\">\r\n                <button type=\"button\" class=\"btn btn-primary\"");
                EndContext();
                // Six values make up the onclick value; for guid X the result is
                // showConfigureSshModal('.widget_X', 'X').
                BeginWriteAttribute("onclick", " onclick=\"", 553, "\"", 610, 6);
                WriteAttributeValue("", 563, "showConfigureSshModal('.widget_", 563, 31, true);
#line 18 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
// Written with isLiteral false, so the guid is HTML-encoded inside the attribute.
WriteAttributeValue("", 594, guid, 594, 5, false);

#line default
#line hidden
                WriteAttributeValue("", 599, "',", 599, 2, true);
                // The " " prefix puts the space between the two arguments of the call.
                WriteAttributeValue(" ", 601, "'", 602, 2, true);
#line 18 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
WriteAttributeValue("", 603, guid, 603, 5, false);

#line default
#line hidden
                WriteAttributeValue("", 608, "')", 608, 2, true);
                EndWriteAttribute();
                BeginContext(611, 1, true);
                WriteLiteral(">");
                EndContext();
                BeginContext(613, 32, false);
#line 18 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                                                                                                        Write(Resources.Dashboard.ConfigureSSHConnection);

#line default
#line hidden
                EndContext();
                BeginContext(645, 112, true);
                WriteLiteral("</button>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"refreshTime\">");
                EndContext();
                BeginContext(758, 21, false);
#line 21 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                   Write(Resources.Dashboard.RefreshTime);

#line default
#line hidden
                EndContext();
                BeginContext(779, 103, true);
                // The refresh-time input is the only editable field in the form; required and
                // min="1" are the client-side rules that the submit handler's valid() check relies
                // on.
                WriteLiteral("</label>\r\n                <input type=\"number\" id=\"refreshTime\" name=\"refreshTime\" class=\"form-control\"");
                EndContext();
                BeginWriteAttribute("placeholder", " placeholder=\"", 882, "\"", 925, 1);
#line 22 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
// The placeholder and title come from resource strings and are attribute-encoded.
WriteAttributeValue("", 896, Resources.Dashboard.RefreshTimeMessage, 896, 29, false);

#line default
#line hidden
                EndWriteAttribute();
                BeginWriteAttribute("title", " title=\"", 926, "\"", 956, 1);
#line 22 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
WriteAttributeValue("", 934, Resources.Dashboard.RefreshTime, 934, 22, false);

#line default
#line hidden
                EndWriteAttribute();
                BeginContext(957, 122, true);
                WriteLiteral(" required min=\"1\"/>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"certificate\">");
                EndContext();
                BeginContext(1080, 21, false);
#line 25 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                    Write(Resources.Dashboard.Certificate);

#line default
#line hidden
                EndContext();
                BeginContext(1101, 242, true);
                // The certificate field and the fields that follow are readonly and get no value
                // attribute here, so the user can't type into them on this form.
                WriteLiteral("</label>\r\n                <textarea type=\"text\" class=\"form-control\" id=\"certificateValue\" name=\"certificateValue\" readonly></textarea>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"passphraseValue\">");
                EndContext();
                BeginContext(1344, 20, false);
#line 29 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                        Write(Resources.Dashboard.Passphrase);

#line default
#line hidden
                EndContext();
                BeginContext(1364, 230, true);
                WriteLiteral("</label>\r\n                <input type=\"password\" class=\"form-control\" id=\"passphraseValue\" name=\"passphraseValue\" readonly />\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"usernameValue\">");
                EndContext();
                BeginContext(1595, 18, false);
#line 33 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                     Write(Resources.Dashboard.Username);

#line default
#line hidden
                EndContext();
                BeginContext(1613, 222, true);
                WriteLiteral("</label>\r\n                <input type=\"text\" class=\"form-control\" id=\"usernameValue\" name=\"usernameValue\" readonly />\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"passwordValue\">");
                EndContext();
                BeginContext(1836, 18, false);
#line 37 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                     Write(Resources.Dashboard.Password);

#line default
#line hidden
                EndContext();
                BeginContext(1854, 225, true);
                WriteLiteral("</label>\r\n                <input type=\"password\" class=\"form-control\" id=\"passwordValue\" name=\"passwordValue\" readonly />\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"machineValue\">");
                EndContext();
                BeginContext(2080, 17, false);
#line 41 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                     Write(Resources.Dashboard.Machine);

#line default
#line hidden
                EndContext();
                BeginContext(2097, 218, true);
                WriteLiteral("</label>\r\n                <input type=\"text\" class=\"form-control\" id=\"machineValue\" name=\"machineValue\" readonly />\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"scriptValue\">");
                EndContext();
                BeginContext(2316, 16, false);
#line 45 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                    Write(Resources.Dashboard.Script);

#line default
#line hidden
                EndContext();
                BeginContext(2332, 249, true);
                // Script and separator are both required as well as readonly, so submission
                // through valid() depends on something else setting them.
                WriteLiteral("</label>\r\n                <textarea rows=\"1\" type=\"text\" class=\"form-control\" id=\"scriptValue\" name=\"scriptValue\" required readonly></textarea>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label for=\"separatorValue\">");
                EndContext();
                BeginContext(2582, 19, false);
#line 49 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                        Write(Resources.Dashboard.Separator);

#line default
#line hidden
                EndContext();
                BeginContext(2601, 241, true);
                WriteLiteral("</label>\r\n                <textarea rows=\"1\" type=\"text\" class=\"form-control\" id=\"separatorValue\" name=\"separatorValue\" required readonly></textarea>\r\n            </div>\r\n\r\n        </div>\r\n        <div style=\"width: 100%;\">\r\n            <h4>");
                EndContext();
                BeginContext(2843, 28, false);
#line 55 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
           Write(Resources.Dashboard.DataRepresentation);

#line default
#line hidden
                EndContext();
                BeginContext(2871, 7, true);
                WriteLiteral("</h4>\r\n");
                EndContext();
#line 56 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
            // Renders the data-representation partial with the guid's string form as its model,
            // not the whole view model.
            await Html.RenderPartialAsync("./DataRepresentationPartial", guid.ToString());

#line default
#line hidden
                BeginContext(2975, 40, true);
                WriteLiteral("        </div>\r\n    </div>\r\n    <hr />\r\n");
                EndContext();
#line 59 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
    // Rendered inside the form body, so the footer's markup is part of the form and its fields are
    // serialized with it.
    await Html.RenderPartialAsync("./Widgets/WidgetConfigPartialFooter", Model);

#line default
#line hidden
            }
            );
            // The tag helpers are created and attached only after the body lambda is registered
            // and before they run; RunAsync needs them already in the context.
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper);
            // Emits any content queued to be rendered at the end of the form.
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "action", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
#line 14 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
// The action attribute is written as a plain HTML attribute whose value comes from Url.Action for
// the ConfigureSshGadget action of the Dashboard controller.
AddHtmlAttributeValue("", 294, Url.Action("ConfigureSshGadget", "Dashboard"), 294, 46, false);

#line default
#line hidden
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            // Binds "post" to the form tag helper's Method property and also keeps it as an output
            // attribute.
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper.Method = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "id", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
#line 14 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
// Id and name both take formId, so the script can select the form by '#' + formId.
AddHtmlAttributeValue("", 360, formId, 360, 7, false);

#line default
#line hidden
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "name", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
#line 14 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
AddHtmlAttributeValue("", 375, formId, 375, 7, false);

#line default
#line hidden
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            // Processes the form through every attached tag helper.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When no tag helper replaced the content, SetOutputContentAsync runs the body lambda
            // to fill the form's content.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // End pops the form's scope and returns the enclosing context.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(3123, 4, true);
            WriteLiteral("\r\n\r\n");
            EndContext();
#line 61 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
 // Rendered after the form closes, with the full view model.
 await Html.RenderPartialAsync("DataConfig/SwitchConfigPartialDisplayType", Model); 

#line default
#line hidden
            BeginContext(3222, 9, true);
            WriteLiteral("\r\n<script");
            EndContext();
            // Gives the script element the id "script_" plus the guid, for example script_X.
            BeginWriteAttribute("id", " id=\"", 3231, "\"", 3248, 2);
            WriteAttributeValue("", 3236, "script_", 3236, 7, true);
#line 160 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
WriteAttributeValue("", 3243, guid, 3243, 5, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(3249, 11, true);
            WriteLiteral(">\r\n    $(\'#");
            EndContext();
            BeginContext(3261, 6, false);
#line 161 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
     // The form id is written into a single-quoted jQuery selector; the submit handler always
     // returns false, which stops the browser's own form submission.
     Write(formId);

#line default
#line hidden
            EndContext();
            BeginContext(3267, 42, true);
            WriteLiteral("\').submit(function () {\r\n        if (!$(\'#");
            EndContext();
            BeginContext(3310, 6, false);
#line 163 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
Write(formId);

#line default
#line hidden
            EndContext();
            BeginContext(3316, 405, true);
            // A successful POST to the relative URL ../Dashboard/ConfigureSshGadget sends the
            // serialized form; when an element with id counterIcon exists, its first file is
            // passed to uploadCounterIcon with the widget element's id.
            WriteLiteral("\').valid()) {\r\n            return false;\r\n        }\r\n\r\n        $.ajax({\r\n            type: \'POST\',\r\n            url: \'../Dashboard/ConfigureSshGadget\',\r\n            data: $(this).serialize()\r\n        })\r\n        .done(function (data) {\r\n            var file = document.getElementById(\'counterIcon\');\r\n                \r\n            if (file) {\r\n                uploadCounterIcon(file.files[0],  $(\".widget_");
            EndContext();
            BeginContext(3722, 4, false);
#line 173 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                                                                         Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(3726, 102, true);
            WriteLiteral("\").attr(\"id\"));\r\n            }                   \r\n\r\n            configureGadgetFinishedReload(data, \'");
            EndContext();
            BeginContext(3829, 4, false);
#line 176 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                                                 // configureGadgetFinishedReload gets the response,
                                                                 // the guid and the numeric Model.Id, in that order.
                                                                 Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(3833, 3, true);
            WriteLiteral("\', ");
            EndContext();
            BeginContext(3837, 8, false);
#line 176 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                                                              Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3845, 130, true);
            WriteLiteral(");\r\n        })\r\n        .fail(function () {\r\n\r\n        });\r\n\r\n        return false;\r\n    });\r\n\r\n    $(function () {\r\n        if (\'");
            EndContext();
            BeginContext(3976, 18, false);
#line 185 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
       // A bool writes as "True" or "False", so the client check passes only when IsConfigured is
       // true; the C# block that follows runs on the server for every render, whatever that value
       // is.
       Write(Model.IsConfigured);

#line default
#line hidden
            EndContext();
            BeginContext(3994, 17, true);
            WriteLiteral("\' === \'True\') {\r\n");
            EndContext();
#line 196 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
             
                // These defaults are all replaced below; a configuration key that is missing
                // leaves the variable null rather than empty.
                var username = string.Empty;
                var password = string.Empty;
                var machine = string.Empty;
                var script = string.Empty;
                var separator = string.Empty;
                var certificate = string.Empty;
                var passphrase = string.Empty;

                var refreshTime = 0;
                var displayType = 0;

                // Keys are matched exactly and case-sensitively; with duplicate keys the first
                // wins; a null Configurations collection would throw.
                username = Model.Configurations.FirstOrDefault(c => c.Key == "Username")?.Value;
                password = Model.Configurations.FirstOrDefault(c => c.Key == "Password")?.Value;
                machine = Model.Configurations.FirstOrDefault(c => c.Key == "Machine")?.Value;
                script = Model.Configurations.FirstOrDefault(c => c.Key == "Script")?.Value;
                separator = Model.Configurations.FirstOrDefault(c => c.Key == "Separator")?.Value;
                certificate = Model.Configurations.FirstOrDefault(c => c.Key == "Certificate")?.Value;
                passphrase = Model.Configurations.FirstOrDefault(c => c.Key == "Passphrase")?.Value;
                var refreshTimeStr = Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
                var displayTypeStr = Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;

                // TryParse sets the value to 0 on failure, so "15" gives 15, while null, "abc" or
                // "2147483648" give 0; the script therefore always gets a valid number.
                int.TryParse(refreshTimeStr, out refreshTime);
                int.TryParse(displayTypeStr, out displayType);

#line default
#line hidden
            BeginContext(5664, 48, true);
            WriteLiteral("\r\n            var data = {\r\n                id: ");
            EndContext();
            BeginContext(5713, 8, false);
#line 217 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
               // Model.Id is written bare, as a JavaScript number literal.
               Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(5721, 26, true);
            WriteLiteral(",\r\n                guid: \'");
            EndContext();
            BeginContext(5748, 4, false);
#line 218 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                 Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(5752, 48, true);
            WriteLiteral("\',\r\n                username: htmlHelperDecode(\'");
            EndContext();
            BeginContext(5801, 8, false);
#line 219 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                        WriteLiteral(EncodeForScriptString(username));

#line default
#line hidden
            EndContext();
            BeginContext(5809, 49, true);
            WriteLiteral("\'),\r\n                password: htmlHelperDecode(\'");
            EndContext();
            BeginContext(5859, 8, false);
#line 220 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                        // The password goes through the same two-step encoding, so
                                        // quotes or angle brackets in it can't end the
                                        // single-quoted script string.
                                        WriteLiteral(EncodeForScriptString(password));

#line default
#line hidden
            EndContext();
            BeginContext(5867, 48, true);
            WriteLiteral("\'),\r\n                machine: htmlHelperDecode(\'");
            EndContext();
            BeginContext(5916, 7, false);
#line 221 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                       WriteLiteral(EncodeForScriptString(machine));

#line default
#line hidden
            EndContext();
            BeginContext(5923, 47, true);
            WriteLiteral("\'),\r\n                script: htmlHelperDecode(\'");
            EndContext();
            BeginContext(5971, 6, false);
#line 222 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                      WriteLiteral(EncodeForScriptString(script));

#line default
#line hidden
            EndContext();
            BeginContext(5977, 34, true);
            WriteLiteral("\'),\r\n                displayType: ");
            EndContext();
            BeginContext(6012, 11, false);
#line 223 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                        // displayType and refreshTime are ints, so they are written as bare
                        // numbers.
                        Write(displayType);

#line default
#line hidden
            EndContext();
            BeginContext(6023, 32, true);
            WriteLiteral(",\r\n                refreshTime: ");
            EndContext();
            BeginContext(6056, 11, false);
#line 224 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                        Write(refreshTime);

#line default
#line hidden
            EndContext();
            BeginContext(6067, 48, true);
            WriteLiteral(",\r\n                separator: htmlHelperDecode(\'");
            EndContext();
            BeginContext(6116, 9, false);
#line 225 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                           WriteLiteral(EncodeForScriptString(separator));

#line default
#line hidden
            EndContext();
            BeginContext(6125, 52, true);
            WriteLiteral("\'),\r\n                certificate: htmlHelperDecode(\'");
            EndContext();
            BeginContext(6178, 11, false);
#line 226 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                           WriteLiteral(EncodeForScriptString(certificate));

#line default
#line hidden
            EndContext();
            BeginContext(6189, 51, true);
            WriteLiteral("\'),\r\n                passphrase: htmlHelperDecode(\'");
            EndContext();
            BeginContext(6241, 10, false);
#line 227 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                          WriteLiteral(EncodeForScriptString(passphrase));

#line default
#line hidden
            EndContext();
            BeginContext(6251, 68, true);
            // The function name is built by appending Model.Id, so Id 42 calls
            // GetConfigPartialDisplayType42(data); its return value replaces data before loading.
            WriteLiteral("\')\r\n            };\r\n\r\n            data = GetConfigPartialDisplayType");
            EndContext();
            BeginContext(6321, 8, false);
#line 230 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(6330, 44, true);
            WriteLiteral("(data);\r\n\r\n            loadSshData(\'.widget_");
            EndContext();
            BeginContext(6375, 4, false);
#line 232 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                                  // loadSshData gets the widget's class selector and the assembled
                                  // settings object.
                                  Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(6379, 52, true);
            WriteLiteral("\', data);\r\n        } else {\r\n            $(\'.widget_");
            EndContext();
            BeginContext(6432, 4, false);
#line 234 "/Views/Dashboard/Widgets/SshWidget/_SshWidgetConfigPartial.cshtml"
                             // In the unconfigured branch only the element with id cancel inside
                             // this widget is hidden.
                             Write(guid);

#line default
#line hidden
            EndContext();
            BeginContext(6436, 59, true);
            WriteLiteral("\').find(\"#cancel\").hide();\r\n        }\r\n    });\r\n</script>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Turns null into empty, HTML-encodes the text, then JavaScript-encodes the result so it
        /// can sit inside a quoted script string.
        /// </summary>
        private string EncodeForScriptString(string value)
        {
            return System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(HtmlEncoder.Encode(value ?? string.Empty));
        }
        /// <summary>
        /// Each RazorInject property is set on the page when it is activated; Url supplies the form
        /// action and Html renders the partials.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
