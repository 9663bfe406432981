/*
 * Renders the editor for one time-of-day workflow parameter as an HTML input, picking its starting
 * value from the parameter's default, its configuration entries or the current clock. ExecuteAsync
 * first works out that value and the BlankTime and RenderingDisabled flags. It then writes either
 * a hidden read-only input or a visible picker. Unless disabled, the picker is followed by an
 * inline script that sets up a combodate widget and dependency checks. Both inputs carry the
 * parameter id, group id, the keys it depends on and its dependents' keys as data attributes, and
 * call CheckDependencies on blur with the triggerOnEmpty view-data flag.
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
#line 1 "D:\Projects\FlowsterV5_12\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
#line 2 "D:\Projects\FlowsterV5_12\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
    /// <summary>
    /// Each attribute pairs a SHA-256 checksum with the path of a template this page is built from.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"242c11cf01e283685bd6ae1866c96a90285c04dcab0ee05f3154656596e16321", @"/Views/Tasks/Dependencies/TimePickerDependency.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_TimePickerDependency : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Expects Model, Model.Config, Model.DependsOn and Model.Dependents to be non-null, and
        /// ViewData to hold a non-null triggerOnEmpty entry, because each is dereferenced without a
        /// check.
        /// </summary>
        public override async Task ExecuteAsync()
        {
    // Fallback value is the server's local time in 24-hour form, so 2:05:09 pm becomes 14:05:09.
    var FormattedDate = DateTime.Now.ToString("HH:mm:ss");

    // The `as string` cast means a DefaultValue that is not a string is treated the same as a
    // blank one.
    if (!string.IsNullOrWhiteSpace(Model.DefaultValue as string))
    {
        FormattedDate = Model.DefaultValue as string;
    }
    else
    {
        // Takes the first SpecificTime entry with a non-blank value. The name match is
        // case-sensitive, and the value is used as-is without checking its format.
        var config = Model.Config.FirstOrDefault(x => x.Name.Equals("SpecificTime") && !string.IsNullOrWhiteSpace(x.Value));
        if (config != null)
        {
            FormattedDate = config.Value;
        }
    }

    // BlankTime counts as on whenever any entry with that name has any non-blank value, including
    // "false".
    var optionSelectBlank = Model.Config.Any(x => x.Name.Equals("BlankTime") && !string.IsNullOrWhiteSpace(x.Value));
    // Unlike BlankTime, RenderingDisabled needs the value "true" in any letter case, so "True"
    // also disables.
    var optionSelectDisabled = Model.Config.Any(x => x.Name.Equals("RenderingDisabled") && !string.IsNullOrWhiteSpace(x.Value) && x.Value.ToLower() == "true");

    // Gives the precedence DefaultValue, then BlankTime, then SpecificTime, then the clock. For
    // example, an empty default with SpecificTime "08:30:00" and BlankTime "1" yields an empty
    // value.
    if (optionSelectBlank && string.IsNullOrWhiteSpace(Model.DefaultValue as string))
    {
        FormattedDate = "";
    }

    // The hidden branch matches "true" exactly and case-sensitively, so "True" falls through to
    // the visible picker.
    if (Model.Config.Any(x => x.Name.Equals("RenderingHidden") && x.Value == "true"))
    {
            BeginContext(1002, 15, true);
            WriteLiteral("<input readonly");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 1017, "\"", 1132, 5);
            WriteAttributeValue("", 1025, "form-control", 1025, 12, true);
            WriteAttributeValue(" ", 1037, "thevalue", 1038, 9, true);
            WriteAttributeValue(" ", 1046, "regex_", 1047, 7, true);
            // The name is appended straight after "regex_" with no space, so Name "start" gives
            // the class regex_start.
            WriteAttributeValue("", 1053, Model.Name, 1053, 11, false);
            // Lets WriteHiddenRequiredClass add "required" to the class list when the parameter is
            // not optional.
            WriteAttributeValue(" ", 1064, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(WriteHiddenRequiredClass), 1065, 67, false);
            EndWriteAttribute();
            BeginContext(1133, 22, true);
            WriteLiteral(" type=\"text\" data-id=\"");
            EndContext();
            BeginContext(1156, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1164, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(1178, 24, false);
            Write(Model.IdWfParameterGroup);
            EndContext();
            BeginContext(1202, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(1221, 101, false);
            // Joins the DependsOn keys with commas, for example keys 3 and 7 give "3,7".
            // Dependents keys on the next write are joined the same way.
            Write(string.Join(",", Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()));
            EndContext();
            BeginContext(1322, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(1344, 50, false);
            Write(String.Join(",", Model.Dependents.Select(x => x.Key)));
            EndContext();
            BeginContext(1394, 22, true);
            WriteLiteral("\" style=\"display:none\"");
            EndContext();
            // The hidden input's id is "sys" plus the Id, not "tp" plus the Id, so the picker
            // script's selectors never target it.
            BeginWriteAttribute("id", " id=\"", 1416, "\"", 1435, 2);
            WriteAttributeValue("", 1421, "sys", 1421, 3, true);
            WriteAttributeValue("", 1424, Model.Id, 1424, 11, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 1436, "\"", 1454, 1);
            WriteAttributeValue("", 1443, Model.Name, 1443, 11, false);
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 1455, "\"", 1537, 3);
            WriteAttributeValue("", 1464, "CheckDependencies(this,", 1464, 23, true);
            // Lowercasing turns the .NET text "True" or "False" into a JavaScript boolean literal.
            WriteAttributeValue(" ", 1487, ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower(), 1488, 48, false);
            WriteAttributeValue("", 1536, ")", 1536, 1, true);
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 1538, "\"", 1556, 1);
            WriteAttributeValue("", 1546, FormattedDate, 1546, 10, false);
            EndWriteAttribute();
            BeginContext(1557, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
    }
    else
    {
            BeginContext(1610, 18, true);
            WriteLiteral("<input type=\"text\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 1628, "\"", 1646, 2);
            WriteAttributeValue("", 1633, "tp", 1633, 2, true);
            WriteAttributeValue("", 1635, Model.Id, 1635, 11, false);
            EndWriteAttribute();
            BeginContext(1647, 1, true);
            WriteLiteral(" ");
            EndContext();
            BeginContext(1650, 28, false);
            // Emits a bare readonly attribute when disabled. The widget script further down is
            // skipped in the same case.
            Write(optionSelectDisabled ? "readonly" : "");
            EndContext();
            BeginContext(1679, 23, true);
            // The format and the data-template attribute below describe how the combodate widget
            // parses and displays the value.
            WriteLiteral(" data-format=\"HH:mm:ss\"");
            EndContext();
            BeginWriteAttribute("onblur", " onblur=\"", 1702, "\"", 1784, 3);
            WriteAttributeValue("", 1711, "CheckDependencies(this,", 1711, 23, true);
            WriteAttributeValue(" ", 1734, ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower(), 1735, 48, false);
            WriteAttributeValue("", 1783, ")", 1783, 1, true);
            EndWriteAttribute();
            BeginContext(1785, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(1796, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1804, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(1818, 24, false);
            Write(Model.IdWfParameterGroup);
            EndContext();
            BeginContext(1842, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 1843, "\"", 1940, 5);
            WriteAttributeValue("", 1851, "form-control", 1851, 12, true);
            WriteAttributeValue(" ", 1863, "thevalue", 1864, 9, true);
            WriteAttributeValue(" ", 1872, "regex_", 1873, 7, true);
            WriteAttributeValue("", 1879, Model.Name, 1879, 13, false);
            // Lets WritePickerRequiredClass add "required" to the class list when the parameter is
            // not optional.
            WriteAttributeValue(" ", 1892, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(WritePickerRequiredClass), 1893, 47, false);
            EndWriteAttribute();
            BeginContext(1941, 46, true);
            WriteLiteral(" data-template=\"HH : mm : ss\" data-dependson=\"");
            EndContext();
            BeginContext(1988, 101, false);
            Write(string.Join(",", Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()));
            EndContext();
            BeginContext(2089, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(2111, 50, false);
            Write(String.Join(",", Model.Dependents.Select(x => x.Key)));
            EndContext();
            BeginContext(2161, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 2162, "\"", 2182, 1);
            WriteAttributeValue("", 2169, Model.Name, 2169, 13, false);
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 2183, "\"", 2201, 1);
            WriteAttributeValue("", 2191, FormattedDate, 2191, 10, false);
            EndWriteAttribute();
            BeginContext(2202, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
    // A disabled picker gets no script, so it stays a plain read-only text box with no widget and
    // no change handler.
    if (!optionSelectDisabled)
    {
            BeginContext(2266, 60, true);
            // The function name is suffixed with the Id so several pickers can share a page; Id 42
            // gives triggerDependency42.
            WriteLiteral("<script>\r\n                        function triggerDependency");
            EndContext();
            BeginContext(2328, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2337, 123, true);
            WriteLiteral("()\r\n                        {\r\n                            //trigger the dependency \r\n                            if($('#tp");
            EndContext();
            BeginContext(2462, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2471, 147, true);
            // Runs the check only for a non-blank value. The selector "#tp42.thevalue" finds the
            // input by id plus class, and any exception thrown by CheckDependencies is swallowed.
            WriteLiteral("').val().trim()!=\"\")\r\n                             {\r\n                              try{\r\n                                 CheckDependencies($('#tp");
            EndContext();
            BeginContext(2620, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2629, 13, true);
            WriteLiteral(".thevalue'), ");
            EndContext();
            BeginContext(2643, 47, false);
            Write(((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower());
            EndContext();
            BeginContext(2690, 268, true);
            // On DOM ready the check runs once with the initial value, before combodate wraps the
            // input. Each later change runs it again.
            WriteLiteral(")\r\n                               }catch(jsException)\r\n                               {\r\n                               }\r\n                            }\r\n                        }\r\n                        $(function () {\r\n                             triggerDependency");
            EndContext();
            BeginContext(2960, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2969, 40, true);
            WriteLiteral("();\r\n                             $('#tp");
            EndContext();
            BeginContext(3011, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3020, 69, true);
            WriteLiteral("').combodate({ minuteStep: 1 });\r\n                             $('#tp");
            EndContext();
            BeginContext(3091, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3100, 70, true);
            WriteLiteral("').change(function(){\r\n                              triggerDependency");
            EndContext();
            BeginContext(3172, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3181, 78, true);
            WriteLiteral("();\r\n                            });\r\n                        });\r\n</script>\r\n");
            EndContext();
    }
    }
        }

        /// <summary>
        /// PushWriter routes output into the class attribute's writer, and PopWriter must follow to
        /// restore the page's output. Between them, "required" is written only for a non-optional
        /// parameter.
        /// </summary>
        private async Task WriteHiddenRequiredClass(System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
            if (!Model.IsOptional)
            {
                BeginContext(1116, 8, true);
                WriteLiteral("required");
                EndContext();
            }
            PopWriter();
        }

        /// <summary>
        /// Same logic as WriteHiddenRequiredClass, used by the visible picker's class attribute.
        /// </summary>
        private async Task WritePickerRequiredClass(System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
            if (!Model.IsOptional)
            {
                BeginContext(1924, 8, true);
                WriteLiteral("required");
                EndContext();
            }
            PopWriter();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These helpers are filled in by property injection when the page is activated; their
        /// private setters keep page code from replacing them.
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
        public IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
