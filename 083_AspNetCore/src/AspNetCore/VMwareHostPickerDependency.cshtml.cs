/*
 * Renders the input fragment for one workflow parameter of type WorkflowParameterDto: a datacenter
 * drop-down, a hidden tree container and a hidden input that carries the posted value.
 * ExecuteAsync writes everything in one top-to-bottom pass, so the order of writes is the order of
 * the HTML. The select and the hidden input share the same data-id, data-pgid, data-dependencies
 * and data-dependson attributes. The option elements go through the shared tag-helper fields
 * declared at the bottom of the class, which are reused for each option in turn.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
#line 1 "C:\E4-Proj\E4SecureWebService\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#line 1 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
using System.Security.Principal;

#line default
#line hidden
#line 2 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
using System.Security.Claims;

#line default
#line hidden
#line 3 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"

#line default
#line hidden
#line 4 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"

#line default
#line hidden
#pragma warning restore 1591

    /// <summary>
    /// Each attribute pairs a view path with the SHA-256 of that file's contents, so the hosting
    /// layer can tell whether the view or its imports file has changed.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"7aab43a99f0f1bd1d58cca6da84d8643b8f90447792a7c2a41387660ec6d18b1", @"/Views/Tasks/Dependencies/VMwareHostPickerDependency.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_VMwareHostPickerDependency : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment. Model.Name is used in several ids and class names, so one
        /// Name of host1 yields datacenters_host1, regex_host1 and VMwareHostPickerTree_host1 on
        /// the same page.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair wraps one write with its offset and length in the
            // view source, so diagnostic listeners can map output back. The pairs do not change
            // the HTML.
            BeginContext(215, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 2 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
  
    // True when any Config entry is named exactly VisibilityExpression (case-sensitive) with a
    // Value other than the empty string. A null Value also counts, since null != "" holds. The
    // hidden input below then gets the ignoreValidation class.
    var hasvalcons = Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != "");

#line default
#line hidden
            BeginContext(405, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            // When this script runs, it adds the class testt to every element already parsed that
            // has a non-empty data-dependson.
            BeginContext(411, 132, true);
            WriteLiteral("    <script type=\"text/javascript\">\r\n\r\n        $(\'*[data-dependson]:not([data-dependson=\"\"])\').addClass(\"testt\");\r\n\r\n    </script>\r\n");
            EndContext();
            BeginContext(574, 59, true);
            // The button id is built from Model.Name, so Name host1 targets #fat-btn_host1.
            WriteLiteral("    <script type=\"text/javascript\">\r\n\r\n        $(\'#fat-btn_");
            EndContext();
            BeginContext(634, 10, false);
#line 24 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
         Write(Model.Name);

#line default
#line hidden
            EndContext();
            BeginContext(644, 129, true);
            // The click handler puts the clicked button into its loading state through the jQuery
            // button plugin. The trailing open select tag starts the datacenter drop-down.
            WriteLiteral("\').click(function () {\r\n        var btn = $(this)\r\n            btn.button(\'loading\')\r\n\r\n        });\r\n\r\n    </script>\r\n    <select");
            EndContext();
            // The id becomes datacenters_ followed by Model.Name, for example datacenters_host1.
            BeginWriteAttribute("id", " id=\"", 773, "\"", 801, 2);
            WriteAttributeValue("", 778, "datacenters_", 778, 12, true);
#line 30 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
WriteAttributeValue("", 790, Model.Name, 790, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            // The class list is made from four pieces: form-control, thevalue and regex_ joined to
            // Model.Name. For Name host1 this gives form-control thevalue regex_host1.
            BeginWriteAttribute("class", " class=\"", 802, "\"", 849, 4);
            WriteAttributeValue("", 810, "form-control", 810, 12, true);
            WriteAttributeValue(" ", 822, "thevalue", 823, 9, true);
            WriteAttributeValue(" ", 831, "regex_", 832, 7, true);
#line 30 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
WriteAttributeValue("", 838, Model.Name, 838, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            // On change, the drop-down calls a function whose name is LoadHostsJSTree_ followed by
            // Model.Name. For host1 that is LoadHostsJSTree_host1 followed by its call
            // parentheses.
            BeginWriteAttribute("onchange", " onchange=\"", 850, "\"", 893, 4);
            WriteAttributeValue("", 861, "LoadHostsJSTree_", 861, 16, true);
#line 30 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
WriteAttributeValue("", 877, Model.Name, 877, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 888, "();", 889, 4, true);
            WriteAttributeValue(" ", 892, "", 893, 1, true);
            EndWriteAttribute();
            // data-id and data-pgid repeat the parameter's Id and IdWfParameterGroup, the same
            // values the hidden input carries below.
            BeginContext(894, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(905, 8, false);
#line 30 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(913, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(927, 24, false);
#line 30 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(951, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(973, 53, false);
#line 30 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
// data-dependencies joins the keys of Dependents with commas, so keys a and b give a,b. An empty
// Dependents gives an empty attribute.
Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(1026, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(1045, 101, false);
#line 30 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
// data-dependson joins the string form of each DependsOn key with commas. The "{0}" format adds
// nothing beyond ToString.
Write(string.Join(",",Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(1146, 12, true);
            WriteLiteral("\">\r\n        ");
            EndContext();
            BeginContext(1158, 26, false);
            // The first option element is empty and has no child content. Its value comes from the
            // static __tagHelperAttribute_0, so the list starts with a blank choice whose value is
            // "".
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "7aab43a99f0f1bd1d58cca6da84d8643b8f90447792a7c2a41387660ec6d18b110407", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // The OptionTagHelper's Value and the output attribute are both set from the same
            // shared attribute, so the tag helper and the rendered markup agree.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // If no tag helper replaced the content, the child-content delegate passed to Begin is
            // run to fill it. For this empty option, that delegate writes nothing.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(1184, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 31 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
         // One option follows for each value in DisplaySentValues, in enumeration order. The keys
         // are ignored, and an empty collection leaves only the blank option.
         foreach (var datacenter in Model.DisplaySentValues.Select(x => x.Value))
        {

#line default
#line hidden
            BeginContext(1280, 12, true);
            WriteLiteral("            ");
            EndContext();
            BeginContext(1292, 49, false);
            // The body delegate writes the datacenter text followed by a space. The same string is
            // also used as the option's value.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "7aab43a99f0f1bd1d58cca6da84d8643b8f90447792a7c2a41387660ec6d18b112035", async() => {
                BeginContext(1321, 10, false);
#line 33 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
Write(datacenter);

#line default
#line hidden
                EndContext();
                BeginContext(1331, 1, true);
                WriteLiteral(" ");
                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
#line 33 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
// The value is written into a buffer opened by BeginWriteTagHelperAttribute.
// EndWriteTagHelperAttribute then returns the buffered text as __tagHelperStringValueBuffer.
WriteLiteral(datacenter);

#line default
#line hidden
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
            // The value is registered as a double-quoted attribute on the execution context before
            // the runner executes. Without this step the rendered option would carry no value
            // attribute.
            __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(1341, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 34 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
        }

#line default
#line hidden
            BeginContext(1354, 15, true);
            WriteLiteral("    </select>\r\n");
            EndContext();
            BeginContext(1371, 8, true);
            WriteLiteral("    <div");
            EndContext();
            // The tree container's id is VMwareHostPickerTree_ followed by Model.Name. It is
            // written with display:none, so it stays hidden until something on the page shows it.
            BeginWriteAttribute("id", " id=\"", 1379, "\"", 1416, 2);
            WriteAttributeValue("", 1384, "VMwareHostPickerTree_", 1384, 21, true);
#line 37 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
WriteAttributeValue("", 1405, Model.Name, 1405, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1417, 122, true);
            // The inline style fixes the container at 270px high and full width, scrolling any
            // overflow.
            WriteLiteral(" style=\"height:270px;width:100%;border:thin;border-style:solid;border-color:lightgray; overflow:auto; display:none; \" />\r\n");
            EndContext();
            BeginContext(1541, 24, true);
            WriteLiteral("    <input type=\"hidden\"");
            EndContext();
            // The class list holds five pieces: thevalue, an optional required, regex_ with
            // Model.Name, and an optional ignoreValidation. A required parameter named host1 with
            // no visibility expression gets thevalue required regex_host1.
            BeginWriteAttribute("class", " class=\"", 1565, "\"", 1695, 5);
            WriteAttributeValue("", 1573, "thevalue", 1573, 8, true);
            WriteAttributeValue(" ", 1581, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 38 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
                // The required class is written only when Model.IsOptional is false. The
                // HelperResult sends this conditional output into the attribute through PushWriter
                // and PopWriter.
                if (!Model.IsOptional)
                {

#line default
#line hidden
                    BeginContext(1612, 8, true);
                    WriteLiteral("required");
                    EndContext();
#line 38 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
                }

#line default
#line hidden
                PopWriter();
            }
            ), 1582, 46, false);
            WriteAttributeValue(" ", 1628, "regex_", 1629, 7, true);
#line 38 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
WriteAttributeValue("", 1635, Model.Name, 1635, 11, false);

#line default
#line hidden
            // Uses hasvalcons from the top of the method, so the class appears only when a
            // non-empty VisibilityExpression is configured.
            WriteAttributeValue(" ", 1646, hasvalcons ? "ignoreValidation" : "", 1647, 48, false);
            EndWriteAttribute();
            // Unlike the select, the hidden input takes Model.Name unchanged as both its id and
            // its name, so its value is posted under the parameter's name.
            BeginWriteAttribute("id", " id=\"", 1696, "\"", 1712, 1);
#line 38 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
WriteAttributeValue("", 1701, Model.Name, 1701, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1713, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(1724, 8, false);
#line 38 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1732, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(1746, 24, false);
#line 38 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(1770, 1, true);
            WriteLiteral("\"");
            EndContext();
            // The name attribute is what form submission uses as the field key. It matches the id
            // written just above.
            BeginWriteAttribute("name", " name=\"", 1771, "\"", 1789, 1);
#line 38 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
WriteAttributeValue("", 1778, Model.Name, 1778, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 1790, "\"", 1874, 3);
            WriteAttributeValue("", 1801, "CheckDependencies(this,", 1801, 23, true);
            // The second argument is ViewData["triggerOnEmpty"] turned to text and lowercased, so
            // a boolean true becomes the script literal true. This line requires that ViewData
            // entry to be present.
            WriteAttributeValue(" ", 1824, ViewData["triggerOnEmpty"].ToString().ToLower(), 1825, 48, false);
            WriteAttributeValue("", 1873, ")", 1873, 1, true);
            EndWriteAttribute();
            // The attribute is opened with zero values, so the input starts with an empty value.
            BeginWriteAttribute("value", " value=\"", 1875, "\"", 1883, 0);
            EndWriteAttribute();
            BeginContext(1884, 20, true);
            WriteLiteral(" data-dependencies=\"");
            EndContext();
            BeginContext(1905, 53, false);
#line 38 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(1958, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(1977, 101, false);
#line 38 "C:\E4-Proj\E4SecureWebService\Web\Views\Tasks\Dependencies\VMwareHostPickerDependency.cshtml"
Write(string.Join(",",Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2078, 6, true);
            WriteLiteral("\" />\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are filled by the view activator before ExecuteAsync runs,
        /// which is why their setters can stay private.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// The HTML helper is typed to the same WorkflowParameterDto model as the page.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
        /// <summary>
        /// The runner executes the tag helpers registered on each execution context. It is created
        /// once per page instance and reused for every option.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// The scope manager is created on first access with the page's writing-scope callbacks.
        /// Tag-helper child content is therefore buffered, not written straight to the output.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The backing field starts as null, so the first Begin call builds the manager and
                // later calls reuse it.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Holds the context for the option element being rendered. It is reassigned by each Begin
        /// and restored by the matching End, which returns the enclosing context.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// A fresh OptionTagHelper is created for every option element and stored here only until
        /// that element's context is executed.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
        /// <summary>
        /// Receives the rendered text of a dynamic value attribute between
        /// EndWriteTagHelperAttribute and its assignment to the tag helper.
        /// </summary>
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// A static value="" attribute in double quotes, shared by all instances. It is used for
        /// the blank first option.
        /// </summary>
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("value", "", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
    }
}
#pragma warning restore 1591
