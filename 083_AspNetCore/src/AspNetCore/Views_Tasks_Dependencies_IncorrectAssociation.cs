/*
 * Renders one workflow parameter as a localized message inside a text element, followed by a
 * hidden text input whose attributes carry the parameter's name, id, group id and the keys of its
 * dependents and dependencies for client-side script. ExecuteAsync writes the markup strictly in
 * source order, alternating literal chunks with model-derived values. Each BeginContext/EndContext
 * pair brackets one chunk with its offset and length in the view source, and
 * BeginWriteAttribute/EndWriteAttribute assemble attributes built from several parts. The model
 * supplies every value except the onblur flag, which is read from ViewData.
 */
#pragma checksum "C:\MyFiles\TFS\Flowster\WebFrontEnd\Views\Tasks\Dependencies\IncorrectAssociation.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "23460adf37587a8ad7031ecb62d15a553579becc03d1553c0f1002b479d0ddd8"
namespace AspNetCore {
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    using static global::RALVIDOR.Flowster.Web.Resources.Shared;
    using static global::RALVIDOR.Flowster.Web.Resources.Tasks;
    #nullable disable
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewComponents;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Resources;
    using RALVIDOR.Flowster.DAL.DtoLibrary;
    using RALVIDOR.Flowster.Web.Services;
    using RALVIDOR.Flowster.Web.Services.Interfaces;
    using Microsoft.Extensions.Localization;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using Microsoft.AspNetCore.Identity;
    using RALVIDOR.Flowster.Web;
    using Microsoft.AspNetCore.Http;
    #line hidden
    // The SHA-256 hashes tie this class to the view source and to the shared imports file, so
    // either file changing can be detected as a mismatch.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"23460adf37587a8ad7031ecb62d15a553579becc03d1553c0f1002b479d0ddd8", @"/Views/Tasks/Dependencies/IncorrectAssociation.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    #nullable restore
    public class Views_Tasks_Dependencies_IncorrectAssociation : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Contains no await and so completes synchronously, which is why warning 1998 is
        /// suppressed around it; reordering its calls would reorder the emitted HTML.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            BeginContext(126, 10, true);
            WriteLiteral("\r\n\r\n<text>");
            EndContext();
            BeginContext(137, 21, false);
#nullable restore
#line 7 "C:\MyFiles\TFS\Flowster\WebFrontEnd\Views\Tasks\Dependencies\IncorrectAssociation.cshtml"
// Write HTML-encodes the localized resource string, so markup characters in the translation are
// shown as text rather than parsed.
Write(Shared.IncorrentAssoc);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(158, 15, true);
            WriteLiteral("</text>\r\n<input");
            EndContext();
            // Declares three value parts. For a Name of "age" the result is class="thevalue
            // regex_age": the second part's " " prefix supplies the space, and the third part has
            // an empty prefix, so it joins directly onto "regex_".
            BeginWriteAttribute("class", " class=\"", 173, "\"", 207, 3);
            WriteAttributeValue("", 181, "thevalue", 181, 8, true);
            WriteAttributeValue(" ", 189, "regex_", 190, 7, true);
#nullable restore
#line 9 "C:\MyFiles\TFS\Flowster\WebFrontEnd\Views\Tasks\Dependencies\IncorrectAssociation.cshtml"
WriteAttributeValue("", 196, Model.Name, 196, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(208, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(219, 8, false);
#nullable restore
#line 9 "C:\MyFiles\TFS\Flowster\WebFrontEnd\Views\Tasks\Dependencies\IncorrectAssociation.cshtml"
                                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(227, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(241, 24, false);
#nullable restore
#line 9 "C:\MyFiles\TFS\Flowster\WebFrontEnd\Views\Tasks\Dependencies\IncorrectAssociation.cshtml"
                                                                                       Write(Model.IdWfParameterGroup);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(265, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(287, 50, false);
#nullable restore
#line 9 "C:\MyFiles\TFS\Flowster\WebFrontEnd\Views\Tasks\Dependencies\IncorrectAssociation.cshtml"
                                                                                                                                           // Joins the Dependents keys with commas, e.g. keys 4
                                                                                                                                           // and 9 give "4,9" and an empty collection gives an
                                                                                                                                           // empty attribute; Dependents must be non-null for
                                                                                                                                           // Select to run.
                                                                                                                                           Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(337, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(356, 101, false);
#nullable restore
#line 9 "C:\MyFiles\TFS\Flowster\WebFrontEnd\Views\Tasks\Dependencies\IncorrectAssociation.cshtml"
                                                                                                                                                                                           // string.Format("{0}", key.ToString()) yields the
                                                                                                                                                                                           // key's plain string, so keys 2 and 7 produce "2,7",
                                                                                                                                                                                           // the same shape as data-dependencies.
                                                                                                                                                                                           Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(457, 34, true);
            // The input is hidden by inline style, not by type, so it stays a text field that
            // still takes part in form posts.
            WriteLiteral("\" style=\"display:none\" type=\"text\"");
            EndContext();
            // Name is reused as the form field name, matching the regex_ class suffix written
            // above.
            BeginWriteAttribute("name", " name=\"", 491, "\"", 509, 1);
#nullable restore
#line 9 "C:\MyFiles\TFS\Flowster\WebFrontEnd\Views\Tasks\Dependencies\IncorrectAssociation.cshtml"
WriteAttributeValue("", 498, Model.Name, 498, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // For a boolean true in ViewData["triggerOnEmpty"], ToString gives "True" and ToLower
            // turns it into the script literal true, so the handler becomes
            // CheckDependencies(this, true), with the " " prefix supplying the space. The key must
            // be present, because calling ToString on a missing entry's null throws.
            BeginWriteAttribute("onblur", " onblur=\"", 510, "\"", 592, 3);
            WriteAttributeValue("", 519, "CheckDependencies(this,", 519, 23, true);
            WriteAttributeValue(" ", 542, 
#nullable restore
#line 9 "C:\MyFiles\TFS\Flowster\WebFrontEnd\Views\Tasks\Dependencies\IncorrectAssociation.cshtml"
                                                                                                          ViewData["triggerOnEmpty"].ToString().ToLower()

#line default
#line hidden
#nullable disable
            , 543, 48, false);
            WriteAttributeValue("", 591, ")", 591, 1, true);
            EndWriteAttribute();
            BeginContext(593, 5, true);
            // Closes the input as a self-closing element, ending the output.
            WriteLiteral(" />\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are assigned by the view engine before ExecuteAsync runs; none of them
        /// is read by the markup above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
