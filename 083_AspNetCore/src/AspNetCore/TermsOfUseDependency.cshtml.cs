/*
 * Renders one workflow parameter as a terms-of-use block: a read-only textarea that shows the
 * stored message, and a checkbox whose label is the localized acceptance text. ExecuteAsync writes
 * everything in order, starting with an inline script whose element ids and function names all end
 * in Model.Id. The script ties the checkbox to the visibility of the parameter list that has the
 * same id. The textarea carries the parameter's id, group, dependency keys and default value in
 * data attributes, and calls CheckDependencies when it changes.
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
#line 3 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
#line 4 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;

#line default
#line hidden
#line 5 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
#line 6 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
using System.Web;

#line default
#line hidden
    /// <summary>
    /// Each attribute pairs a view source path with its SHA-256 checksum, one for this view and one
    /// for the shared imports.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"dcd8f3bb568c05b85d2d8bf63a18753bc87533d23ab7398ad84dd3a079a504a6", @"/Views/Tasks/Dependencies/TermsOfUseDependency.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_TermsOfUseDependency : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Nothing in the body is awaited, so all output is written synchronously into the page's
        /// writer in source order.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one chunk of output with its offset and
            // length in the view source and a flag for whether the chunk is literal text.
            BeginContext(204, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(236, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 8 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
  
    // The stored message is decoded here because Write re-encodes it further down. Text saved as
    // "&amp;" therefore shows up in the textarea as "&" and not as the literal "&amp;".
    string jsValue = System.Web.HttpUtility.HtmlDecode(ParameterHelper.GetValueFromConfig(Model, "Message", false));

#line default
#line hidden
            BeginContext(330, 193, true);
            // The script runs on DOM ready. Its function names are built by appending the
            // parameter id, so the page must define OnCurrentPage and termsChange functions with
            // that suffix. For example, Id 42 needs OnCurrentPage42() and termsChange42().
            WriteLiteral("<script type=\"text/javascript\">\r\n    $(function(){\r\n    //by default the buttons are disabled when this control is loaded, but they are disabled just on the current page\r\n      if(OnCurrentPage");
            EndContext();
            BeginContext(525, 8, false);
#line 12 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
             // Write HTML-encodes Model.Id, and here the result becomes part of a JavaScript
             // identifier. The id therefore has to be something that stays valid inside a function
             // name, such as a number.
             Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(534, 421, true);
            // When the parameter is on the current page, the Next, Start and Resume buttons start
            // out disabled. They stay that way until termsChange for this id runs.
            WriteLiteral(@"())
      {
            $('#nextButton').attr(""disabled"", true);
            $('#startButton').attr(""disabled"", true);
            $(""#resumeButton"").attr(""disabled"", true);
        }

       var observer = new MutationObserver(function(mutations) { //create a mutatioin observer to listen the changes from style if is diplayed or not
       mutations.forEach(function(mutationRecord) {
        if(!OnCurrentPage");
            EndContext();
            BeginContext(957, 8, false);
#line 21 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                         Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(966, 68, true);
            // The mutation callback runs on each style change. When the parameter is not on the
            // current page, the box is forced to checked and termsChange runs, so terms on other
            // pages never hold the buttons back.
            WriteLiteral("()) //only for the current page\r\n         {\r\n           $(\"#chkTerms");
            EndContext();
            BeginContext(1036, 8, false);
#line 23 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                          Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1045, 49, true);
            WriteLiteral("\").prop('checked', true);\r\n           termsChange");
            EndContext();
            BeginContext(1096, 8, false);
#line 24 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1105, 61, true);
            // On the current page, a hidden parameter list counts as accepted and a visible one
            // clears the box. In both cases termsChange is called so the buttons follow the new
            // state.
            WriteLiteral("();\r\n           return;\r\n         }\r\n       if($(\"#paramList_");
            EndContext();
            BeginContext(1167, 8, false);
#line 27 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                               Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1175, 62, true);
            WriteLiteral("\").css(\"display\")==\"none\")\r\n         {\r\n          $(\"#chkTerms");
            EndContext();
            BeginContext(1239, 8, false);
#line 29 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                           Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1248, 48, true);
            WriteLiteral("\").prop('checked', true);\r\n          termsChange");
            EndContext();
            BeginContext(1298, 8, false);
#line 30 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1307, 55, true);
            WriteLiteral("();\r\n         }else\r\n         {\r\n          $(\"#chkTerms");
            EndContext();
            BeginContext(1364, 8, false);
#line 33 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                           Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1373, 49, true);
            WriteLiteral("\").prop('checked', false);\r\n          termsChange");
            EndContext();
            BeginContext(1424, 8, false);
#line 34 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1433, 100, true);
            // The observer watches the element with id paramList_ plus the id, for example
            // paramList_42.
            WriteLiteral("();\r\n          }\r\n         });\r\n       });\r\n        var target = document.getElementById(\'paramList_");
            EndContext();
            BeginContext(1534, 8, false);
#line 38 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1542, 117, true);
            // The attribute filter limits callbacks to changes of the style attribute. Because an
            // observer reports only later changes, the state at load is checked separately right
            // after observe is called.
            WriteLiteral("\');\r\n        observer.observe(target, { attributes : true, attributeFilter : [\'style\'] });\r\n        if($(\"#paramList_");
            EndContext();
            BeginContext(1660, 8, false);
#line 40 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                               Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1668, 61, true);
            // At load, a list that is already hidden is treated as accepted, the same as in the
            // callback. A list that is visible at load is left as it is, so the user has to tick
            // the box.
            WriteLiteral("\").css(\"display\")==\"none\")\r\n        {\r\n          $(\"#chkTerms");
            EndContext();
            BeginContext(1731, 8, false);
#line 42 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                           Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1740, 48, true);
            WriteLiteral("\").prop(\'checked\', true);\r\n          termsChange");
            EndContext();
            BeginContext(1790, 8, false);
#line 43 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1799, 109, true);
            // The textarea holds the agreement text. Its id, class, name and data attributes carry
            // the parameter metadata that the dependency script reads.
            WriteLiteral("();\r\n        }\r\n\r\n    });\r\n\r\n\r\n\r\n</script>\r\n<div class=\"row\">\r\n    <div class=\"col-md-12\">\r\n        <textarea");
            EndContext();
            // The id is the fixed prefix followed by the encoded Id, so Id 42 gives
            // textareaAgreement42.
            BeginWriteAttribute("id", " id=\"", 1908, "\"", 1941, 2);
            WriteAttributeValue("", 1913, "textareaAgreement", 1913, 17, true);
#line 55 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
WriteAttributeValue("", 1930, Model.Id, 1930, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1942, 9, true);
            // Readonly lets the text be shown and posted without being edited.
            WriteLiteral(" readonly");
            EndContext();
            // Each value after the first gets a space prefix, and Model.Name is appended directly
            // to regex_. A Name of "agree" gives class="form-control thevalue regex_agree".
            BeginWriteAttribute("class", " class=\"", 1951, "\"", 1998, 4);
            WriteAttributeValue("", 1959, "form-control", 1959, 12, true);
            WriteAttributeValue(" ", 1971, "thevalue", 1972, 9, true);
            WriteAttributeValue(" ", 1980, "regex_", 1981, 7, true);
#line 55 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
WriteAttributeValue("", 1987, Model.Name, 1987, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1999, 19, true);
            WriteLiteral(" rows=\"6\" data-id=\"");
            EndContext();
            BeginContext(2019, 8, false);
#line 55 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                                                                         Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2027, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(2041, 24, false);
#line 55 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                                                                                                           // data-pgid records the parameter group this
                                                                                                                           // parameter belongs to.
                                                                                                                           Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(2065, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2084, 101, false);
#line 55 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                                                                                                                                                                                                                                                        // The keys of DependsOn are joined with commas, so
                                                                                                                                                                                                                                                                        // keys 3 and 7 give "3,7". An empty collection
                                                                                                                                                                                                                                                                        // writes an empty attribute value.
                                                                                                                                                                                                                                                                        Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2185, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(2207, 50, false);
#line 55 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                                                                                                                                                                                                                                                                                                                            // The keys of Dependents are joined the same way.
                                                                                                                                                                                                                                                                                                                                            // string.Join calls ToString on each key.
                                                                                                                                                                                                                                                                                                                                            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(2257, 21, true);
            WriteLiteral("\" data-defaultValue=\"");
            EndContext();
            BeginContext(2279, 18, false);
#line 55 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                             // Write encodes DefaultValue. A null default writes
                                                                                                                                                                                                                                                                                                                                                                                                                             // nothing, which leaves the attribute empty.
                                                                                                                                                                                                                                                                                                                                                                                                                             Write(Model.DefaultValue);

#line default
#line hidden
            EndContext();
            BeginContext(2297, 1, true);
            WriteLiteral("\"");
            EndContext();
            // This attribute has only one value, so a null Model.Name drops the whole name
            // attribute, and the textarea would then not be posted under a field name.
            BeginWriteAttribute("name", " name=\"", 2298, "\"", 2316, 1);
#line 55 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
WriteAttributeValue("", 2305, Model.Name, 2305, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 2317, "\"", 2401, 3);
            WriteAttributeValue("", 2328, "CheckDependencies(this,", 2328, 23, true);
            // ViewData must contain a triggerOnEmpty entry, because a missing entry makes ToString
            // throw while rendering. Its text is lower-cased so that a bool renders as the
            // JavaScript literal true or false, for example CheckDependencies(this, true).
            WriteAttributeValue(" ", 2351, ((ViewData["triggerOnEmpty"]).ToString().ToLower()), 2352, 48, false);
            WriteAttributeValue("", 2400, ")", 2400, 1, true);
            EndWriteAttribute();
            BeginContext(2402, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(2404, 12, false);
#line 57 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
            // The decoded message is written as the textarea's content between the tags, so line
            // breaks in it are kept.
            Write(jsValue);

#line default
#line hidden
            EndContext();
            BeginContext(2416, 146, true);
            // The chk-terms class is shared by every terms checkbox, while the id set below tells
            // one parameter's checkbox apart from another.
            WriteLiteral("</textarea>\r\n    </div>\r\n</div>\r\n<div class=\"row\">\r\n    <div class=\"col-md-12\">\r\n        <input type=\"checkbox\" class=\"form-check-input chk-terms\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 2562, "\"", 2586, 2);
            WriteAttributeValue("", 2567, "chkTerms", 2567, 8, true);
#line 61 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
WriteAttributeValue("", 2575, Model.Id, 2575, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            // Ticking the box by hand calls the same termsChange function for this id that the
            // script calls. Manual and automatic changes therefore update the buttons the same
            // way.
            BeginWriteAttribute("onchange", " onchange=\"", 2587, "\"", 2622, 3);
            WriteAttributeValue("", 2598, "termsChange", 2598, 11, true);
#line 61 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
WriteAttributeValue("", 2609, Model.Id, 2609, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 2620, "()", 2620, 2, true);
            EndWriteAttribute();
            BeginContext(2623, 36, true);
            WriteLiteral(" />&nbsp<label class=\"control-label\"");
            EndContext();
            // The label's for attribute matches the checkbox id, so clicking the text also toggles
            // the box.
            BeginWriteAttribute("for", " for=\"", 2659, "\"", 2684, 2);
            WriteAttributeValue("", 2665, "chkTerms", 2665, 8, true);
#line 61 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
WriteAttributeValue("", 2673, Model.Id, 2673, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2685, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(2687, 35, false);
#line 61 ".\Tasks\Dependencies\TermsOfUseDependency.cshtml"
                                                                                                                                        // The label text comes from the shared localized
                                                                                                                                        // resources and is HTML-encoded when written.
                                                                                                                                        Write(Shared.IHaveReadTheAboveAndAcceptIt);

#line default
#line hidden
            EndContext();
            BeginContext(2722, 28, true);
            WriteLiteral("</label>\r\n    </div>\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These helper properties are set by the view engine's property injection before the page
        /// runs, and only the view engine assigns them because their setters are private.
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
