/*
 * Renders one workflow parameter as a time-of-day field inside a list item, driven by the
 * name/value pairs in the model's Config collection. It first emits script tags for combodate.js
 * and moment.js, then a jQuery validation method named after the parameter, then the label and
 * description, and finally either a hidden read-only input or a visible combodate time picker.
 * Config entries such as RenderingHidden, RenderingDisabled, Regex, SpecificTime and BlankTime
 * decide which branches run. The markup carries data attributes listing the parameter ids it
 * depends on and the ids that depend on it. Client script uses these together with
 * CheckDependencies and triggerDependency calls.
 */
#pragma checksum "/Views/Tasks/Parameters/TimePicker.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "2902be7549e48c8d5e6a2860e8aab6680d62ba5a43b51bae7c6d38652ab4fb2a"
namespace AspNetCore
{
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.Web;

    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using System.Web;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Http;
    
    
    /// <summary>
    /// Razor page typed to WorkflowParameterDto. ExecuteAsync writes its whole output in one pass,
    /// and the injected helper properties must be set before that call.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"2902be7549e48c8d5e6a2860e8aab6680d62ba5a43b51bae7c6d38652ab4fb2a", @"/Views/Tasks/Parameters/TimePicker.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_TimePicker : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        /// <summary>
        /// These static attributes are created once and added to each render's script tag, with
        /// "~/" paths left for the URL resolution tag helper to rewrite.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", new global::Microsoft.AspNetCore.Html.HtmlString("~/js/combodate.js"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", new global::Microsoft.AspNetCore.Html.HtmlString("~/lib/moment.js/moment.js"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
#pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One runner is kept for the page instance and reused for both script tags in
        /// ExecuteAsync.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // Created on first use so the writing-scope callbacks bind to this page instance.
                // Every later Begin/End pair in the render shares this manager.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Holds the current script tag's URL resolution helper. It is replaced before each tag, so
        /// it only refers to the tag being processed.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        #pragma warning restore 0169
        /// <summary>
        /// Set through injection before rendering. ExecuteAsync reads the request cookies through
        /// it when a Regex config entry exists.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
        #pragma warning disable 1998
        /// <summary>
        /// Writes the markup in document order. Each Model.Config lookup scans the whole
        /// collection, so missing entries fall through to the default branches instead of throwing.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            // Begin pushes a new execution context for the script element. The empty body delegate
            // means the tag has no inner content beyond what the helper produces.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2902be7549e48c8d5e6a2860e8aab6680d62ba5a43b51bae7c6d38652ab4fb2a4642", async() => {
            }
            );
            // The UrlResolutionTagHelper turns the "~/js/combodate.js" src into a path relative to
            // the application base before the tag is written.
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // Only when no helper has replaced the content is the element's own (empty) body
            // rendered into the output.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // The output must be written before End pops the context. End returns the enclosing
            // context, which here is none, so the field is cleared for the next tag.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n\r\n");
            // Same sequence as the combodate tag, now for moment.js. The combodate calls further
            // down run only inside document-ready handlers, after both tags have been parsed.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2902be7549e48c8d5e6a2860e8aab6680d62ba5a43b51bae7c6d38652ab4fb2a5847", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_1);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n\r\n");
#line 10 "/Views/Tasks/Parameters/TimePicker.cshtml"
      
        // True only when a RenderingHidden entry has the exact value "true". "True" or "TRUE" do
        // not match here, although RenderingDisabled below is compared case-insensitively.
        bool renderingHidden = Model.Config.Any(x => x.Name.Equals("RenderingHidden") && x.Value == "true");

#line default
#line hidden
            // The list item id is "paramList_" followed by the parameter id, e.g. "paramList_42"
            // for Id 42.
            WriteLiteral("\r\n<li class=\"list-group-item\"");
            BeginWriteAttribute("id", " id=\"", 455, "\"", 479, 2);
            WriteAttributeValue("", 460, "paramList_", 460, 10, true);
#line 13 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue("", 470, Model.Id, 470, 9, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" ");
#line 13 "/Views/Tasks/Parameters/TimePicker.cshtml"
// The item starts hidden when IsHidden is "true", when RenderingHidden is "true", or when any
// VisibilityExpression entry has a value other than the empty string, including null. Only if none
// of these hold is the style attribute left out.
Write(!Model.Config.Any(x => x.Name.Equals("IsHidden") && x.Value == "true") && !Model.Config.Any(x => x.Name.Equals("RenderingHidden") && x.Value == "true") && !Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != "") ? "" : " style=\"display:none\" ");

#line default
#line hidden
            WriteLiteral(">\r\n\r\n");
#line 15 "/Views/Tasks/Parameters/TimePicker.cshtml"
 // A validator method called regex_<Name> is registered in both branches, so a method under that
 // name exists whether or not a pattern is configured.
 if (Model.Config.Any(x => x.Name.Equals("Regex")))
{

#line default
#line hidden
            // The English message is the starting value. The culture cookie and a
            // CustomRegexMessage entry may overwrite it in that order, so a custom message wins
            // over the German one.
            WriteLiteral("        <script type=\"text/javascript\">\r\n            $(document).ready(function() {\r\n            var regexMessage = \"Regex doesn\'t match.\"\r\n\r\n");
#line 20 "/Views/Tasks/Parameters/TimePicker.cshtml"
                 // Reads the "_culture" cookie from the current request. A missing cookie gives
                 // null, which simply fails the comparison below.
                 var cookie = HttpContextAccessor.HttpContext.Request.Cookies["_culture"]; 

                // Only this exact culture string switches the text to German. Any other value
                // keeps the English message.
                if (cookie == "c=de-DE|uic=de-DE")
                {

#line default
#line hidden
            WriteLiteral("                    ");
            WriteLiteral(" regexMessage = \"Eingabe stimmt nicht mit der Vorgabe überein\";\r\n");
#line 23 "/Views/Tasks/Parameters/TimePicker.cshtml"
                }

                // If several CustomRegexMessage entries exist, only the first is used. Write
                // HTML-encodes its value before it lands inside the single-quoted script string.
                var regexCustomMessage = Model.Config.FirstOrDefault(o => o.Name == "CustomRegexMessage");
                if (regexCustomMessage != null)
                {

#line default
#line hidden
            WriteLiteral("                   ");
            WriteLiteral(" regexMessage = \'");
#line 26 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                 Write(regexCustomMessage.Value);

#line default
#line hidden
            WriteLiteral("\';\r\n");
#line 27 "/Views/Tasks/Parameters/TimePicker.cshtml"
                }

#line default
#line hidden
            // Write(Model.Name) names the method, so a parameter named StartTime registers
            // "regex_StartTime", matching the class on the input further down.
            WriteLiteral("\r\n                $.validator.addMethod(\"regex_");
#line 29 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                            Write(Model.Name);

#line default
#line hidden
            WriteLiteral("\", function(value, element) {\r\n                    var re = XRegExp(parseHtmlEntities(ReplaceUmlauts(\'");
#line 30 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                                                // First cannot throw here, because this branch runs
                                                                                // only when a Regex entry exists, and with several
                                                                                // the first wins. Each backslash is doubled so it
                                                                                // survives the single-quoted JavaScript literal: a
                                                                                // pattern like \d{2} is emitted as \\d{2}, which the
                                                                                // script reads back as \d{2}. The method returns
                                                                                // true for empty optional fields before testing the
                                                                                // pattern.
                                                                                Write(Model.Config.Where(x => x.Name.Equals("Regex")).First().Value.Replace("\\", "\\\\"));

#line default
#line hidden
            WriteLiteral("\')));\r\n                return this.optional(element) || re.test(value);\r\n            }, regexMessage);\r\n        });\r\n        </script>\r\n");
#line 34 "/Views/Tasks/Parameters/TimePicker.cshtml"
}
else
{

#line default
#line hidden
            // Without a Regex entry, the method under the same name accepts every value and has an
            // empty message.
            WriteLiteral("        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $.validator.addMethod(\"regex_");
#line 38 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                            Write(Model.Name);

#line default
#line hidden
            WriteLiteral("\", function(value, element) {\r\n                    return true;\r\n                }, \'\');\r\n            });\r\n        </script>\r\n");
#line 43 "/Views/Tasks/Parameters/TimePicker.cshtml"
}

#line default
#line hidden
            WriteLiteral("\r\n    <div class=\"form-group parameter-main-wrapper\">\r\n");
#line 46 "/Views/Tasks/Parameters/TimePicker.cshtml"
         // The label block shows when RenderingHidden is "false" or absent. An entry with any
         // other value, "true" included, leaves out the label, the optional marker, the refresh
         // button and the description.
         if (Model.Config.Any(x => x.Name.Equals("RenderingHidden") && x.Value == "false") || !Model.Config.Any(x => x.Name.Equals("RenderingHidden")))
        {

#line default
#line hidden
            WriteLiteral("            <div class=\"col-lg-12\">\r\n                <label class=\"control-label\">");
#line 48 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                        Write(Model.DisplayName);

#line default
#line hidden
            WriteLiteral("</label>\r\n\r\n");
#line 50 "/Views/Tasks/Parameters/TimePicker.cshtml"
                 // Optional parameters get the localized "Optional" text in parentheses after the
                 // label.
                 if (Model.IsOptional)
                {

#line default
#line hidden
            WriteLiteral("(");
#line 51 "/Views/Tasks/Parameters/TimePicker.cshtml"
                      Write(RALVIDOR.Flowster.Web.Resources.Tasks.Optional);

#line default
#line hidden
            WriteLiteral(")");
#line 51 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                    
                }

#line default
#line hidden
            WriteLiteral("\r\n                <button type=\"button\"");
            BeginWriteAttribute("id", " id=\"", 2935, "\"", 2955, 2);
            WriteAttributeValue("", 2940, "btn_", 2940, 4, true);
#line 52 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue("", 2944, Model.Id, 2944, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            // ViewData must hold "triggerOnEmpty", because ToString is called on it directly. Its
            // lowercased text, such as "true" or "false", is passed as a JavaScript literal to
            // triggerDependencyCheck.
            BeginWriteAttribute("onclick", " onclick=\"", 2956, "\"", 3048, 3);
            WriteAttributeValue("", 2966, "triggerDependencyCheck($(this),", 2966, 31, true);
            WriteAttributeValue(" ", 2997, ViewData["triggerOnEmpty"].ToString().ToLower(), 2998, 48, false);
            WriteAttributeValue("", 3046, ");", 3046, 2, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n            </div>\r\n            <div class=\"col-lg-12\">\r\n                ");
#line 54 "/Views/Tasks/Parameters/TimePicker.cshtml"
           // Html.Raw writes the description without encoding, so any markup it holds is rendered
           // as HTML.
           Write(Html.Raw(Model.Description));

#line default
#line hidden
            WriteLiteral("\r\n            </div>\r\n");
#line 56 "/Views/Tasks/Parameters/TimePicker.cshtml"
        }

#line default
#line hidden
            WriteLiteral("        <div");
            BeginWriteAttribute("class", " class=\"", 3304, "\"", 3390, 3);
            WriteAttributeValue("", 3312, "col-lg-12", 3312, 9, true);
            WriteAttributeValue(" ", 3321, "parameter-wrapper", 3322, 18, true);
#line 57 "/Views/Tasks/Parameters/TimePicker.cshtml"
// hasDependencies is added only when at least one other parameter depends on this one.
WriteAttributeValue(" ", 3339, Model.Dependents.Any() ? "hasDependencies" : "", 3340, 50, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n");
#line 59 "/Views/Tasks/Parameters/TimePicker.cshtml"
             // Starting value is the server's current local time, e.g. "14:05:09". The HH format
             // gives a 24-hour clock.
             var _defaultvalue = String.Format("{0}", DateTime.Now.ToString("HH:mm:ss"));
            // DefaultValue counts only when it is a non-blank string. A value of any other type is
            // treated as absent, because the cast through as yields null.
            if (!string.IsNullOrWhiteSpace(Model.DefaultValue as string))
            {
                _defaultvalue = Model.DefaultValue as string;
            }
            else
            {
                // SpecificTime is used only when DefaultValue is blank and the entry has a
                // non-blank value.
                var defaultSpecificTime = Model.Config.FirstOrDefault(x => x.Name.Equals("SpecificTime") && !string.IsNullOrWhiteSpace(x.Value));
                if (defaultSpecificTime != null)
                {
                    _defaultvalue = defaultSpecificTime.Value;
                }
            }
            // BlankTime is switched on by any non-blank value, not only "true".
            var blankTimeCheck = Model.Config.Any(x => x.Name.Equals("BlankTime") && !string.IsNullOrWhiteSpace(x.Value));
            // Lowercased before comparing, so "True" and "TRUE" also disable editing.
            var renderingDisabled = Model.Config.Any(x => x.Name.Equals("RenderingDisabled") && !string.IsNullOrWhiteSpace(x.Value) && x.Value.ToLower() == "true");

            // BlankTime overrides both SpecificTime and the current time, but never an explicit
            // DefaultValue. For example, DefaultValue null, SpecificTime "08:30:00" and BlankTime
            // "1" give an empty field, while DefaultValue "09:00:00" stays as it is.
            if (blankTimeCheck == true && string.IsNullOrWhiteSpace(Model.DefaultValue as string))
            {
                _defaultvalue = "";
            }

#line default
#line hidden
            WriteLiteral("\r\n");
#line 80 "/Views/Tasks/Parameters/TimePicker.cshtml"
             // This test matches renderingHidden exactly. The value is then carried in a hidden
             // read-only text input with no picker script.
             if (Model.Config.Any(x => x.Name.Equals("RenderingHidden") && x.Value == "true"))
            {

#line default
#line hidden
            WriteLiteral("                <input readonly");
            BeginWriteAttribute("class", " class=\"", 4655, "\"", 4826, 6);
            WriteAttributeValue("", 4663, "form-control", 4663, 12, true);
            WriteAttributeValue(" ", 4675, "thevalue", 4676, 9, true);
            WriteAttributeValue(" ", 4684, "regex_", 4685, 7, true);
#line 82 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue("", 4691, Model.Name, 4691, 11, false);

#line default
#line hidden
#line 82 "/Views/Tasks/Parameters/TimePicker.cshtml"
// renderingHidden is always true inside this branch, so the hidden input always carries the
// ignoreValidation class.
WriteAttributeValue(" ", 4702, renderingHidden? "ignoreValidation" : "", 4703, 55, false);
#line 83 "/Views/Tasks/Parameters/TimePicker.cshtml"
// Non-optional parameters get the required class on both input variants.
WriteAttributeValue(" ", 4758, Model.IsOptional? "" : "required", 4759, 67, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" type=\"text\" data-id=\"");
#line 83 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                                                                                                                             Write(Model.Id);

#line default
#line hidden
            WriteLiteral("\" data-pgid=\"");
#line 83 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                                                                                                                                              Write(Model.IdWfParameterGroup);

#line default
#line hidden
            WriteLiteral("\" data-dependson=\"");
#line 83 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                                                                                                                                                                                            // Keys of DependsOn are joined with commas, e.g.
                                                                                                                                                                                                                            // keys 3 and 7 give "3,7". An empty collection gives
                                                                                                                                                                                                                            // an empty attribute.
                                                                                                                                                                                                                            Write(string.Join(",",Model.DependsOn.Select(x => $"{x.Key.ToString()}").ToArray()));

#line default
#line hidden
            WriteLiteral("\" data-dependencies=\"");
#line 83 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                                                                                                                                                                                                                                                                                       // Keys of Dependents are joined as integers, e.g.
                                                                                                                                                                                                                                                                                                                       // "4,9". These are the parameters this input's value
                                                                                                                                                                                                                                                                                                                       // feeds into.
                                                                                                                                                                                                                                                                                                                       Write(string.Join<int>(",",Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            WriteLiteral("\" style=\"display:none\"");
            // The hidden variant uses the id prefix "sys", while the visible picker uses "tp", so
            // page script can tell the two apart by id.
            BeginWriteAttribute("id", " id=\"", 5110, "\"", 5129, 2);
            WriteAttributeValue("", 5115, "sys", 5115, 3, true);
#line 83 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue("", 5118, Model.Id, 5118, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 5130, "\"", 5148, 1);
#line 83 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue("", 5137, Model.Name, 5137, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 5149, "\"", 5231, 3);
            WriteAttributeValue("", 5158, "CheckDependencies(this,", 5158, 23, true);
            WriteAttributeValue(" ", 5181, ViewData["triggerOnEmpty"].ToString().ToLower(), 5182, 48, false);
            WriteAttributeValue("", 5230, ")", 5230, 1, true);
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 5232, "\"", 5250, 1);
#line 83 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue("", 5240, _defaultvalue, 5240, 10, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" />\r\n");
#line 84 "/Views/Tasks/Parameters/TimePicker.cshtml"
            }
            else
            {

#line default
#line hidden
            // Visible picker branch. The tp<Id> id here is the one the per-parameter script below
            // selects.
            WriteLiteral("                <input type=\"text\"");
            BeginWriteAttribute("id", " id=\"", 5338, "\"", 5356, 2);
            WriteAttributeValue("", 5343, "tp", 5343, 2, true);
#line 86 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue("", 5345, Model.Id, 5345, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" ");
#line 86 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                    // When RenderingDisabled is set, the input is readonly and,
                                    // further down, no picker script is emitted.
                                    Write(renderingDisabled ? "readonly" : "");

#line default
#line hidden
            WriteLiteral(" data-format=\"HH:mm:ss\"");
            BeginWriteAttribute("onblur", " onblur=\"", 5412, "\"", 5494, 3);
            WriteAttributeValue("", 5421, "CheckDependencies(this,", 5421, 23, true);
            WriteAttributeValue(" ", 5444, ViewData["triggerOnEmpty"].ToString().ToLower(), 5445, 48, false);
            WriteAttributeValue("", 5493, ")", 5493, 1, true);
            EndWriteAttribute();
            WriteLiteral(" data-id=\"");
#line 86 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                                                                                                     Write(Model.Id);

#line default
#line hidden
            WriteLiteral("\" data-pgid=\"");
#line 86 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                                                                                                                               Write(Model.IdWfParameterGroup);

#line default
#line hidden
            WriteLiteral("\"");
            BeginWriteAttribute("class", " class=\"", 5553, "\"", 5650, 5);
            WriteAttributeValue("", 5561, "form-control", 5561, 12, true);
            WriteAttributeValue(" ", 5573, "thevalue", 5574, 9, true);
            WriteAttributeValue(" ", 5582, "regex_", 5583, 7, true);
#line 86 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue("", 5589, Model.Name, 5589, 13, false);

#line default
#line hidden
#line 86 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue(" ", 5602, Model.IsOptional? "" : "required", 5603, 47, false);

#line default
#line hidden
            EndWriteAttribute();
            // data-template gives the HH : mm : ss layout of the picker fields. data-format states
            // that the value is stored as HH:mm:ss, matching the server-side default.
            WriteLiteral(" data-template=\"HH : mm : ss\" data-dependson=\"");
#line 86 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                                                                                                                                                                                                                   Write(string.Join(",",Model.DependsOn.Select(x => $"{x.Key.ToString()}").ToArray()));

#line default
#line hidden
            WriteLiteral("\" data-dependencies=\"");
#line 86 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                                                                                                                                                                                                                                                                                                                    Write(string.Join<int>(",",Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            WriteLiteral("\"");
            BeginWriteAttribute("name", " name=\"", 5872, "\"", 5892, 1);
#line 86 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue("", 5879, Model.Name, 5879, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 5893, "\"", 5911, 1);
#line 86 "/Views/Tasks/Parameters/TimePicker.cshtml"
WriteAttributeValue("", 5901, _defaultvalue, 5901, 10, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n");
#line 87 "/Views/Tasks/Parameters/TimePicker.cshtml"
                 // The per-parameter script is emitted only for editable pickers, so disabled ones
                 // never get combodate or change tracking.
                 if (!renderingDisabled)
                {

#line default
#line hidden
            WriteLiteral("                    <script>\r\n                        function triggerDependency");
#line 89 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
            // The function name carries the parameter id, e.g. triggerDependency42, so several
            // time pickers on one page do not collide.
            WriteLiteral("()\r\n                        {\r\n                            //trigger the dependency\r\n                            if($(\'#tp");
#line 92 "/Views/Tasks/Parameters/TimePicker.cshtml"
                              Write(Model.Id);

#line default
#line hidden
            // An empty or whitespace-only value skips the dependency check. Otherwise
            // CheckDependencies gets the element matched by id tp<Id> and class thevalue.
            WriteLiteral("\').val().trim()!=\"\")\r\n                             {\r\n                              try{\r\n                                 CheckDependencies($(\'#tp");
#line 95 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
            WriteLiteral(".thevalue\'), ");
#line 95 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                                                                Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
            // Errors thrown by CheckDependencies are caught and ignored. On ready, the check runs
            // once for the starting value before the picker is attached.
            WriteLiteral(")\r\n                               }catch(jsException)\r\n                               {\r\n                               }\r\n                            }\r\n                        }\r\n                        $(function () {\r\n                            triggerDependency");
#line 100 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
            WriteLiteral("();\r\n                            $(\'#tp");
#line 101 "/Views/Tasks/Parameters/TimePicker.cshtml"
                              Write(Model.Id);

#line default
#line hidden
            // minuteStep 1 makes every minute selectable. The change handler re-runs the
            // dependency check each time the value changes.
            WriteLiteral("\').combodate({ minuteStep: 1 });\r\n                            $(\'#tp");
#line 102 "/Views/Tasks/Parameters/TimePicker.cshtml"
                              Write(Model.Id);

#line default
#line hidden
            WriteLiteral("\').change(function(){\r\n                              triggerDependency");
#line 103 "/Views/Tasks/Parameters/TimePicker.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
            WriteLiteral("();\r\n                            });\r\n                        });\r\n                    </script>\r\n");
#line 106 "/Views/Tasks/Parameters/TimePicker.cshtml"
                }
            }

#line default
#line hidden
            // Closes the parameter wrapper, the form group and the list item opened above. Every
            // branch ends here.
            WriteLiteral("        </div>\r\n    </div>\r\n</li>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
