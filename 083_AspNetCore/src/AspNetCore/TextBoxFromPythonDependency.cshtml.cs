/*
 * Renders the form control for one workflow parameter, either as a single-line text input or as a
 * textarea, and picks the shape from the entries in Model.Config. A Config entry named ReadOnly
 * with value true gives a read-only input. Otherwise, PYRows above 1 gives a textarea with that
 * many rows, PYMultipleValues gives an auto-height textarea, and all other cases give a plain
 * input. A non-empty TextLength entry adds a maxlength attribute in every branch. Each branch
 * writes the same data-id, data-pgid, data-dependencies and data-dependson attributes, plus an
 * onblur call to CheckDependencies, so page script can find the parameters linked to this one.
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
    using RALVIDOR.Flowster.Web.Helpers;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using Web.Services;
    using Microsoft.Extensions.Localization;
    using RALVIDOR.Flowster.Web.Models;
    using System.Runtime.CompilerServices;
    using Microsoft.AspNetCore.Html;
    
    /// <summary>
    /// Each attribute pairs a view path with the SHA-256 checksum of that view's source text, so
    /// the hosting layer can tell which view text this class renders.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"80c64777b134f6dd9630fbbff5655fdfa1af4f638f5a73904f77bae1818de159", @"/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_TextBox_TextBoxFromPythonDependency : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole control in a single pass over the response writer, in strict document
        /// order: the opening tag, then its attributes, then any body and closing tag. The method
        /// never awaits, so it finishes synchronously. The injected helper properties and Model
        /// must be set before it runs.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            BeginContext(114, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(146, 2, true);
            WriteLiteral("\r\n");
            EndContext();
    
            // The flag only controls whether the maxlength attribute is written. It becomes true
            // exactly when TextLength holds a non-empty value.
            var triggerOnEmptyForRequired = false;
            var maxlengthValue = 0;
            // FirstOrDefault takes the first entry named TextLength, so a later duplicate entry is
            // ignored. A missing entry leaves the default values of false and 0.
            var maxlength = Model.Config.FirstOrDefault(o => o.Name == "TextLength");
            if (maxlength != null && !string.IsNullOrEmpty(maxlength.Value))
            {
                triggerOnEmptyForRequired = true;
                // int.Parse throws FormatException on non-integer text, so a value such as "abc"
                // stops the page from rendering. A value of "50" later produces maxlength = "50".
                maxlengthValue = int.Parse(maxlength.Value);
            }
           
        // The text is written HTML-encoded into either the value attribute or the textarea body,
        // depending on the branch.
        var value = Model.Value;
        // The comparison lowercases the Value, so "True" and "TRUE" both match. A null Value fails
        // the match through the null-conditional operator. The match on the entry name is exact
        // and case-sensitive.
        if (Model.Config.Any(x => x.Name.Equals("ReadOnly") && x.Value?.ToLower() == "true"))
        {

            // This read-only branch adds no required class and no rows. It writes a self-closing
            // input.
            BeginContext(611, 46, true);
            WriteLiteral("        <input type=\"text\" readonly=\"readonly\"");
            EndContext();
            // The class list becomes "form-control thevalue regex_" with the parameter name
            // appended and no space before it. For a parameter named Age the result is
            // "form-control thevalue regex_Age". The trailing 4 is the count of parts that follow.
            BeginWriteAttribute("class", " class=\"", 657, "\"", 704, 4);
            WriteAttributeValue("", 665, "form-control", 665, 12, true);
            WriteAttributeValue(" ", 677, "thevalue", 678, 9, true);
            WriteAttributeValue(" ", 686, "regex_", 687, 7, true);
            WriteAttributeValue("", 693, Model.Name, 693, 11, false);
            EndWriteAttribute();
            // The name attribute carries Model.Name, so the submitted form field uses the
            // parameter name as its key.
            BeginWriteAttribute("name", " name=\"", 705, "\"", 723, 1);
#line 132 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
WriteAttributeValue("", 712, Model.Name, 712, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 724, "\"", 738, 1);
#line 132 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
WriteAttributeValue("", 732, value, 732, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(739, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 132 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
             // The flag is checked while the tag is still open, so the maxlength attribute lands
             // inside the input tag before the data attributes.
             if (triggerOnEmptyForRequired)
            {

#line default
#line hidden
            BeginContext(769, 14, true);
            // The output carries spaces around the equals sign, giving maxlength = "50" for a
            // length of 50. HTML allows whitespace there.
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(784, 10, false);
#line 134 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
Write(maxlengthValue);

#line default
#line hidden
            EndContext();
            BeginContext(794, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 135 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                         
            }

#line default
#line hidden
            // data-id and data-pgid take Model.Id and Model.IdWfParameterGroup as written by
            // Write, which HTML-encodes the text.
            BeginContext(804, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(815, 8, false);
#line 137 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(823, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(837, 24, false);
#line 137 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                        Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(861, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(883, 53, false);
#line 137 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                                                                         // Joins the keys of Model.Dependents with commas.
                                                                                         // Keys 4 and 9 give "4,9", and an empty collection
                                                                                         // gives an empty attribute.
                                                                                         Write(string.Join(",",Model.Dependents.Select(x=>x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(936, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(955, 102, false);
#line 137 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                                                                                                                                           // In this branch the DependsOn keys are joined with
                                                                                                                                                           // " ," and not ",". Keys 3 and 7 therefore give "3
                                                                                                                                                           // ,7", while the other branches give "3,7".
                                                                                                                                                           Write(string.Join(" ,",Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(1057, 1, true);
            WriteLiteral("\"");
            EndContext();
            // The onblur handler is assembled from three parts: the literal
            // "CheckDependencies(this,", a space with the flag, and a closing parenthesis.
            BeginWriteAttribute("onblur", " onblur=\"", 1058, "\"", 1140, 3);
            WriteAttributeValue("", 1067, "CheckDependencies(this,", 1067, 23, true);
            // ViewData["triggerOnEmpty"] must be set by the caller, because calling ToString on a
            // missing entry throws NullReferenceException. A bool true becomes "True", and ToLower
            // turns it into the JavaScript literal true, giving CheckDependencies(this, true).
            WriteAttributeValue(" ", 1090, ViewData["triggerOnEmpty"].ToString().ToLower(), 1091, 48, false);
            WriteAttributeValue("", 1139, ")", 1139, 1, true);
            EndWriteAttribute();
            BeginContext(1141, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();

        }
        else
        {
            // isMultiLine records whether the PYRows textarea was written. Code below reads it so
            // that a second control is not written.
            bool isMultiLine = false;
            // The first entry named PYRows sets the textarea height. A missing entry leaves
            // isMultiLine false and leads to the input or auto-height branch.
            var PYRows = Model.Config.FirstOrDefault(a => a.Name == "PYRows");
            // The setting counts as on only when the config value, lowercased, equals "true". How
            // the false argument is used is up to ParameterHelper.
            bool PYIsMultipleValues = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(Model, "PYMultipleValues", false).ToLower() ==
                                      "true";
            if (PYRows != null)
            {
                // An empty PYRows value skips the parse and falls through to the single-line
                // input. A null value passes this check and reaches int.Parse, which throws.
                if (PYRows.Value != "")
                {
                    int rows = int.Parse(PYRows.Value);
                    // Only a row count above 1 produces a textarea. A value of "1" or "0" leaves
                    // isMultiLine false, and the plain input is written instead. A value of "4"
                    // writes <textarea rows="4">.
                    if (rows > 1)
                    {
                        isMultiLine = true;
            BeginContext(1631, 29, true);
            WriteLiteral("                    <textarea");
            EndContext();
            BeginWriteAttribute("rows", " rows=\"", 1660, "\"", 1680, 1);
#line 168 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
WriteAttributeValue("", 1667, rows, 1667, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            // Unlike the read-only branch, this class list carries a fifth, conditional part that
            // adds "required" for non-optional parameters.
            BeginWriteAttribute("class", " class=\"", 1681, "\"", 1817, 5);
            WriteAttributeValue("", 1689, "form-control", 1689, 12, true);
            WriteAttributeValue(" ", 1701, "thevalue", 1702, 9, true);
            WriteAttributeValue(" ", 1710, "regex_", 1711, 7, true);
            WriteAttributeValue("", 1717, Model.Name, 1717, 11, false);
            // The lambda temporarily redirects output into the attribute value. PushWriter and
            // PopWriter must stay paired, because without PopWriter the rest of the page would
            // keep writing into the class attribute. The result is "form-control thevalue
            // regex_Age required" when Model.IsOptional is false.
            WriteAttributeValue(" ", 1728, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                if (!Model.IsOptional)
                {
                    BeginContext(1801, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                PopWriter();
            }
            ), 1729, 88, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 1818, "\"", 1836, 1);
#line 169 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
WriteAttributeValue("", 1825, Model.Name, 1825, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1837, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 170 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
             // The maxlength, data and onblur attributes follow the same order as in the read-only
             // branch, but the DependsOn keys are joined with a plain comma.
             if (triggerOnEmptyForRequired)
            {

#line default
#line hidden
            BeginContext(1867, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(1882, 10, false);
#line 172 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
Write(maxlengthValue);

#line default
#line hidden
            EndContext();
            BeginContext(1892, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 173 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                         
            }

#line default
#line hidden
            BeginContext(1902, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(1913, 8, false);
#line 175 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1921, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(1935, 24, false);
#line 175 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                        Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(1959, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(1981, 53, false);
#line 175 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                                                                         Write(string.Join(",",Model.Dependents.Select(x=>x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(2034, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2053, 101, false);
#line 175 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                                                                                                                                           Write(string.Join(",",Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2154, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("onblur", " onblur=\"", 2155, "\"", 2237, 3);
            WriteAttributeValue("", 2164, "CheckDependencies(this,", 2164, 23, true);
            WriteAttributeValue(" ", 2187, ViewData["triggerOnEmpty"].ToString().ToLower(), 2188, 48, false);
            WriteAttributeValue("", 2236, ")", 2236, 1, true);
            EndWriteAttribute();
            BeginContext(2238, 1, true);
            // The opening tag is closed with ">" and not "/>", because the textarea carries its
            // text as body content.
            WriteLiteral(">");
            EndContext();
            BeginContext(2240, 5, false);
#line 175 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                                                                                                                                                                        // The text between the tags is what the textarea
                                                                                                                                                                                        // shows, written HTML-encoded.
                                                                                                                                                                                        Write(value);

#line default
#line hidden
            EndContext();
            BeginContext(2245, 13, true);
            // After the closing tag, isMultiLine is already true, so the checks below write
            // nothing more for this parameter.
            WriteLiteral("</textarea>\r\n");
            EndContext();
#line 176 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                    }
                }
            }

            // A single-line input is written when neither the PYRows textarea was written nor
            // PYMultipleValues is on. This covers a missing PYRows, an empty PYRows, and a row
            // count of 1 or less.
            if (!isMultiLine && !PYIsMultipleValues)
            {

#line default
#line hidden
            BeginContext(2381, 30, true);
            // Apart from its leading indentation and the conditional required class, this input
            // matches the read-only one, without the readonly attribute.
            WriteLiteral("            <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 2411, "\"", 2539, 5);
            WriteAttributeValue("", 2419, "form-control", 2419, 12, true);
            WriteAttributeValue(" ", 2431, "thevalue", 2432, 9, true);
            WriteAttributeValue(" ", 2440, "regex_", 2441, 7, true);
            WriteAttributeValue("", 2447, Model.Name, 2447, 11, false);
            WriteAttributeValue(" ", 2458, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                if (!Model.IsOptional)
                {
                    BeginContext(2523, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                PopWriter();
            }
            ), 2459, 80, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 2540, "\"", 2558, 1);
#line 180 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
WriteAttributeValue("", 2547, Model.Name, 2547, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 2559, "\"", 2573, 1);
#line 180 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
WriteAttributeValue("", 2567, value, 2567, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2574, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 181 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
             if (triggerOnEmptyForRequired)
            {

#line default
#line hidden
            BeginContext(2604, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(2619, 10, false);
#line 183 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
Write(maxlengthValue);

#line default
#line hidden
            EndContext();
            BeginContext(2629, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 184 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                         
            }

#line default
#line hidden
            BeginContext(2639, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(2650, 8, false);
#line 186 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2658, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(2672, 24, false);
#line 186 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                        Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(2696, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(2718, 53, false);
#line 186 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                                                                         Write(string.Join(",",Model.Dependents.Select(x=>x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(2771, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2790, 101, false);
#line 186 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                                                                                                                                           Write(string.Join(",",Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2891, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("onblur", " onblur=\"", 2892, "\"", 2974, 3);
            WriteAttributeValue("", 2901, "CheckDependencies(this,", 2901, 23, true);
            WriteAttributeValue(" ", 2924, ViewData["triggerOnEmpty"].ToString().ToLower(), 2925, 48, false);
            WriteAttributeValue("", 2973, ")", 2973, 1, true);
            EndWriteAttribute();
            BeginContext(2975, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
            }
            else if (PYIsMultipleValues && !isMultiLine)
            {

#line default
#line hidden
            BeginContext(3081, 65, true);
            // This branch runs when PYMultipleValues is on and no PYRows textarea was written. If
            // both PYRows above 1 and PYMultipleValues apply, only the rows textarea appears.
            // onchange calls resizeTextAreaHeight, so the box grows with its content.
            WriteLiteral("\r\n                <textarea onchange=\"resizeTextAreaHeight(this)\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 3146, "\"", 3337, 6);
            WriteAttributeValue("", 3154, "form-control", 3154, 12, true);
            // The extra autoheight class sets this textarea apart from the PYRows one. The class
            // list has six parts, with required again added only for non-optional parameters.
            WriteAttributeValue(" ", 3166, "autoheight", 3167, 11, true);
            WriteAttributeValue(" ", 3177, "thevalue", 3178, 9, true);
            WriteAttributeValue(" ", 3186, "regex_", 3187, 7, true);
            WriteAttributeValue("", 3193, Model.Name, 3193, 11, false);
            WriteAttributeValue(" ", 3204, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                if (!Model.IsOptional)
                {
                    BeginContext(3321, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                PopWriter();
            }
            ), 3205, 132, false);
            EndWriteAttribute();
            BeginContext(3338, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 201 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
             if (triggerOnEmptyForRequired)
            {

#line default
#line hidden
            BeginContext(3368, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(3383, 10, false);
#line 203 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
Write(maxlengthValue);

#line default
#line hidden
            EndContext();
            BeginContext(3393, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 204 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                         
            }

#line default
#line hidden
            BeginContext(3403, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(3414, 8, false);
#line 206 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3422, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(3436, 24, false);
#line 206 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                        Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            // Here data-dependson is written before data-dependencies, and name and value come
            // after the data attributes. The attribute values are the same as in the input branch.
            BeginContext(3460, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(3479, 101, false);
#line 206 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                                                                                                                                           Write(string.Join(",",Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(3580, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(3602, 53, false);
#line 206 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                                                                                                                                                                                                        Write(string.Join(",",Model.Dependents.Select(x=>x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(3655, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 3656, "\"", 3674, 1);
#line 206 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
WriteAttributeValue("", 3663, Model.Name, 3663, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            // The value attribute is written on the textarea as well, but what the browser shows
            // comes from the body text written after ">".
            BeginWriteAttribute("value", " value=\"", 3675, "\"", 3689, 1);
#line 206 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
WriteAttributeValue("", 3683, value, 3683, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 3690, "\"", 3772, 3);
            WriteAttributeValue("", 3699, "CheckDependencies(this,", 3699, 23, true);
            WriteAttributeValue(" ", 3722, ViewData["triggerOnEmpty"].ToString().ToLower(), 3723, 48, false);
            WriteAttributeValue("", 3771, ")", 3771, 1, true);
            EndWriteAttribute();
            BeginContext(3773, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(3775, 5, false);
#line 206 "/Views/Tasks/Dependencies/TextBox/TextBoxFromPythonDependency.cshtml"
                                                                                                                                                                                                                                                                                          Write(value);

#line default
#line hidden
            EndContext();
            // The closing tag ends this branch. The literal includes a line break followed by
            // trailing indentation.
            BeginContext(3780, 29, true);
            WriteLiteral("</textarea>\r\n                ");
            EndContext();
            }
        }

#line default
#line hidden
        }
        #pragma warning restore 1998
        /// <summary>
        /// These helper properties are marked for injection and are filled in by the view
        /// activation before ExecuteAsync runs. Only Model and ViewData are read in this view.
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
        public IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
