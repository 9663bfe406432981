/*
 * Renders the input widget for one workflow parameter backed by an AD datasource: a text box plus
 * a search button whose onclick calls the client function getSearchResult_AD. ExecuteAsync picks
 * one of two layouts from the parameter's Config entries. When IsStandard is true, the first
 * datasource entry's object type and LDAP string are fixed into the button's onclick. Otherwise a
 * select lists every datasource entry, and the button reads both values from the selected option
 * when it is clicked. Both layouts carry the parameter's Id, Name, DependsOn keys and Dependents
 * keys into data attributes and call arguments, and read Search, Loading, Go and triggerOnEmpty
 * from ViewData.
 */
#pragma checksum "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "ba9ddc7a5edfa36beb00c4a4133daa5d3984e2c526d5e65cc4afeee71a904ae3"
namespace AspNetCore
{
    #line hidden
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Services;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    #line 3 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;

    #line default
    #line hidden
    #line 2 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"

    #line default
    #line hidden
    #line 1 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"

    #line default
    #line hidden
    /// <summary>
    /// The model is a WorkflowParameterDto whose DataSource must be a List&lt;object&gt; holding
    /// WfParameterADDatasourceDto items, because both branches of ExecuteAsync cast it that way;
    /// any other runtime type makes the cast throw InvalidCastException.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"ba9ddc7a5edfa36beb00c4a4133daa5d3984e2c526d5e65cc4afeee71a904ae3", @"/Views/Tasks/Dependencies/ADPickerDependency.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_ADPickerDependency : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        /// <summary>
        /// Holds the tag helper context for the option element being rendered; Begin at 279 sets it
        /// and End at 316 replaces it, once per datasource entry.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext = null;
        /// <summary>
        /// One runner is shared by every option element rendered in the loop; it runs whatever tag
        /// helpers are attached to the current context.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Scratch text captured between BeginWriteTagHelperAttribute and
        /// EndWriteTagHelperAttribute; each attribute overwrites it, so it must be read right after
        /// it is filled.
        /// </summary>
        private string __tagHelperStringValueBuffer = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created on first use only, so when IsStandard is true (no option elements are written)
        /// the scope manager is never built.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    // The start/end writing-scope callbacks let the scope manager capture an
                    // option's body into a buffer instead of writing it straight to the response.
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Refers to the OptionTagHelper of the option currently being rendered; a fresh instance
        /// replaces it on each loop pass.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment to the page output in order: the script block, then one of the
        /// two layouts, then a trailing line break. Nothing is returned, and everything depends on
        /// Model and ViewData being filled before the call.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one write with a position and length used
            // for page instrumentation; the numbers do not change the HTML produced.
            BeginContext(163, 124, true);
            // This inline script runs when the fragment is parsed and assumes jQuery ($) is
            // already loaded. It adds a class to every element whose data-dependson attribute is
            // present and non-empty, so parameters with no DependsOn keys (data-dependson="") are
            // skipped.
            WriteLiteral("\r\n\r\n<script type=\"text/javascript\">\r\n\r\n    $(\'*[data-dependson]:not([data-dependson=\"\"])\').addClass(\"testt\");\r\n</script>\r\n\r\n");
            EndContext();
#line 11 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
 // The name match is case-sensitive, but the value is lowered first. So "True" or "TRUE" selects
 // the fixed layout, "yes" selects the select-list layout, and an entry with a null Value gives
 // null, which never equals "true".
 if (Model.Config.Any(x => x.Name.Equals("IsStandard") && x.Value?.ToLower() == "true"))
{
    // Only the first datasource entry is used in this layout. If the list is empty, First() throws
    // InvalidOperationException; if that entry is not a WfParameterADDatasourceDto, the cast
    // throws.
    var datasource = (WfParameterADDatasourceDto)((List<object>)Model.DataSource).First();

#line default
#line hidden
            BeginContext(453, 10, true);
            WriteLiteral("    <input");
            EndContext();
            // The class attribute is assembled from four parts; the fourth is a deferred writer
            // that adds "required" only for a mandatory parameter. That word becomes a class name
            // here, not a separate attribute.
            BeginWriteAttribute("class", " class=\"", 463, "\"", 600, 4);
            WriteAttributeValue("", 471, "form-control", 471, 12, true);
            WriteAttributeValue(" ", 483, "thevalue", 484, 9, true);
            WriteAttributeValue(" ", 492, "selectfirst", 493, 12, true);
            // The HelperResult delays the conditional block until the attribute is written.
            // PushWriter sends its output into the attribute writer, so "required" lands inside
            // the class value.
            WriteAttributeValue(" ", 504, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 14 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
 if (!Model.IsOptional)
{

#line default
#line hidden
                BeginContext(584, 8, true);
                WriteLiteral("required");
                EndContext();
#line 14 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
}

#line default
#line hidden
                // PopWriter must match the PushWriter above; without it, the rest of the page
                // would keep writing into the attribute writer.
                PopWriter();
            }
            ), 505, 95, false);
            EndWriteAttribute();
            BeginContext(601, 12, true);
            WriteLiteral(" type=\"text\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 613, "\"", 629, 1);
#line 14 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
// Model.Name serves as both id and name here, and it is reused in the fat-btn_, ldap_ and
// #search_content_ identifiers. It therefore has to be unique on the page and usable inside a CSS
// id selector.
WriteAttributeValue("", 618, Model.Name, 618, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 630, "\"", 648, 1);
#line 14 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 637, Model.Name, 637, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(649, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(660, 8, false);
#line 14 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
                                                   // Write HTML-encodes the value, whereas the
                                                   // WriteLiteral calls around it emit their text
                                                   // as-is.
                                                   Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(668, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(687, 101, false);
#line 14 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
                                                                                              // DependsOn is read only for its keys, each turned
                                                                                              // to text and joined with commas. Keys 3 and 5 give
                                                                                              // data-dependson="3,5"; an empty DependsOn gives an
                                                                                              // empty attribute, which the script at the top
                                                                                              // skips.
                                                                                              Write(string.Join(",", Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(788, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("placeholder", " placeholder=\"", 789, "\"", 822, 1);
#line 14 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
// Because ViewData["Search"] is the attribute's only value, a null entry leaves the placeholder
// attribute out entirely rather than rendering it empty.
WriteAttributeValue("", 803, ViewData["Search"], 803, 19, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 823, "\"", 928, 1);
#line 14 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
// A default whose text is empty or only whitespace is written as an empty value. For example, "
// " gives value="", while "jdoe" is written unchanged.
WriteAttributeValue("", 831, (string.IsNullOrWhiteSpace(Model.DefaultValue.ToString()) ? "" : Model.DefaultValue.ToString()), 831, 97, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(929, 20, true);
            WriteLiteral(" data-dependencies=\"");
            EndContext();
            BeginContext(950, 50, false);
#line 14 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
                                                                                                                          // Dependents keys are ints (the onclick uses
                                                                                                                          // string.Join<int> on them). Keys 9 and 12 give
                                                                                                                          // data-dependencies="9,12".
                                                                                                                          Write(string.Join(",", Model.Dependents.Select(pair => pair.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(1000, 6, true);
            WriteLiteral("\" />\r\n");
            EndContext();
            BeginContext(1010, 11, true);
            WriteLiteral("    <button");
            EndContext();
            // The button's id is "fat-btn_" followed by the parameter name, so a parameter named
            // owner gets id fat-btn_owner.
            BeginWriteAttribute("id", " id=\"", 1021, "\"", 1045, 2);
            WriteAttributeValue("", 1026, "fat-btn_", 1026, 8, true);
#line 15 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 1034, Model.Name, 1034, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1046, 58, true);
            WriteLiteral(" type=\"button\" class=\"btn btn-default\" data-loading-text=\"");
            EndContext();
            BeginContext(1105, 19, false);
#line 15 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
                                                                                                   // The loading text is the ViewData "Loading" entry
                                                                                                   // followed by " ...", so "Loading" renders as
                                                                                                   // data-loading-text="Loading ...".
                                                                                                   Write(ViewData["Loading"]);

#line default
#line hidden
            EndContext();
            BeginContext(1124, 5, true);
            WriteLiteral(" ...\"");
            EndContext();
            // The onclick is built from 22 parts into a call with eight arguments. For object type
            // group, LDAP root, Name owner, Id 7, DependsOn keys 3 and 5, Dependents key 9 and
            // triggerOnEmpty True, it becomes getSearchResult_AD('group', 'root',
            // '#search_content_owner', 'owner', '7', '3,5','9', true).
            BeginWriteAttribute("onclick", " onclick=\"", 1129, "\"", 1464, 22);
            WriteAttributeValue("", 1139, "getSearchResult_AD(\'", 1139, 20, true);
#line 15 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
// In this layout the object type and LDAP values are fixed when the page renders; each goes
// through WriteAttributeValue, which HTML-encodes it.
WriteAttributeValue("", 1159, datasource.ADObjectType, 1159, 19, false);

#line default
#line hidden
            WriteAttributeValue("", 1178, "\',", 1178, 2, true);
            WriteAttributeValue(" ", 1180, "\'", 1181, 2, true);
#line 15 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 1182, datasource.LDAP, 1182, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 1193, "\',", 1193, 2, true);
            WriteAttributeValue(" ", 1195, "\'#search_content_", 1196, 18, true);
#line 15 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 1213, Model.Name, 1213, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 1224, "\',", 1224, 2, true);
            WriteAttributeValue(" ", 1226, "\'", 1227, 2, true);
#line 15 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 1228, Model.Name, 1228, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 1239, "\',", 1239, 2, true);
            WriteAttributeValue(" ", 1241, "\'", 1242, 2, true);
#line 15 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 1243, Model.Id, 1243, 9, false);

#line default
#line hidden
            WriteAttributeValue("", 1252, "\',", 1252, 2, true);
            WriteAttributeValue(" ", 1254, "\'", 1255, 2, true);
#line 15 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
// This is the same comma-joined DependsOn key list as data-dependson, passed to the call as a
// quoted string.
WriteAttributeValue("", 1256, string.Join(",", Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()), 1256, 102, false);

#line default
#line hidden
            WriteAttributeValue("", 1358, "\',\'", 1358, 3, true);
#line 15 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
// The Dependents keys follow directly after "','" with no space, so the two key lists appear as
// '3,5','9'.
WriteAttributeValue("", 1361, string.Join<int>(",", Model.Dependents.Select(pair => pair.Key)), 1361, 51, false);

#line default
#line hidden
            WriteAttributeValue("", 1412, "\',", 1412, 2, true);
            // This argument is not quoted, so it reaches the script as a bare token: a stored
            // boolean true gives "True", lowered to the JavaScript literal true. If triggerOnEmpty
            // is missing from ViewData, ToString() throws NullReferenceException.
            WriteAttributeValue(" ", 1414, ViewData["triggerOnEmpty"].ToString().ToLower(), 1415, 48, false);
            WriteAttributeValue("", 1463, ")", 1463, 1, true);
            EndWriteAttribute();
            BeginContext(1465, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(1467, 14, false);
#line 15 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
                                                                                                                                                       // The button caption is the ViewData "Go" entry,
                                                                                                                                                       // HTML-encoded by Write.
                                                                                                                                                       Write(ViewData["Go"]);

#line default
#line hidden
            EndContext();
            BeginContext(1481, 11, true);
            WriteLiteral("</button>\r\n");
            EndContext();
#line 16 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
}
else
{

#line default
#line hidden
            BeginContext(1504, 32, true);
            // This select is written as literal markup, so no select tag helper wraps the option
            // tag helpers below. Its id is "ldap_" plus Name, which the button's onclick uses to
            // find it.
            WriteLiteral("    <select class=\"form-control\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 1536, "\"", 1557, 2);
            WriteAttributeValue("", 1541, "ldap_", 1541, 5, true);
#line 17 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 1546, Model.Name, 1546, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1558, 5, true);
            WriteLiteral(">\r\n\r\n");
            EndContext();
#line 19 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
         // Each DataSource entry produces one option, in list order; an empty list yields a select
         // with no options.
         foreach (var item in (List<object>)@Model.DataSource)
        {

#line default
#line hidden
            BeginContext(1706, 12, true);
            WriteLiteral("            ");
            EndContext();
            BeginContext(1718, 95, false);
            // The option body is given as a lambda, so the display-name write runs only when the
            // content is requested at 313, not at this point.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "ba9ddc7a5edfa36beb00c4a4133daa5d3984e2c526d5e65cc4afeee71a904ae318303", async() => {
                BeginContext(1783, 21, false);
#line 21 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
// The as-cast gives null for an entry of another type, and reading LDAP_DisplayName from it then
// throws NullReferenceException.
Write((item as WfParameterADDatasourceDto).LDAP_DisplayName);

#line default
#line hidden
                EndContext();
            }
            );
            // A new OptionTagHelper is created for each option and registered with that option's
            // execution context.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
#line 21 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
// The object type is captured into the buffer by Write, which HTML-encodes it.
BeginWriteTagHelperAttribute();
#line 21 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
Write((item as WfParameterADDatasourceDto).ADObjectType);

#line default
#line hidden
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            // The buffer is wrapped in Html.Raw because it was already encoded when captured;
            // wrapping it stops a second round of encoding. The attribute is written with double
            // quotes.
            __tagHelperExecutionContext.AddHtmlAttribute("data-objecttype", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
#line 21 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
BeginWriteTagHelperAttribute();
#line 21 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
 // The LDAP string goes into the buffer through WriteLiteral and then becomes the
 // OptionTagHelper's Value, which is the option's value attribute.
 WriteLiteral((item as WfParameterADDatasourceDto).LDAP);

#line default
#line hidden
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
            // The same Value is also recorded as the value attribute on the context, so it appears
            // in the rendered option tag.
            __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            // Runs the attached tag helper against the context, giving it a chance to change the
            // option's output before it is written.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When the tag helper has left the content untouched, the body lambda is executed to
            // fill it with the display name.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Write emits the finished option element. End pops the context, and since no tag
            // helper encloses it, the field returns to the outer scope.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(1813, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 22 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
        }

#line default
#line hidden
            BeginContext(1828, 17, true);
            // Closes the select after the loop; the text box and button that follow sit beside it,
            // not inside it.
            WriteLiteral("\r\n    </select>\r\n");
            EndContext();
            BeginContext(1847, 10, true);
            WriteLiteral("    <input");
            EndContext();
            // This text box carries the same attributes as the one in the IsStandard layout, in a
            // different order, so client code that finds it by id, data-id or the dependency
            // attributes treats both layouts alike.
            BeginWriteAttribute("class", " class=\"", 1857, "\"", 1994, 4);
            WriteAttributeValue("", 1865, "form-control", 1865, 12, true);
            WriteAttributeValue(" ", 1877, "thevalue", 1878, 9, true);
            WriteAttributeValue(" ", 1886, "selectfirst", 1887, 12, true);
            WriteAttributeValue(" ", 1898, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 25 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
 if (!Model.IsOptional)
{

#line default
#line hidden
                BeginContext(1978, 8, true);
                WriteLiteral("required");
                EndContext();
#line 25 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
}

#line default
#line hidden
                PopWriter();
            }
            ), 1899, 95, false);
            EndWriteAttribute();
            BeginContext(1995, 12, true);
            WriteLiteral(" type=\"text\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 2007, "\"", 2023, 1);
#line 25 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2012, Model.Name, 2012, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 2024, "\"", 2042, 1);
#line 25 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2031, Model.Name, 2031, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("placeholder", " placeholder=\"", 2043, "\"", 2076, 1);
#line 25 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2057, ViewData["Search"], 2057, 19, false);

#line default
#line hidden
            EndWriteAttribute();
            // The same whitespace rule applies as in the first layout: a blank default renders as
            // value="".
            BeginWriteAttribute("value", " value=\"", 2077, "\"", 2182, 1);
#line 25 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2085, (string.IsNullOrWhiteSpace(Model.DefaultValue.ToString()) ? "" : Model.DefaultValue.ToString()), 2085, 97, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2183, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(2194, 8, false);
#line 25 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2202, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2221, 101, false);
#line 25 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
                                                                                              Write(string.Join(",", Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2322, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(2344, 50, false);
#line 25 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
                                                                                                                          Write(string.Join(",", Model.Dependents.Select(pair => pair.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(2394, 6, true);
            WriteLiteral("\" />\r\n");
            EndContext();
            BeginContext(2402, 11, true);
            WriteLiteral("    <button");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 2413, "\"", 2437, 2);
            WriteAttributeValue("", 2418, "fat-btn_", 2418, 8, true);
#line 26 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2426, Model.Name, 2426, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2438, 58, true);
            WriteLiteral(" type=\"button\" class=\"btn btn-default\" data-loading-text=\"");
            EndContext();
            BeginContext(2497, 19, false);
#line 26 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
                                                                                                   Write(ViewData["Loading"]);

#line default
#line hidden
            EndContext();
            BeginContext(2516, 5, true);
            WriteLiteral(" ...\"");
            EndContext();
            // In this layout the first two arguments are jQuery expressions evaluated at click
            // time, reading the selected option of #ldap_ plus Name. Changing the selection before
            // clicking changes the object type and LDAP value sent to getSearchResult_AD; the
            // remaining six arguments match the first layout.
            BeginWriteAttribute("onclick", " onclick=\"", 2521, "\"", 2932, 22);
            WriteAttributeValue("", 2531, "getSearchResult_AD($(\'#ldap_", 2531, 28, true);
#line 26 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2559, Model.Name, 2559, 11, false);

#line default
#line hidden
            // The object type is read from the selected option's data attribute written at 299,
            // and the LDAP value from its value attribute written at 309.
            WriteAttributeValue("", 2570, "\').find(\':selected\').attr(\'data-objectType\'),", 2570, 45, true);
            WriteAttributeValue(" ", 2615, "$(\'#ldap_", 2616, 10, true);
#line 26 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2625, Model.Name, 2625, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 2636, "\').find(\':selected\').val(),", 2636, 27, true);
            WriteAttributeValue(" ", 2663, "\'#search_content_", 2664, 18, true);
#line 26 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2681, Model.Name, 2681, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 2692, "\',", 2692, 2, true);
            WriteAttributeValue(" ", 2694, "\'", 2695, 2, true);
#line 26 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2696, Model.Name, 2696, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 2707, "\',", 2707, 2, true);
            WriteAttributeValue(" ", 2709, "\'", 2710, 2, true);
#line 26 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2711, Model.Id, 2711, 9, false);

#line default
#line hidden
            WriteAttributeValue("", 2720, "\',", 2720, 2, true);
            WriteAttributeValue(" ", 2722, "\'", 2723, 2, true);
#line 26 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2724, string.Join(",", Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()), 2724, 102, false);

#line default
#line hidden
            WriteAttributeValue("", 2826, "\',\'", 2826, 3, true);
#line 26 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
WriteAttributeValue("", 2829, string.Join<int>(",", Model.Dependents.Select(pair => pair.Key)), 2829, 51, false);

#line default
#line hidden
            WriteAttributeValue("", 2880, "\',", 2880, 2, true);
            // As in the first layout, this is an unquoted lowered boolean, and it throws if
            // triggerOnEmpty is missing from ViewData.
            WriteAttributeValue(" ", 2882, ViewData["triggerOnEmpty"].ToString().ToLower(), 2883, 48, false);
            WriteAttributeValue("", 2931, ")", 2931, 1, true);
            EndWriteAttribute();
            BeginContext(2933, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(2935, 14, false);
#line 26 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
                                                                                                                                                            Write(ViewData["Go"]);

#line default
#line hidden
            EndContext();
            BeginContext(2949, 11, true);
            WriteLiteral("</button>\r\n");
            EndContext();
#line 27 "/Users/builder/WebProjects/DALTELIX.Flowster/DALTELIX.Flowster.Web/Views/Tasks/Dependencies/ADPickerDependency.cshtml"
}

#line default
#line hidden
            // The trailing line break is written after either layout.
            BeginContext(2965, 2, true);
            WriteLiteral("\r\n");
            EndContext();
        }
        #pragma warning restore 1998

        /// <summary>
        /// The properties marked for injection are set on the page before ExecuteAsync runs; their
        /// private setters keep view code from replacing them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        #nullable restore
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        #nullable restore
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        #nullable restore
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        #nullable restore
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }

        /// <summary>
        /// Html is typed to the page model, and its Raw method is used at 299 to pass the
        /// already-encoded object type through without encoding it again.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        #nullable restore
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
