/*
 * Renders the input control for one workflow parameter whose data source is a list of
 * WfParameterADDatasourceDto entries, with a WorkflowParameterDto as the model. ExecuteAsync
 * writes a short script for the parameter's button and reads the first data-source entry. It then
 * uses the model's config to pick one of two layouts. The standard layout is a search box whose
 * button calls getSearchResult_AD with that entry's object type and LDAP value fixed at render
 * time. The other layout is a select with one option per entry, whose button reads those two
 * values from the selected option when clicked. In both layouts, two helper methods add "required"
 * to the text input's class when the parameter is not optional.
 */
#pragma warning disable 1591
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line 1 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"

#line default
#line hidden
    #line 1 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
    #line 2 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Models;

#line default
#line hidden
    #line 3 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 4 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 5 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 6 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
    #line 7 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 8 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 9 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 10 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 11 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 12 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;

#line default
#line hidden
    #line 13 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 14 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 15 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
    #line 16 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
    #line 17 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
    #line 18 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
    #line 19 "E:\root\web-dev\FlowsterRepo\Web\Views\_ViewImports.cshtml"
using System.Resources;

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"fc56bb0d1df7f332488315d6edb8433b686eb15d55e04eb3a5ef1354b524226d", @"/Views/Tasks/ADPReset.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_ADPReset : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        /// <summary>
        /// Context for the option element being processed; the scope manager's Begin replaces it
        /// and End restores the enclosing one.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Holds the OptionTagHelper for the option being rendered; the loop creates a new one for
        /// each data-source entry.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
        #line hidden
        /// <summary>
        /// Runs the tag helpers attached to an execution context; this single runner is reused for
        /// every option.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Backing field for the scope manager, null until the first option element is rendered.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Creates the scope manager on first access and wires it to the page's writing-scope start
        /// and end methods, so option child content is captured into its own buffer. It is never
        /// created when the standard layout is chosen.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Receives text captured between BeginWriteTagHelperAttribute and
        /// EndWriteTagHelperAttribute; it is overwritten for each attribute value in turn.
        /// </summary>
        private string __tagHelperStringValueBuffer;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page in document order: the script, then one of the two layouts. The
        /// data-source cast and the First call come before the layout choice. Either layout
        /// therefore needs Model.DataSource to be a List&lt;object&gt; with at least one entry. An
        /// empty list makes First throw InvalidOperationException before any layout markup is
        /// written.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one write; a true last argument marks
            // fixed text and false marks an evaluated expression.
            BeginContext(197, 55, true);
            // The jQuery selector is completed by the name written next and the literal after it.
            // For a parameter named P it becomes '#fat-btn_P', the same id both layouts give their
            // button.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n\r\n\r\n    $(\'#fat-btn_");
            EndContext();
            BeginContext(253, 10, false);
#line 6 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
               // Write HTML-encodes the name before it is placed inside the JavaScript string.
               Write(Model.Name);

#line default
#line hidden
            EndContext();
            BeginContext(263, 114, true);
            // The click handler calls button('loading') on the clicked button, which swaps in its
            // data-loading-text; nothing in this page resets it.
            WriteLiteral("\')\r\n    .click(function () {\r\n        var btn = $(this)\r\n        btn.button(\'loading\')\r\n\r\n    });\r\n\r\n</script>\r\n\r\n");
            EndContext();
#line 25 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
 // Only the first entry is read here; its object type and LDAP value feed the standard layout's
 // onclick. A DataSource that is not a List<object>, or a first entry of another type, makes the
 // cast throw InvalidCastException.
 var dataSource = (WfParameterADDatasourceDto)((List<object>)Model.DataSource).First();

#line default
#line hidden
            BeginContext(455, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 27 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
 // The standard layout is chosen only when a config entry's Name equals "IsStandard" and its Value
 // is exactly "true". Both comparisons are case-sensitive, so "True", or no such entry, selects
 // the select layout.
 if (Model.Config.Any(x => x.Name.Equals("IsStandard") && x.Value == "true"))
{

#line default
#line hidden
            // Standard layout: a text input plus a button, both keyed by Model.Name.
            BeginContext(539, 60, true);
            WriteLiteral("    <div class=\"col-lg-8 parameter-wrapper\">\r\n        <input");
            EndContext();
            // The class attribute takes two values: "form-control" and the first helper's output,
            // written with a space prefix. A required parameter therefore renders
            // class="form-control required". This is a class token, not the HTML required
            // attribute.
            BeginWriteAttribute("class", " class=\"", 599, "\"", 715, 2);
            WriteAttributeValue("", 607, "form-control", 607, 12, true);
#line 29 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue(" ", 619, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(Execute__razor_attribute_value_writer_0), 620, 95, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(716, 12, true);
            WriteLiteral(" type=\"text\"");
            EndContext();
            // id and name both carry Model.Name, so the form field posts under the parameter's
            // name.
            BeginWriteAttribute("id", " id=\"", 728, "\"", 744, 1);
#line 29 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 733, Model.Name, 733, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 745, "\"", 763, 1);
#line 29 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 752, Model.Name, 752, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(764, 43, true);
            WriteLiteral(" placeholder=\"Search\" />\r\n\r\n        <button");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 807, "\"", 831, 2);
            // The "fat-btn_" prefix plus Model.Name gives the id the script at the top selects.
            WriteAttributeValue("", 812, "fat-btn_", 812, 8, true);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 820, Model.Name, 820, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(832, 58, true);
            // data-loading-text becomes the Tasks.Loading resource text followed by " ...", which
            // is shown while the button is in its loading state.
            WriteLiteral(" type=\"button\" class=\"btn btn-default\" data-loading-text=\"");
            EndContext();
            BeginContext(891, 13, false);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
                                                                                   Write(Tasks.Loading);

#line default
#line hidden
            EndContext();
            BeginContext(904, 5, true);
            WriteLiteral(" ...\"");
            EndContext();
            // The 23 pieces build one call: getSearchResult_AD('type', 'ldap',
            // '#search_content_Name', 'Name', 'Id', 'dependsOn','dependents', 'triggerOnEmpty').
            // For example, take a first entry with object type user and LDAP value L, a parameter
            // P with Id 7, empty dependency collections and no triggerOnEmpty. The call then reads
            // getSearchResult_AD('user', 'L', '#search_content_P', 'P', '7', '','', '').
            BeginWriteAttribute("onclick", " onclick=\"", 909, "\"", 1250, 23);
            WriteAttributeValue("", 919, "getSearchResult_AD(\'", 919, 20, true);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 939, dataSource.ADObjectType, 939, 19, false);

#line default
#line hidden
            WriteAttributeValue("", 958, "\',", 958, 2, true);
            // The space is passed as the prefix argument, which puts one space after each comma
            // between arguments.
            WriteAttributeValue(" ", 960, "\'", 961, 2, true);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 962, dataSource?.LDAP, 962, 12, false);

#line default
#line hidden
            WriteAttributeValue("", 974, "\',", 974, 2, true);
            WriteAttributeValue(" ", 976, "\'#search_content_", 977, 18, true);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 994, Model.Name, 994, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 1005, "\',", 1005, 2, true);
            WriteAttributeValue(" ", 1007, "\'", 1008, 2, true);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 1009, Model.Name, 1009, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 1020, "\',", 1020, 2, true);
            WriteAttributeValue(" ", 1022, "\'", 1023, 2, true);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 1024, Model.Id, 1024, 9, false);

#line default
#line hidden
            WriteAttributeValue("", 1033, "\',", 1033, 2, true);
            WriteAttributeValue(" ", 1035, "\'", 1036, 2, true);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
// DependsOn keys are converted to strings and joined with commas, so keys 3 and 5 give '3,5'; an
// empty collection gives an empty argument.
WriteAttributeValue("", 1037, string.Join(",", 
#line default
#line hidden
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
                                                                Model.DependsOn?.Select(pair=>$"{pair.Key.ToString()}").ToArray()), 1037, 103, false);

#line default
#line hidden
            WriteAttributeValue("", 1140, "\',\'", 1140, 3, true);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
// Dependents keys are joined the same way. They follow the DependsOn argument with no space,
// because the literal between them is "','".
WriteAttributeValue("", 1143, string.Join(",", Model.Dependents?.Select(x=>x.Key)), 1143, 52, false);

#line default
#line hidden
            WriteAttributeValue("", 1195, "\',", 1195, 2, true);
            WriteAttributeValue(" ", 1197, "\'", 1198, 2, true);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
// The ViewData value is lowercased after ToString, so a boolean true arrives as 'true' rather than
// 'True'; a missing key leaves the argument empty.
WriteAttributeValue("", 1199, ViewData["triggerOnEmpty"]?.ToString().ToLower(), 1199, 49, false);

#line default
#line hidden
            WriteAttributeValue("", 1248, "\')", 1248, 2, true);
            EndWriteAttribute();
            BeginContext(1251, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(1253, 8, false);
#line 31 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
                                                                                                                                                    // The button label is the Tasks.Go resource text.
                                                                                                                                                    Write(Tasks.Go);

#line default
#line hidden
            EndContext();
            BeginContext(1261, 23, true);
            WriteLiteral("</button>\r\n    </div>\r\n");
            EndContext();
#line 33 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
}
else
{

#line default
#line hidden
            BeginContext(1298, 84, true);
            // Select layout: the object type and LDAP value are picked in the browser instead of
            // being fixed at render time.
            WriteLiteral("    <div class=\"col-lg-8 parameter-wrapper\">\r\n\r\n        <select class=\"form-control\"");
            EndContext();
            // The select gets the id "ldap_" plus Model.Name, which the onclick below queries for
            // the selected option.
            BeginWriteAttribute("id", " id=\"", 1382, "\"", 1403, 2);
            WriteAttributeValue("", 1387, "ldap_", 1387, 5, true);
#line 37 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 1392, Model.Name, 1392, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1404, 5, true);
            WriteLiteral(">\r\n\r\n");
            EndContext();
#line 39 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
             // Writes one option per data-source entry, in list order; an entry that is not a
             // WfParameterADDatasourceDto makes item null.
             foreach (var entry in (List<object>)Model.DataSource)
            {
                var item = entry as WfParameterADDatasourceDto;

#line default
#line hidden
            BeginContext(1564, 16, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(1580, 97, false);
            // Begin opens a scope for this option element. The lambda is its child content and
            // writes the entry's display name as the option text; SetOutputContentAsync runs it
            // later.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "fc56bb0d1df7f332488315d6edb8433b686eb15d55e04eb3a5ef1354b524226d14945", async() => {
                BeginContext(1646, 22, false);
#line 42 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
// When item is null, this writes nothing for the option text.
Write(item?.LDAP_DisplayName);

#line default
#line hidden
                EndContext();
            }
            );
            // A fresh OptionTagHelper is created and attached for every entry, so no helper state
            // carries over between options.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // The object type is rendered into a buffer instead of the page so it can become the
            // data-objectType attribute value.
            BeginWriteTagHelperAttribute();
#line 42 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
Write(item?.ADObjectType);

#line default
#line hidden
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            // Html.Raw stops the buffered text, already encoded by Write, from being encoded a
            // second time. The select layout's onclick reads this attribute from the selected
            // option.
            __tagHelperExecutionContext.AddHtmlAttribute("data-objectType", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            BeginWriteTagHelperAttribute();
            // The entry's LDAP value is buffered the same way and becomes the option's value,
            // which the onclick reads with val().
            WriteLiteral(item.LDAP);
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            // Setting Value on the helper and registering it as a tag helper attribute lets the
            // helper write the value attribute itself.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
            __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            // Runs the helper. If it left the content unchanged, the child lambda fills in the
            // display name. The finished element is then written, and End restores the enclosing
            // scope.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(1677, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 43 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
            }

#line default
#line hidden
            BeginContext(1696, 37, true);
            // Closes the select once every entry has its option, then starts the text input.
            WriteLiteral("\r\n        </select>\r\n\r\n        <input");
            EndContext();
            // This input's class has four values: form-control, thevalue, selectfirst and the
            // second helper's output. For a required parameter that gives class="form-control
            // thevalue selectfirst required".
            BeginWriteAttribute("class", " class=\"", 1733, "\"", 1870, 4);
            WriteAttributeValue("", 1741, "form-control", 1741, 12, true);
            WriteAttributeValue(" ", 1753, "thevalue", 1754, 9, true);
            WriteAttributeValue(" ", 1762, "selectfirst", 1763, 12, true);
#line 49 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue(" ", 1774, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(Execute__razor_attribute_value_writer_1), 1775, 95, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1871, 12, true);
            WriteLiteral(" type=\"text\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 1883, "\"", 1899, 1);
#line 49 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 1888, Model.Name, 1888, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 1900, "\"", 1918, 1);
#line 49 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 1907, Model.Name, 1907, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1919, 43, true);
            WriteLiteral(" placeholder=\"Search\" />\r\n\r\n        <button");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 1962, "\"", 1986, 2);
            WriteAttributeValue("", 1967, "fat-btn_", 1967, 8, true);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 1975, Model.Name, 1975, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1987, 58, true);
            WriteLiteral(" type=\"button\" class=\"btn btn-default\" data-loading-text=\"");
            EndContext();
            BeginContext(2046, 13, false);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
                                                                                   Write(Tasks.Loading);

#line default
#line hidden
            EndContext();
            BeginContext(2059, 5, true);
            WriteLiteral(" ...\"");
            EndContext();
            // Here the first two arguments are jQuery expressions evaluated at click time: the
            // selected option's data-objectType attribute and its value, read from the select
            // whose id is ldap_ plus Model.Name. For a parameter P the call begins
            // getSearchResult_AD($('#ldap_P').find(':selected').attr('data-objectType'),
            // $('#ldap_P').find(':selected').val(), '#search_content_P', and then continues like
            // the standard layout.
            BeginWriteAttribute("onclick", " onclick=\"", 2064, "\"", 2478, 23);
            WriteAttributeValue("", 2074, "getSearchResult_AD($(\'#ldap_", 2074, 28, true);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 2102, Model.Name, 2102, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 2113, "\').find(\':selected\').attr(\'data-objectType\'),", 2113, 45, true);
            WriteAttributeValue(" ", 2158, "$(\'#ldap_", 2159, 10, true);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 2168, Model.Name, 2168, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 2179, "\').find(\':selected\').val(),", 2179, 27, true);
            WriteAttributeValue(" ", 2206, "\'#search_content_", 2207, 18, true);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 2224, Model.Name, 2224, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 2235, "\',", 2235, 2, true);
            WriteAttributeValue(" ", 2237, "\'", 2238, 2, true);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 2239, Model.Name, 2239, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 2250, "\',", 2250, 2, true);
            WriteAttributeValue(" ", 2252, "\'", 2253, 2, true);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 2254, Model.Id, 2254, 9, false);

#line default
#line hidden
            WriteAttributeValue("", 2263, "\',", 2263, 2, true);
            WriteAttributeValue(" ", 2265, "\'", 2266, 2, true);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
// Here DependsOn must be non-null; a null collection throws NullReferenceException partway through
// rendering the button.
WriteAttributeValue("", 2267, string.Join(",", 
#line default
#line hidden
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
                                                                Model.DependsOn.Select(pair=>$"{pair.Key.ToString()}").ToArray()), 2267, 102, false);

#line default
#line hidden
            WriteAttributeValue("", 2369, "\',\'", 2369, 3, true);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
// Dependents must likewise be non-null here.
WriteAttributeValue("", 2372, string.Join(",", Model.Dependents.Select(x=>x.Key)), 2372, 51, false);

#line default
#line hidden
            WriteAttributeValue("", 2423, "\',", 2423, 2, true);
            WriteAttributeValue(" ", 2425, "\'", 2426, 2, true);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
WriteAttributeValue("", 2427, ViewData["triggerOnEmpty"]?.ToString().ToLower(), 2427, 49, false);

#line default
#line hidden
            WriteAttributeValue("", 2476, "\')", 2476, 2, true);
            EndWriteAttribute();
            BeginContext(2479, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(2481, 8, false);
#line 51 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
                                                                                                                                                    Write(Tasks.Go);

#line default
#line hidden
            EndContext();
            BeginContext(2489, 23, true);
            WriteLiteral("</button>\r\n    </div>\r\n");
            EndContext();
#line 53 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
}

#line default
#line hidden
        }

        #pragma warning restore 1998
        /// <summary>
        /// The view activator sets these injected properties before ExecuteAsync runs; Html
        /// supplies the Html.Raw call used for the option attribute.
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
        #pragma warning disable 1998
        /// <summary>
        /// Writes "required" into the standard input's class value when the parameter is not
        /// optional. PushWriter redirects output to the writer that HelperResult supplies, and
        /// PopWriter restores the page writer. Without that pairing, the word would land in the
        /// page body instead of inside the attribute.
        /// </summary>
        async System.Threading.Tasks.Task Execute__razor_attribute_value_writer_0(global::System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
#line 29 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
if (!Model.IsOptional)
{
    BeginContext(699, 8, true);
    WriteLiteral("required");
    EndContext();
}

#line default
#line hidden
            PopWriter();
        }

        #pragma warning restore 1998
        #pragma warning disable 1998
        /// <summary>
        /// Does the same for the select layout's input; an optional parameter writes nothing, which
        /// leaves only the fixed classes.
        /// </summary>
        async System.Threading.Tasks.Task Execute__razor_attribute_value_writer_1(global::System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
#line 49 "E:\root\web-dev\FlowsterRepo\Web\Views\Tasks\ADPReset.cshtml"
if (!Model.IsOptional)
{
    BeginContext(1854, 8, true);
    WriteLiteral("required");
    EndContext();
}

#line default
#line hidden
            PopWriter();
        }

        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
