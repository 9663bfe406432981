/*
 * Renders the grid style dialog: an inline script, two shared partials, then a Bootstrap modal
 * with two read-only colour inputs. ExecuteAsync writes these in a fixed order, and the modal
 * buttons call saveStyleValues and revertValues with the id GridPopup. fillStyleDefaultValues
 * reads the current background colours of the grid's styled buttons and table header cells. It
 * puts them into the swatch icons, the text inputs and their target-default-value attributes. The
 * only server values written are the Settings.Save and Settings.Close labels.
 */
#pragma checksum "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\Shared\CustomDesign\DesignModals\Grid.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "2081130bde0ea38faf39ba9ec6118fa63bece47e525227b22189397d118e021c"
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 2 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ModelBinding;

#line default
#line hidden
#line 3 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Features;

#line default
#line hidden
#line 4 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden
#line 5 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Controllers;

#line default
#line hidden
#line 6 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Models;

#line default
#line hidden
#line 7 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Services;

#line default
#line hidden
#line 8 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 9 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 10 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 11 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 12 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
#line 13 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#line 14 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 15 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 16 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 17 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Web.Services;

#line default
#line hidden
#line 18 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#line 19 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#line 20 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 21 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 22 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 23 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
    /// <summary>
    /// The SHA-256 checksums identify the content of the Grid view and the shared imports file this
    /// class matches. The dynamic model is never read.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"2081130bde0ea38faf39ba9ec6118fa63bece47e525227b22189397d118e021c", @"/Views/Shared/CustomDesign/DesignModals/Grid.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_CustomDesign_DesignModals_Grid : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the response in one pass, with every BeginContext matched by an EndContext around
        /// exactly one span.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // The span starts at character 35 of Grid.cshtml and its 724 characters are the whole
            // script below, written as one literal.
            BeginContext(35, 724, true);
            // Both selectors are scoped under .grid-custom-design, and css() returns the value of
            // the first match only. Each value is stored twice: as the visible input value and as
            // target-default-value, which keeps the starting colour.
            WriteLiteral(@"
<script type=""text/javascript"">
    function fillStyleDefaultValues() {
        //get default colors

        var btnSuccessColor = $("".grid-custom-design .btn-custom-style"").css(""background-color"");
        var tableHeader = $("".grid-custom-design .fixed_header th"").css(""background-color"");

        $(""#viewBtnSuccessColor"").css(""color"", btnSuccessColor);
        $(""#viewHeaderColor"").css(""color"",tableHeader);

        $(""#txtviewBtnSuccessColor"").attr(""target-default-value"", btnSuccessColor);
        $(""#txtviewBtnSuccessColor"").val(btnSuccessColor);

        $(""#txtviewHeaderColor"").attr(""target-default-value"", tableHeader);
        $(""#txtviewHeaderColor"").val(tableHeader);
    }

</script>
");
            // Closes the script span before the partial renders, which sit outside any context.
            EndContext();
#line 22 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\Shared\CustomDesign\DesignModals\Grid.cshtml"
// Awaited so the partial's output lands here, between the script and the modal. The relative path
// resolves from this view's folder.
await Html.RenderPartialAsync("../Utils/CommonOperations.cshtml");

#line default
#line hidden
#line 24 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\Shared\CustomDesign\DesignModals\Grid.cshtml"
// Rendered once for this view; the inputs below use its custom-color-picker class.
await Html.RenderPartialAsync("../Utils/ColorPicker.cshtml");

#line default
#line hidden
            // Offset 905 is past the two partial calls; 2199 characters cover the next three
            // WriteLiteral calls, up to the Save label.
            BeginContext(905, 2199, true);
            // The modal id GridPopup must match the argument in both footer onclick handlers. The
            // swatch ids viewBtnSuccessColor and viewHeaderColor match the inputs' view-label
            // values and the ids fillStyleDefaultValues colours.
            WriteLiteral(@"<div class=""modal fade custom-design-modal"" tabindex=""-1"" role=""dialog"" aria-hidden=""true"" id=""GridPopup"">
    <div class=""modal-dialog modal-sm"" style=""width:400px"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h4 class=""modal-title""><i class=""glyphicon glyphicon-pencil""></i>&nbsp;Grid Custom Style</h4>
            </div>
            <div class=""modal-body"">
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBtnSuccessColor""></i>&nbsp; Buttons:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBtnSuccessColor"" view-label=""viewBtnSuccessColor"" target-selector="".grid-custom-design .btn-custom-");
            // Both inputs carry additional-info="!important" next to the selector and property
            // they target. This chunk starts mid-attribute ("style"), so it only forms valid HTML
            // directly after the previous one.
            WriteLiteral(@"style"" target-selector-property=""background-color"" additional-info=""!important"" readonly />
                        </div>
                    </div>
                </div>

                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewHeaderColor""></i>&nbsp; Header:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewHeaderColor"" view-label=""viewHeaderColor"" target-selector="".grid-custom-design .fixed_header th"" target-selector-property=""background-color"" additional-info=""!important"" readonly />
                        </div>
                    </div>
                </div>
            </div>

            <div class=""modal-footer"">
            ");
            // Opens the Save button; its label comes from the following non-literal span.
            WriteLiteral("    <button type=\"button\" class=\"btn btn-default btn-sm btn-save-design\" onclick=\"saveStyleValues(\'GridPopup\')\"><i class=\"glyphicon glyphicon-ok\"></i> ");
            // Ends the literal span before the server-provided label.
            EndContext();
            // 13 characters, the length of the expression Settings.Save.
            BeginContext(3105, 13, false);
#line 45 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\Shared\CustomDesign\DesignModals\Grid.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                 // Write HTML-encodes the label, so markup characters
                                                                                                                                                                                                                                                                                                                                                                                                                                                 // in it appear as text.
                                                                                                                                                                                                                                                                                                                                                                                                                                                 Write(Settings.Save);

#line default
#line hidden
            // Ends the label span.
            EndContext();
            // These 176 characters close the Save button and open the Close button.
            BeginContext(3118, 176, true);
            // revertValues receives the same GridPopup id as saveStyleValues.
            WriteLiteral("</button>\r\n                <button type=\"button\" class=\"btn btn-default btn-sm btn-close-design\" onclick=\"revertValues(\'GridPopup\')\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            // 14 characters, the length of Settings.Close.
            BeginContext(3295, 14, false);
#line 46 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\Shared\CustomDesign\DesignModals\Grid.cshtml"
                                                                                                                                                                                                                                                                                                                                                             // HTML-encoded like the Save label.
                                                                                                                                                                                                                                                                                                                                                             Write(Settings.Close);

#line default
#line hidden
            EndContext();
            // The last 65 characters close the button, footer, content, dialog and modal elements,
            // ending this view's output.
            BeginContext(3309, 65, true);
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject properties are set by the view activator before ExecuteAsync runs; their
        /// setters are private.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// The helper ExecuteAsync uses for both partial renders; it must be set before the page
        /// executes.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
