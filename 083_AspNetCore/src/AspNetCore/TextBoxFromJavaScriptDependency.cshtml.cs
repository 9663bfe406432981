/*
 * Renders one workflow parameter as an HTML text control: a read-only input, a multi-row textarea,
 * a plain text input or an auto-height textarea, chosen from the parameter's Config entries.
 * ExecuteAsync first reads TextLength into a maxlength, then branches on ReadOnly, JSRows and
 * JSMultipleValues in that order. Every variant writes the same class tokens, data-id, data-pgid,
 * data-dependencies and data-dependson attributes and an onblur call to CheckDependencies, so
 * client script can find each control and its dependency links. ViewData["triggerOnEmpty"] must be
 * set before rendering, because every branch calls ToString on it.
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
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    using RALVIDOR.Flowster.Web.Helpers;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using System.Text.Encodings.Web;
#line 1 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"

#line default
#line hidden
#line 2 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;

#line default
#line hidden
#line 3 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
#line 4 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"

#line default
#line hidden
#line 5 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;

#line default
#line hidden
#line 6 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"

#line default
#line hidden
#line 7 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"

#line default
#line hidden
#line 8 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"

#line default
#line hidden
    /// <summary>
    /// Each attribute ties the class to a SHA-256 checksum of one Razor source file, the shared
    /// _ViewImports and this view, so the runtime can tell whether the sources have changed since
    /// this class was built.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"9d7860f41b3cf114d816b60baa8acf0fcfe320ceeae6ad361e4a64ce0a032c54", @"/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml")]
    public class Views_Tasks_Dependencies_TextBox_TextBoxFromJavaScriptDependency : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole control in a single pass, and the order of writes is the order of the
        /// HTML. The 1998 warning is suppressed because the method is async but never awaits.
        /// BeginContext/EndContext pairs only mark source spans for diagnostics and do not change
        /// the HTML that is produced.
        /// </summary>
        public async override Task ExecuteAsync()
        {
            BeginContext(114, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(146, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 10 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
  
    bool multiple = false;
    int maxLength = 0;
    // A TextLength entry with a non-empty value turns on the maxlength attribute in every branch.
    // For example, Value "50" makes multiple true and maxLength 50, so each control gets maxlength
    // = "50". A non-numeric value makes int.Parse throw a FormatException, and rendering stops.
    var param = Model.Config.Where(o => o.Name == "TextLength").FirstOrDefault();
    if (param != null && !String.IsNullOrEmpty(param.Value))
    {
        multiple = true;
        maxLength = int.Parse(param.Value);
    }
    // This value is written into the value attribute of the inputs and between the tags of the
    // textareas. Write and WriteAttributeValue HTML-encode it.
    var value = Model.Value;

    // Matches a ReadOnly entry whose value is "true" in any letter case. A null Value is handled
    // by ?. and simply does not match. A match selects the read-only input, and the JSRows and
    // JSMultipleValues entries are then never read.
    var jsMultipleParam = Model.Config.Where(x => x.Name.Equals("ReadOnly") && x.Value?.ToLower() == "true").FirstOrDefault();
    if (jsMultipleParam != null)
    {

#line default
#line hidden
            BeginContext(611, 46, true);
            // The read-only input has no "required" class token even when the parameter is not
            // optional. The other three variants all add that token.
            WriteLiteral("        <input type=\"text\" readonly=\"readonly\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 657, "\"", 704, 4);
            WriteAttributeValue("", 665, "form-control", 665, 12, true);
            WriteAttributeValue(" ", 677, "thevalue", 678, 9, true);
            WriteAttributeValue(" ", 686, "regex_", 687, 7, true);
            // The parameter name is appended directly after "regex_" with no space, so a parameter
            // named Email gets the class token regex_Email.
            WriteAttributeValue("", 693, Model.Name, 693, 11, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 705, "\"", 723, 1);
            WriteAttributeValue("", 712, Model.Name, 712, 11, false);
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 724, "\"", 738, 1);
            WriteAttributeValue("", 732, value, 732, 6, false);
            EndWriteAttribute();
            BeginContext(739, 1, true);
            WriteLiteral(" ");
            EndContext();
#line 24 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
             // Only the maxlength attribute depends on TextLength. Without that entry the
             // attribute is omitted entirely.
             if (multiple)
             {

#line default
#line hidden
            BeginContext(768, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(783, 10, false);
            Write(maxLength);
            EndContext();
            BeginContext(793, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 26 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
             }

#line default
#line hidden
            BeginContext(803, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(814, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(822, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(836, 24, false);
            Write(Model.IdWfParameterGroup);
            EndContext();
            BeginContext(860, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(882, 53, false);
            // Joins the keys of Dependents with commas. Keys 3 and 7 give data-dependencies="3,7",
            // and an empty Dependents gives an empty attribute.
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
            EndContext();
            BeginContext(935, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(954, 102, false);
            // In this branch the separator is " ," (space then comma), so keys 3 and 7 give "3
            // ,7". The other branches join with a plain "," and give "3,7".
            Write(string.Join(" ,", Model.DependsOn.Select(pair => String.Format("{0}", pair.Key.ToString())).ToArray()));
            EndContext();
            BeginContext(1056, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("onblur", " onblur=\"", 1057, "\"", 1139, 3);
            WriteAttributeValue("", 1066, "CheckDependencies(this,", 1066, 23, true);
            // Turns the ViewData entry into a JavaScript literal. A bool true stringifies to
            // "True" and is lowercased to "true", so the handler becomes CheckDependencies(this,
            // true). A missing entry makes ToString throw.
            WriteAttributeValue(" ", 1089, ViewData["triggerOnEmpty"].ToString().ToLower(), 1090, 48, false);
            WriteAttributeValue("", 1138, ")", 1138, 1, true);
            EndWriteAttribute();
            BeginContext(1140, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
#line 30 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
    }
    else
    {
        // Set only when a multi-row textarea has been written. It then stops the plain input from
        // also being written below.
        bool multipleRow = false;

        // JSRows picks the first Config entry with that name. Its value is read as a row count.
        WfParameterConfigDto JSRows = Model.Config.Where(a => a.Name == "JSRows").FirstOrDefault();
        // JSMultipleValues is read through ParameterHelper with false as the fallback. The result
        // counts as set only if it lowercases to "true".
        bool multivalue = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(Model, "JSMultipleValues", false).ToLower() == "true";

#line default
#line hidden
#line 35 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
         if (JSRows != null)
         {
             // An empty value skips the row count, so no textarea is written here and control
             // falls through to the input or multivalue branch.
             if (JSRows.Value != "")
             {
                 // Only a count above 1 produces a textarea. For example, "4" writes rows="4",
                 // while "1" or "0" leaves multipleRow false, and the parameter renders as a
                 // single-line input unless multivalue is set.
                 var rows = int.Parse(JSRows.Value);
                 if (rows > 1)
                 {
                     multipleRow = true;

#line default
#line hidden
            BeginContext(1628, 29, true);
            WriteLiteral("                    <textarea");
            EndContext();
            BeginWriteAttribute("rows", " rows=\"", 1657, "\"", 1677, 1);
            WriteAttributeValue("", 1664, rows, 1664, 13, false);
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 1678, "\"", 1814, 5);
            WriteAttributeValue("", 1686, "form-control", 1686, 12, true);
            WriteAttributeValue(" ", 1698, "thevalue", 1699, 9, true);
            WriteAttributeValue(" ", 1707, "regex_", 1708, 7, true);
            WriteAttributeValue("", 1714, Model.Name, 1714, 11, false);
            // The class attribute builds its last token through a delegate. PushWriter redirects
            // output into the attribute's writer so that the conditional "required" lands inside
            // the class value, and PopWriter restores the page writer afterwards.
            WriteAttributeValue(" ", 1725, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                // Non-optional parameters get the class token "required". Optional ones get
                // nothing in that slot.
                if (!Model.IsOptional)
                {
                    BeginContext(1798, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                PopWriter();
            }
            ), 1726, 88, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 1815, "\"", 1833, 1);
            WriteAttributeValue("", 1822, Model.Name, 1822, 11, false);
            EndWriteAttribute();
            BeginContext(1834, 1, true);
            WriteLiteral(" ");
            EndContext();
#line 52 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
                       if (multiple)
                       {

#line default
#line hidden
            BeginContext(1863, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(1878, 10, false);
            Write(maxLength);
            EndContext();
            BeginContext(1888, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 54 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
                       }

#line default
#line hidden
            BeginContext(1898, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(1909, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1917, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(1931, 24, false);
            Write(Model.IdWfParameterGroup);
            EndContext();
            BeginContext(1955, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(1977, 53, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
            EndContext();
            BeginContext(2030, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2049, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(pair => String.Format("{0}", pair.Key.ToString())).ToArray()));
            EndContext();
            BeginContext(2150, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("onblur", " onblur=\"", 2151, "\"", 2233, 3);
            WriteAttributeValue("", 2160, "CheckDependencies(this,", 2160, 23, true);
            WriteAttributeValue(" ", 2183, ViewData["triggerOnEmpty"].ToString().ToLower(), 2184, 48, false);
            WriteAttributeValue("", 2232, ")", 2232, 1, true);
            EndWriteAttribute();
            BeginContext(2234, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(2236, 5, false);
            // The textarea's text comes from its body rather than a value attribute, so the
            // current value is written between the opening and closing tags.
            Write(value);
            EndContext();
            BeginContext(2241, 13, true);
            WriteLiteral("</textarea>\r\n");
            EndContext();
#line 57 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
                 }
             }
         }

         // The plain text input is written only when no multi-row textarea was produced and
         // multivalue is off. When JSRows gives more than one row and multivalue is also set, this
         // test fails, the else-if below runs as well, and both textareas are written.
         if (!multipleRow && !multivalue)
         {

#line default
#line hidden
            BeginContext(2377, 30, true);
            WriteLiteral("            <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 2407, "\"", 2535, 5);
            WriteAttributeValue("", 2415, "form-control", 2415, 12, true);
            WriteAttributeValue(" ", 2427, "thevalue", 2428, 9, true);
            WriteAttributeValue(" ", 2436, "regex_", 2437, 7, true);
            WriteAttributeValue("", 2443, Model.Name, 2443, 11, false);
            WriteAttributeValue(" ", 2454, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                if (!Model.IsOptional)
                {
                    BeginContext(2519, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                PopWriter();
            }
            ), 2455, 80, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 2536, "\"", 2554, 1);
            WriteAttributeValue("", 2543, Model.Name, 2543, 11, false);
            EndWriteAttribute();
            // The single-line input carries the current value in its value attribute, HTML-encoded
            // like the other dynamic attribute values.
            BeginWriteAttribute("value", " value=\"", 2555, "\"", 2569, 1);
            WriteAttributeValue("", 2563, value, 2563, 6, false);
            EndWriteAttribute();
            BeginContext(2570, 1, true);
            WriteLiteral(" ");
            EndContext();
#line 76 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
              if (multiple)
              {

#line default
#line hidden
            BeginContext(2599, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(2614, 10, false);
            Write(maxLength);
            EndContext();
            BeginContext(2624, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 78 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
              }

#line default
#line hidden
            BeginContext(2634, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(2645, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2653, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(2667, 24, false);
            Write(Model.IdWfParameterGroup);
            EndContext();
            BeginContext(2691, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(2713, 53, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
            EndContext();
            BeginContext(2766, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2785, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(pair => String.Format("{0}", pair.Key.ToString())).ToArray()));
            EndContext();
            BeginContext(2886, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("onblur", " onblur=\"", 2887, "\"", 2969, 3);
            WriteAttributeValue("", 2896, "CheckDependencies(this,", 2896, 23, true);
            WriteAttributeValue(" ", 2919, ViewData["triggerOnEmpty"].ToString().ToLower(), 2920, 48, false);
            WriteAttributeValue("", 2968, ")", 2968, 1, true);
            EndWriteAttribute();
            BeginContext(2970, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
#line 82 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"

         }
         else if (multivalue)
         {

#line default
#line hidden
            BeginContext(3054, 65, true);
            // The multivalue textarea calls resizeTextAreaHeight on change and carries the extra
            // class autoheight. It has no rows attribute, so its starting height is not set here.
            WriteLiteral("\r\n                <textarea onchange=\"resizeTextAreaHeight(this)\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 3119, "\"", 3262, 6);
            WriteAttributeValue("", 3127, "form-control", 3127, 12, true);
            WriteAttributeValue(" ", 3139, "autoheight", 3140, 11, true);
            WriteAttributeValue(" ", 3150, "thevalue", 3151, 9, true);
            WriteAttributeValue(" ", 3159, "regex_", 3160, 7, true);
            WriteAttributeValue("", 3166, Model.Name, 3166, 11, false);
            WriteAttributeValue(" ", 3177, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                if (!Model.IsOptional)
                {
                    BeginContext(3246, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                PopWriter();
            }
            ), 3178, 84, false);
            EndWriteAttribute();
            BeginContext(3263, 1, true);
            WriteLiteral(" ");
            EndContext();
#line 95 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
             if (multiple)
             {

#line default
#line hidden
            BeginContext(3292, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(3307, 10, false);
            Write(maxLength);
            EndContext();
            BeginContext(3317, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 97 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"
             }

#line default
#line hidden
            BeginContext(3327, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(3338, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3346, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(3360, 24, false);
            Write(Model.IdWfParameterGroup);
            EndContext();
            BeginContext(3384, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(3403, 101, false);
            // This branch writes data-dependson before data-dependencies. The join matches the
            // other branches: comma-separated keys, with empty text when the collection is empty.
            Write(string.Join(",", Model.DependsOn.Select(pair => String.Format("{0}", pair.Key.ToString())).ToArray()));
            EndContext();
            BeginContext(3504, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(3526, 53, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
            EndContext();
            BeginContext(3579, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 3580, "\"", 3598, 1);
            WriteAttributeValue("", 3587, Model.Name, 3587, 11, false);
            EndWriteAttribute();
            // Unlike the other textarea, this one writes the value both as an attribute and as the
            // body text that follows the closing '>'.
            BeginWriteAttribute("value", " value=\"", 3599, "\"", 3613, 1);
            WriteAttributeValue("", 3607, value, 3607, 6, false);
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 3614, "\"", 3696, 3);
            WriteAttributeValue("", 3623, "CheckDependencies(this,", 3623, 23, true);
            WriteAttributeValue(" ", 3646, ViewData["triggerOnEmpty"].ToString().ToLower(), 3647, 48, false);
            WriteAttributeValue("", 3695, ")", 3695, 1, true);
            EndWriteAttribute();
            BeginContext(3697, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(3699, 5, false);
            Write(value);
            EndContext();
            BeginContext(3704, 31, true);
            WriteLiteral("</textarea>\r\n\r\n                ");
            EndContext();
#line 100 "/Views/Tasks/Dependencies/TextBox/TextBoxFromJavaScriptDependency.cshtml"

        }
    }

#line default
#line hidden
        }
        #pragma warning restore 1998
        /// <summary>
        /// The properties marked with RazorInject are filled by the view activator before
        /// ExecuteAsync runs. Their private setters keep page code from replacing them.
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
        /// The HTML helper is typed to WorkflowParameterDto, the same model type the page declares.
        /// ExecuteAsync reads Model directly and does not use this helper.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
