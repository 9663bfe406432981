/*
 * Renders one workflow checkbox parameter as a list item: a label with the display name and an
 * optional marker, a refresh button, the description, and a checkbox paired with a hidden input of
 * the same name. ExecuteAsync writes everything in one pass from the WorkflowParameterDto model
 * and ViewData["triggerOnEmpty"], and it needs that ViewData entry to be non-null. Config entries
 * pick one of three layouts in a fixed order: IsHidden first, then ReadOnly, then an editable box.
 * Within each layout, DefaultValue decides whether the box starts checked. Every layout emits the
 * same data-id, data-pgid, data-dependson, data-dependencies and onchange hooks, so the page
 * scripts CheckDependencies and triggerDependencyCheck can link related parameters.
 */
#pragma checksum "/Views/Tasks/Parameters/CheckBox.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "dc449e3ecc519b9c7963a526b489f1d044b97d4b6991482d502442a3f98c934e"
namespace AspNetCore
{
    #line hidden
    using System;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
    using System.Net.Http;
    using Microsoft.Extensions.Options;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using Microsoft.AspNetCore.Hosting;
    using global::System.Linq;
    using global::System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"dc449e3ecc519b9c7963a526b489f1d044b97d4b6991482d502442a3f98c934e", @"/Views/Tasks/Parameters/CheckBox.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_CheckBox : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #line hidden
        /// <summary>
        /// The framework fills these injected helpers before ExecuteAsync runs, so they are never
        /// assigned here; of them, only Html is read, for Html.Raw.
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
        /// Contains no await, so it runs start to finish synchronously and returns a completed
        /// task. Output order follows the statement order exactly, so moving a block moves its
        /// markup in the page.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one write with a start position, a length
            // and whether the text is literal, for diagnostics. The pairs must stay balanced
            // around every Write and WriteLiteral.
            BeginContext(126, 29, true);
            WriteLiteral("\r\n<li class=\"list-group-item\"");
            EndContext();
            // BeginWriteAttribute's last argument is how many WriteAttributeValue calls follow (2
            // here), and EndWriteAttribute closes the attribute. The two parts join without a
            // separator, so Model.Id 42 gives id="paramList_42", which scripts can use to find the
            // item for a parameter.
            BeginWriteAttribute("id", " id=\"", 155, "\"", 179, 2);
            WriteAttributeValue("", 160, "paramList_", 160, 10, true);
            // The false flag marks Model.Id as a value rather than literal text, so it is
            // HTML-encoded when written.
            WriteAttributeValue("", 170, Model.Id, 170, 9, false);
            EndWriteAttribute();
            BeginContext(180, 1, true);
            WriteLiteral(" ");
            EndContext();
#line 1 "/Views/Tasks/Parameters/CheckBox.cshtml"
// Hides the whole item when an IsHidden entry equals "true" exactly, or when a
// VisibilityExpression entry is anything but the empty string. A VisibilityExpression whose Value
// is null also passes the != "" test and hides the item. Here the IsHidden match is
// case-sensitive, while the layout choice further down lowercases first, so IsHidden "True" keeps
// the item visible here but still selects the hidden-checkbox layout.
if (Model.Config.Any(x => x.Name.Equals("IsHidden") && x.Value == "true") || Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != ""))
{

#line default
#line hidden
            BeginContext(346, 22, true);
            // The leading and trailing spaces keep this attribute apart from the id before it and
            // the closing ">" after it.
            WriteLiteral(" style=\"display:none\" ");
            EndContext();
#line 1 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                                                                    }

#line default
#line hidden
            BeginContext(377, 134, true);
            // Opens the item's start tag left by the optional style attribute, then the wrapper
            // and label markup.
            WriteLiteral(">\r\n\r\n    <div class=\"form-group parameter-main-wrapper\">\r\n\r\n        <div class=\"col-lg-12\">\r\n            <label class=\"control-label\">");
            EndContext();
            BeginContext(512, 17, false);
#line 8 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                   // Write HTML-encodes the display name, so characters such as
                                   // "<" appear as text inside the label.
                                   Write(Model.DisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(529, 12, true);
            WriteLiteral("</label>\r\n\r\n");
            EndContext();
#line 10 "/Views/Tasks/Parameters/CheckBox.cshtml"
             // Only a value of exactly true adds the marker; false, and null if the property is
             // nullable, leave the label bare.
             if (Model.IsOptional == true)
            {

#line default
#line hidden
            BeginContext(596, 1, true);
            WriteLiteral("(");
            EndContext();
            BeginContext(598, 14, false);
#line 12 "/Views/Tasks/Parameters/CheckBox.cshtml"
           // The localized Optional resource text goes inside the parentheses written around it,
           // e.g. "(Optional)".
           Write(RALVIDOR.Flowster.Web.Resources.Tasks.Optional);

#line default
#line hidden
            EndContext();
            BeginContext(612, 1, true);
            WriteLiteral(")");
            EndContext();
#line 12 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                          }

#line default
#line hidden
            BeginContext(623, 35, true);
            WriteLiteral("\r\n            <button type=\"button\"");
            EndContext();
            // Three parts build onclick: the call prefix, the flag with a space before it, and the
            // closing ");". The result is e.g. onclick="triggerDependencyCheck($(this), true);".
            BeginWriteAttribute("onclick", " onclick=\"", 658, "\"", 750, 3);
            WriteAttributeValue("", 668, "triggerDependencyCheck($(this),", 668, 31, true);
            // ViewData["triggerOnEmpty"] must be set by the caller; a missing key reads as null
            // and ToString then throws. ToLower turns a bool's "True"/"False" into the JavaScript
            // literals true/false.
            WriteAttributeValue(" ", 699, ViewData["triggerOnEmpty"].ToString().ToLower(), 700, 48, false);
            WriteAttributeValue("", 748, ");", 748, 2, true);
            EndWriteAttribute();
            BeginContext(751, 170, true);
            // The refresh button starts with the "hide" class, so it is not shown until a script
            // removes that class.
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n        </div>\r\n        <div class=\"col-lg-12\">\r\n            ");
            EndContext();
            BeginContext(922, 27, false);
#line 15 "/Views/Tasks/Parameters/CheckBox.cshtml"
       // Html.Raw writes Description without HTML-encoding, so any markup stored in it is rendered
       // as markup, not shown as text.
       Write(Html.Raw(Model.Description));

#line default
#line hidden
            EndContext();
            BeginContext(949, 30, true);
            WriteLiteral("\r\n        </div>\r\n        <div");
            EndContext();
            // The class attribute always has "col-lg-12 parameter-wrapper" and adds
            // "hasDependencies" only when the parameter has dependents, which scripts can use to
            // pick wrappers to watch.
            BeginWriteAttribute("class", " class=\"", 979, "\"", 1061, 3);
            WriteAttributeValue("", 987, "col-lg-12", 987, 9, true);
            WriteAttributeValue(" ", 996, "parameter-wrapper", 997, 18, true);
#line 17 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue(" ", 1014, Model.Dependents.Any() ? "hasDependencies" : "", 1015, 46, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1062, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#line 18 "/Views/Tasks/Parameters/CheckBox.cshtml"
             // First layout, and it takes precedence over ReadOnly: it is chosen when an IsHidden
             // entry, lowercased, equals "true", so "TRUE" and "True" also match. A null Value
             // gives null via ?. and does not match.
             if (Model.Config.Any(x => x.Name.Equals("IsHidden") && x.Value?.ToLower() == "true"))
            {
                // The checked test here is case-sensitive on DefaultValue's string form: "true"
                // checks the box, while "True" (a bool's ToString) does not. A null DefaultValue
                // would throw here, unlike the null-safe test in the ReadOnly layout.
                if (Model.DefaultValue.ToString().Equals("true"))
                {

#line default
#line hidden
            BeginContext(1266, 195, true);
            // The box is kept in the form but styled display:none. It is not disabled, so when
            // checked it still submits with the form.
            WriteLiteral("                    <div class=\"checkbox checkbox-primary\">\r\n                        <input type=\"checkbox\" class=\"selectfirst thevalue\" style=\"width:10%;display:none\" checked=\"checked\" data-id=\"");
            EndContext();
            BeginContext(1462, 8, false);
#line 23 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                           // data-id carries the parameter's Id; data-pgid,
                                                                                                                                           // written next, carries its parameter group id.
                                                                                                                                           Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1470, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(1484, 24, false);
#line 23 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                  Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(1508, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(1527, 101, false);
#line 23 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                                                            // Joins the keys of DependsOn with commas, e.g. keys
                                                                                                                                                                                                            // 3 and 7 give data-dependson="3,7"; an empty
                                                                                                                                                                                                            // DependsOn gives an empty attribute. The
                                                                                                                                                                                                            // String.Format("{0}", ...) wrapper returns the same
                                                                                                                                                                                                            // text as the key's ToString.
                                                                                                                                                                                                            Write(string.Join(",", Model.DependsOn.Select(pair => @String.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(1628, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 1629, "\"", 1647, 1);
#line 23 "/Views/Tasks/Parameters/CheckBox.cshtml"
// The checkbox and the hidden input below share Model.Name, so both post under one field name.
WriteAttributeValue("", 1636, Model.Name, 1636, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1648, 20, true);
            WriteLiteral(" data-dependencies=\"");
            EndContext();
            BeginContext(1669, 50, false);
#line 23 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                  // Lists the keys of Dependents the same way, e.g.
                                                                                  // "5,9", so CheckDependencies can find the
                                                                                  // parameters that depend on this one.
                                                                                  Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(1719, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 1720, "\"", 1804, 3);
            WriteAttributeValue("", 1731, "CheckDependencies(this,", 1731, 23, true);
            // Gives CheckDependencies the same lowercase triggerOnEmpty flag as the refresh
            // button, and it has the same non-null requirement.
            WriteAttributeValue(" ", 1754, ViewData["triggerOnEmpty"].ToString().ToLower(), 1755, 48, false);
            WriteAttributeValue("", 1803, ")", 1803, 1, true);
            EndWriteAttribute();
            BeginContext(1805, 85, true);
            // This hidden input always posts "off" under the same name. A checkbox without a value
            // attribute posts "on" only when checked, so a checked box sends "on" then "off", and
            // an unchecked one sends only "off".
            WriteLiteral(" />\r\n                    </div>\r\n                    <input type='hidden' value='off'");
            EndContext();
            BeginWriteAttribute("name", " name='", 1890, "'", 1908, 1);
#line 25 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 1897, Model.Name, 1897, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1909, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#line 26 "/Views/Tasks/Parameters/CheckBox.cshtml"
                }
                else
                {

#line default
#line hidden
            BeginContext(1972, 177, true);
            // Same hidden layout as above without checked="checked", so the box starts unchecked
            // and the form posts only the hidden "off" unless a script checks it.
            WriteLiteral("                    <div class=\"checkbox checkbox-primary\">\r\n                        <input type=\"checkbox\" class=\"selectfirst thevalue\" style=\"width:10%;display:none\" data-id=\"");
            EndContext();
            BeginContext(2150, 8, false);
#line 31 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                         Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2158, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(2172, 24, false);
#line 31 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(2196, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2215, 101, false);
#line 31 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                                          Write(string.Join(",", Model.DependsOn.Select(pair => @String.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2316, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 2317, "\"", 2335, 1);
#line 31 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 2324, Model.Name, 2324, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            // In this layout onchange comes before data-dependencies; attribute order does not
            // change how scripts read them.
            BeginWriteAttribute("onchange", " onchange=\"", 2336, "\"", 2420, 3);
            WriteAttributeValue("", 2347, "CheckDependencies(this,", 2347, 23, true);
            WriteAttributeValue(" ", 2370, ViewData["triggerOnEmpty"].ToString().ToLower(), 2371, 48, false);
            WriteAttributeValue("", 2419, ")", 2419, 1, true);
            EndWriteAttribute();
            BeginContext(2421, 20, true);
            WriteLiteral(" data-dependencies=\"");
            EndContext();
            BeginContext(2442, 50, false);
#line 31 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                  Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(2492, 86, true);
            // Same paired "off" input as the checked hidden layout, so both hidden variants post
            // the same field shape.
            WriteLiteral("\" />\r\n                    </div>\r\n                    <input type='hidden' value='off'");
            EndContext();
            BeginWriteAttribute("name", " name='", 2578, "'", 2596, 1);
#line 33 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 2585, Model.Name, 2585, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2597, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#line 34 "/Views/Tasks/Parameters/CheckBox.cshtml"
                }
} else if (Model.Config.Any(x => x.Name.Equals("ReadOnly") && x.Value?.ToLower() == "true")) {
    // ReadOnly layout, used only when IsHidden did not match. Casting to object lets ?. handle a
    // null DefaultValue: null becomes null, fails the "true" test and falls to the unchecked box.
    // Lowercasing means "True" and "TRUE" count as checked.
    if (((object)Model.DefaultValue)?.ToString().ToLower()=="true") {

#line default
#line hidden
            BeginContext(2889, 217, true);
            // The box is visible, but onclick="return false;" stops clicks from toggling it, and
            // the disabled attribute written at its end keeps it out of the submitted form.
            WriteLiteral("                        <div class=\"checkbox checkbox-primary\">\r\n\r\n                            <input type=\"checkbox\" class=\"selectfirst thevalue\" style=\"width:10%;\" checked=\"checked\" onclick=\"return false;\" data-id=\"");
            EndContext();
            BeginContext(3107, 8, false);
#line 40 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3115, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(3129, 24, false);
#line 40 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                        Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(3153, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(3172, 101, false);
#line 40 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                                                                    Write(string.Join(",", Model.DependsOn.Select(pair => @String.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(3273, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 3274, "\"", 3292, 1);
#line 40 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 3281, Model.Name, 3281, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 3293, "\"", 3377, 3);
            WriteAttributeValue("", 3304, "CheckDependencies(this,", 3304, 23, true);
            // onchange is still wired for read-only boxes, so scripts that raise change themselves
            // can still reach CheckDependencies.
            WriteAttributeValue(" ", 3327, ViewData["triggerOnEmpty"].ToString().ToLower(), 3328, 48, false);
            WriteAttributeValue("", 3376, ")", 3376, 1, true);
            EndWriteAttribute();
            BeginContext(3378, 20, true);
            WriteLiteral(" data-dependencies=\"");
            EndContext();
            BeginContext(3399, 50, false);
#line 40 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                                             Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(3449, 102, true);
            // Because the disabled box never submits, this hidden input alone carries the value,
            // and here it is "on" to match the checked default.
            WriteLiteral("\" disabled />\r\n                        </div>\r\n                        <input type='hidden' value='on'");
            EndContext();
            BeginWriteAttribute("name", " name='", 3551, "'", 3569, 1);
#line 42 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 3558, Model.Name, 3558, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(3570, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#line 43 "/Views/Tasks/Parameters/CheckBox.cshtml"
    }
    else
    {

#line default
#line hidden
            BeginContext(3645, 197, true);
            // Unchecked read-only box: like the checked one but without checked="checked".
            WriteLiteral("                        <div class=\"checkbox checkbox-primary\">\r\n                            <input type=\"checkbox\" class=\"selectfirst thevalue\" style=\"width:10%;\" onclick=\"return false;\" data-id=\"");
            EndContext();
            BeginContext(3843, 8, false);
#line 47 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3851, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(3865, 24, false);
#line 47 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                            Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(3889, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(3908, 101, false);
#line 47 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                                        Write(string.Join(",", Model.DependsOn.Select(pair => @String.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(4009, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 4010, "\"", 4028, 1);
#line 47 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 4017, Model.Name, 4017, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 4029, "\"", 4113, 3);
            WriteAttributeValue("", 4040, "CheckDependencies(this,", 4040, 23, true);
            WriteAttributeValue(" ", 4063, ViewData["triggerOnEmpty"].ToString().ToLower(), 4064, 48, false);
            WriteAttributeValue("", 4112, ")", 4112, 1, true);
            EndWriteAttribute();
            BeginContext(4114, 20, true);
            WriteLiteral(" data-dependencies=\"");
            EndContext();
            BeginContext(4135, 50, false);
#line 47 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(4185, 103, true);
            // The hidden input posts "off" here, matching the unchecked default, since the
            // disabled box sends nothing.
            WriteLiteral("\" disabled />\r\n                        </div>\r\n                        <input type='hidden' value='off'");
            EndContext();
            BeginWriteAttribute("name", " name='", 4288, "'", 4306, 1);
#line 49 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 4295, Model.Name, 4295, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(4307, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#line 50 "/Views/Tasks/Parameters/CheckBox.cshtml"
    }
} else {
    // Editable layout, used when neither IsHidden nor ReadOnly matched. The comparison ignores
    // case, so "true", "True" and "TRUE" all start the box checked. A null DefaultValue would
    // throw at ToString.
    if (Model.DefaultValue.ToString().Equals("true", StringComparison.InvariantCultureIgnoreCase)) {

#line default
#line hidden
            BeginContext(4532, 191, true);
            // A visible, enabled box; its checked state goes to the server through the checkbox
            // and hidden-input pair written below.
            WriteLiteral("                        <div class=\"checkbox checkbox-primary\">\r\n                            <input type=\"checkbox\" class=\"selectfirst thevalue\" style=\"width:10%;\" checked=\"checked\" data-id=\"");
            EndContext();
            BeginContext(4724, 8, false);
#line 55 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                               Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(4732, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(4746, 24, false);
#line 55 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                             Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(4770, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(4789, 101, false);
#line 55 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                             Write(string.Join(",", Model.DependsOn.Select(pair => @String.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(4890, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 4891, "\"", 4909, 1);
#line 55 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 4898, Model.Name, 4898, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 4910, "\"", 4994, 3);
            WriteAttributeValue("", 4921, "CheckDependencies(this,", 4921, 23, true);
            WriteAttributeValue(" ", 4944, ViewData["triggerOnEmpty"].ToString().ToLower(), 4945, 48, false);
            WriteAttributeValue("", 4993, ")", 4993, 1, true);
            EndWriteAttribute();
            BeginContext(4995, 20, true);
            WriteLiteral(" data-dependencies=\"");
            EndContext();
            BeginContext(5016, 50, false);
#line 55 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(5066, 94, true);
            // Checked editable box: if the user leaves it checked the form sends "on" then "off";
            // if they clear it, only "off".
            WriteLiteral("\" />\r\n                        </div>\r\n                        <input type='hidden' value='off'");
            EndContext();
            BeginWriteAttribute("name", " name='", 5160, "'", 5178, 1);
#line 57 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 5167, Model.Name, 5167, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(5179, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#line 58 "/Views/Tasks/Parameters/CheckBox.cshtml"
    }
    else
    {

#line default
#line hidden
            BeginContext(5254, 173, true);
            // Unchecked editable box: identical hooks and paired hidden "off" input, without
            // checked="checked".
            WriteLiteral("                        <div class=\"checkbox checkbox-primary\">\r\n                            <input type=\"checkbox\" class=\"selectfirst thevalue\" style=\"width:10%;\" data-id=\"");
            EndContext();
            BeginContext(5428, 8, false);
#line 62 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                           Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(5436, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(5450, 24, false);
#line 62 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                         Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(5474, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(5493, 101, false);
#line 62 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                                         Write(string.Join(",", Model.DependsOn.Select(pair => @String.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(5594, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 5595, "\"", 5613, 1);
#line 62 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 5602, Model.Name, 5602, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 5614, "\"", 5698, 3);
            WriteAttributeValue("", 5625, "CheckDependencies(this,", 5625, 23, true);
            WriteAttributeValue(" ", 5648, ViewData["triggerOnEmpty"].ToString().ToLower(), 5649, 48, false);
            WriteAttributeValue("", 5697, ")", 5697, 1, true);
            EndWriteAttribute();
            BeginContext(5699, 20, true);
            WriteLiteral(" data-dependencies=\"");
            EndContext();
            BeginContext(5720, 50, false);
#line 62 "/Views/Tasks/Parameters/CheckBox.cshtml"
                                                                                                                                                              Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(5770, 94, true);
            WriteLiteral("\" />\r\n                        </div>\r\n                        <input type='hidden' value='off'");
            EndContext();
            BeginWriteAttribute("name", " name='", 5864, "'", 5882, 1);
#line 64 "/Views/Tasks/Parameters/CheckBox.cshtml"
WriteAttributeValue("", 5871, Model.Name, 5871, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(5883, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#line 65 "/Views/Tasks/Parameters/CheckBox.cshtml"
    }
}

#line default
#line hidden
            BeginContext(5943, 43, true);
            // Closes the parameter-wrapper div, the form-group div and the list item opened at the
            // start, whichever layout was written.
            WriteLiteral("\r\n        </div>\r\n    </div>\r\n\r\n\r\n\r\n</li>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
